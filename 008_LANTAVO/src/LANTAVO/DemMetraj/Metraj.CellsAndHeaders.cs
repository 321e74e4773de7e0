/*
 * Builds the cells of an AutoCAD Table for a rebar schedule. FillCells inserts a position's shape
 * block into one cell and writes its size texts into that block's attributes. FillExtraHeaders and
 * FillTableHeaders write the title and column captions from the Placement.Template arrays. In
 * FillCells, the position type decides how sizes are ordered before they reach the attributes.
 * FillTableHeaders also writes a second header block below the rows counted by BlockMap.
 */
using Autodesk.AutoCAD.DatabaseServices;
using LANTAVO.Main;
using App.Icons;

namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        #region Tasks
        /// <summary>
        /// h is the row and s the column; curr is passed through to InsertItemBlock. Returns false
        /// only when no block was inserted, and true otherwise, whether or not any attribute was
        /// written.
        /// </summary>
        bool FillCells(Table b, int h, int s, CDemir dr, int curr = 0)
        {
            string txt1 = null, txt2 = null, txt3 = null, txtD = null, txtE = null;
            string txtF = null, txtG = null, txtH = null, txtY1 = null, txtY2 = null;

            // Vložení bloku tvaru do buňky
            string db = RebarNative.DecodeString(19, 8, 312221377, 9);
            // Both db and dzn go by ref, so InsertItemBlock can replace the block name and the
            // scale factor used below.
            double dzn = 0.8;
            ObjectId blkRef = InsertItemBlock(dr, ref db, ref dzn, curr);
            if (blkRef.IsNull)
                return false;

            b.Cells[h, s].Contents.Add();
            b.Cells[h, s].Contents[0].BlockTableRecordId = blkRef;
            b.Cells[h, s].Contents[0].IsAutoScale = false;
            // The content scale is the block factor times the scale field, for example 0.8 × 50 =
            // 40. Auto-scale is switched off so the cell size does not override it.
            b.Cells[h, s].Contents[0].Scale = dzn * scale;

            // Rozpoznání zobrazované informace podle typu pozice
            string pozType = dr.PozType as string;
            if (pozType == StringTables.DecodeString(1776711578, '\u0099', 7, null))
            {
                // A and B are ordered so that txt1 gets the size with the larger Max. On a tie,
                // txt1 takes B and txt2 takes A.
                txt1 = dr.SizeA.Max > dr.SizeB.Max ? dr.SizeA.Text : dr.SizeB.Text;
                txt2 = dr.SizeA.Max > dr.SizeB.Max ? dr.SizeB.Text : dr.SizeA.Text;
            }
            else if (pozType == TableTemplate.DecodeString(963052098, null, 4))
            {
                // A and C are ordered so that txt1 holds the smaller Max and txt3 the larger, with
                // B in between. On a tie, txt1 takes A and txt3 takes C.
                txt1 = dr.SizeA.Max > dr.SizeC.Max ? dr.SizeC.Text : dr.SizeA.Text;
                txt2 = dr.SizeB.Text;
                txt3 = dr.SizeA.Max > dr.SizeC.Max ? dr.SizeA.Text : dr.SizeC.Text;
            }
            else
            {
                // Other types copy every size and Y1/Y2 unchanged, while the first two branches
                // leave the remaining texts null.
                txt1 = dr.SizeA.Text;
                txt2 = dr.SizeB.Text;
                txt3 = dr.SizeC.Text;
                txtD = dr.SizeD.Text;
                txtE = dr.SizeE.Text;
                txtF = dr.SizeF.Text;
                txtG = dr.SizeG.Text;
                txtH = dr.SizeH.Text;
                txtY1 = dr.Y1.Text;
                txtY2 = dr.Y2.Text;
            }

            // Zápis rozměrů do atributů bloku
            if (!db.StartsWith(EtikTip.DecodeString(0L, 6, 1548108257, typeof(EnglishLabels))))
                return true;

            // Attribute definitions are looked up by block name and tag in the position's own
            // database, and blkRef is reused for each returned id.
            Database blkDb = dr.Id.Database;
            blkRef = Braviro.Acad.Block.getAttdefId(blkDb, db, EtikTip.DecodeString(4L, 6, 1548111400, typeof(EnglishLabels)));
            // A tag the block lacks gives a null id and is skipped, so a block may define any
            // subset of the ten attributes.
            if (!blkRef.IsNull) b.Cells[h, s].SetBlockAttributeValue(blkRef, txtY1);
            blkRef = Braviro.Acad.Block.getAttdefId(blkDb, db, EtikTip.DecodeString(2L, 5, 1548111394, typeof(fObjectProp)));
            if (!blkRef.IsNull) b.Cells[h, s].SetBlockAttributeValue(blkRef, txtY2);
            blkRef = Braviro.Acad.Block.getAttdefId(blkDb, db, StringTables.DecodeString(1776711370, '¾', 6, null));
            if (!blkRef.IsNull) b.Cells[h, s].SetBlockAttributeValue(blkRef, txt1);
            blkRef = Braviro.Acad.Block.getAttdefId(blkDb, db, RebarNative.DecodeString(12, 3, 312220107, 17));
            if (!blkRef.IsNull) b.Cells[h, s].SetBlockAttributeValue(blkRef, txt2);
            blkRef = Braviro.Acad.Block.getAttdefId(blkDb, db, StringTables.DecodeString(1776711412, 'Ï', 4, null));
            if (!blkRef.IsNull) b.Cells[h, s].SetBlockAttributeValue(blkRef, txt3);
            blkRef = Braviro.Acad.Block.getAttdefId(blkDb, db, TableTemplate.DecodeString(963052873, null, 2));
            if (!blkRef.IsNull) b.Cells[h, s].SetBlockAttributeValue(blkRef, txtD);
            blkRef = Braviro.Acad.Block.getAttdefId(blkDb, db, EtikTip.DecodeString(8L, 8, 1548111418, typeof(BalonJig)));
            if (!blkRef.IsNull) b.Cells[h, s].SetBlockAttributeValue(blkRef, txtE);
            blkRef = Braviro.Acad.Block.getAttdefId(blkDb, db, EtikTip.DecodeString(14L, 3, 1548111400, typeof(LayName)));
            if (!blkRef.IsNull) b.Cells[h, s].SetBlockAttributeValue(blkRef, txtF);
            blkRef = Braviro.Acad.Block.getAttdefId(blkDb, db, StringTables.DecodeString(1776711415, 'ÿ', 3, null));
            if (!blkRef.IsNull) b.Cells[h, s].SetBlockAttributeValue(blkRef, txtG);
            blkRef = Braviro.Acad.Block.getAttdefId(blkDb, db, RebarNative.DecodeString(22, 0, 312220006, 14));
            if (!blkRef.IsNull) b.Cells[h, s].SetBlockAttributeValue(blkRef, txtH);
            return true;
        }

        void FillExtraHeaders(Table b, int h)
        {
            // Row 0 takes the title, row 1 takes the nine EXTHDR captions, and row 2 gets one
            // caption per diameter starting at column 8.
            b.Cells[0, 0].TextString = TableHeader;

            for (int s = 0; s < 9; s++)
            { b.Cells[1, s].TextString = Placement.Template.EXTHDR[s]; }

            for (int s = 0; s < Placement.Diameters.Count; s++)
            {
                b.Cells[2, 8 + s].TextString = string.Format(Placement.SignText, (object)Placement.Diameters[s]);
                // Each diameter caption is written twice, in row 2 and again in row h.
                b.Cells[h, 8 + s].TextString = string.Format(Placement.SignText, (object)Placement.Diameters[s]);
            }
        }

        /// <summary> Tabulka/Title </summary>
        void FillTableHeaders(Table b) {

            b.Cells[0, 0].TextString = TableHeader;

            // Die Überschrift für die Tabellenspalten
            for (int h = 0; h < 4; h++)
            { b.Cells[1, h].TextString = Placement.Template.NormalHeaders[h]; }

            // Column 4 takes the title, and column 5 takes the fifth normal header.
            b.Cells[1, 4].TextString = Placement.Template.TITLE;
            b.Cells[1, 5].TextString = Placement.Template.NormalHeaders[4];
            // s1 is the row after the two header rows and one row per BlockMap entry, so 5 entries
            // give row 7. That row takes the title in row 0's style.
            int s1 = BlockMap.Count + 2; b.Cells[s1, 0].TextString = Placement.Template.TITLE;
            b.Rows[s1].Style = b.Rows[0].Style;

            s1++;
            // The four compare headers land in columns 0, 1, 3 and 4, because indexes above 1
            // shift right and column 2 stays empty.
            for (int h = 0; h < 4; h++) b.Cells[s1, h > 1 ? h + 1 : h].TextString = Placement.Template.CompareHeaders[h];
            b.Rows[s1].Style = b.Rows[1].Style;
        }
        #endregion
    }
}
