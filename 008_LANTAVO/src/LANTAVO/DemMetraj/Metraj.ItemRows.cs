/*
 * Writes rebar bar data into AutoCAD table cells for three table layouts, and gets the block used
 * to draw each bar type. FillFilteredRows, FillDictionaryRows and FillSummaryTable each write one
 * bar per row. Each also writes a weight value, TotLen / scale / 100, in a column picked from the
 * bar's position in Placement.Diameters, and passes a starting column and a number to FillCells
 * for the rest of the row. They read the shared scale field, BlockMap or Placement.Items, and the
 * current project's unit factor and table type. InsertItemBlock picks how a bar's block is
 * obtained from its object type and returns the block name and scale through ref parameters.
 */
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using LANTAVO.Main;
using App.Icons;

namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        /// <summary>
        /// Rows start at 3, and the row counter carries on across all labels, so each label's items
        /// follow the previous label's rows with no gap. NextNumber1 is read once per label, and
        /// every row of that label passes that value to FillCells.
        /// </summary>
        void FillFilteredRows(Table tb)

        {
            // Matches gets the shared state whose index the loop advances, so each pass filters
            // Placement.Items against the current label.
            var filter = new LoopState();
            filter.owner = this;
            int row = 3;
            Numerator num = new Numerator();

            for (filter.index = 0; filter.index < labels.Count; filter.index++)
            {
                int numara = num.NextNumber1;
                var blListes = Placement.Items.Where(filter.Matches).ToList();

                for (int i = 0; i < blListes.Count; i++)
                {

                    var bl = blListes[i];

                    tb.Cells[row, 1].TextString = bl.PozNo.ToString();

                    tb.Cells[row, 2].TextString = bl.Dia.ToString();

                    tb.Cells[row, 3].TextString = bl.GrpAdet.ToString();

                    // Per-group count is the total quantity divided by the group count, e.g.
                    // _bomqty 12 with GrpAdet 3 gives 4.
                    tb.Cells[row, 4].TextString = (bl._bomqty / bl.GrpAdet).ToString();

                    tb.Cells[row, 5].TextString = bl._bomqty.ToString();
                    // Length goes through the project's unit factor, e.g. AvLen 250 with factor 10
                    // shows 2500.
                    double boy = bl.AvLen * ProjectGlobals.CurrentProject.DbUnitFactor;
                    tb.Cells[row, 6].TextString = boy.ToString();

                    tb.Cells[row, 6].Alignment = CellAlignment.MiddleRight;

                    // Each diameter has its own weight column. The column is found from the
                    // diameter's position in Placement.Diameters plus 8, so a diameter missing from
                    // the list gives IndexOf -1 and lands in column 7, the column FillCells
                    // writes.
                    var kop = 8 + Placement.Diameters.IndexOf(bl.Dia);
                    // Weight value is the total length divided by the table scale and then by 100,
                    // e.g. TotLen 2400 at scale 2 gives 12.
                    var qty = bl.TotLen / scale / 100;

                    tb.Cells[row, kop].TextString = qty.ToString(RebarNative.DecodeString(19, 2, 312219697, 12));

                    tb.Cells[row, kop].Alignment = CellAlignment.MiddleRight;
                    // The remaining cells start at column 7 and carry this label's number.
                    FillCells(tb, row, 7, bl, numara);

                    row++;
                }
            }
        }

        /// <summary>
        /// Writes one row per BlockMap entry from row 2, in the map's enumeration order. FillCells
        /// gets column 3 and number 0 here instead of a drawn number.
        /// </summary>
        void FillDictionaryRows(Table tb)
        {
            for (int i = 0; i < BlockMap.Count; i++)
            {
                int row = i + 2;
                var bl = BlockMap.ElementAt(i).Value;

                tb.Cells[row, 0].TextString = bl.PozNo.ToString();

                tb.Cells[row, 1].TextString = string.Format(Placement.SignText, bl.Dia);
                tb.Cells[row, 1].Alignment = CellAlignment.MiddleCenter;

                // Gap text typed into GapTeX wins when it is not empty; otherwise the text of
                // GapEx is shown.
                string aralik = bl.GapTeX.Length > 0 ? bl.GapTeX : bl.GapEx.Text;
                tb.Cells[row, 2].TextString = aralik;
                tb.Cells[row, 2].Alignment = CellAlignment.MiddleCenter;

                FillCells(tb, row, 3, bl, 0);

                double boy = bl.AvLen * ProjectGlobals.CurrentProject.DbUnitFactor;
                tb.Cells[row, 4].TextString = boy.ToString();
                tb.Cells[row, 4].Alignment = CellAlignment.MiddleRight;
                // The margin grows with the table scale: 15 at scale 1, 30 at scale 2.
                tb.Cells[row, 4].Borders.Horizontal.Margin = 15 * scale;

                tb.Cells[row, 5].TextString = bl._bomqty.ToString();
                tb.Cells[row, 5].Alignment = CellAlignment.MiddleRight;
                tb.Cells[row, 5].Borders.Horizontal.Margin = 15 * scale;

                // Weight columns start at 6 in this layout, so the first diameter in
                // Placement.Diameters goes to column 6 and the third to column 8.
                int kop = Placement.Diameters.IndexOf(bl.Dia) + 6;
                var qty = bl.TotLen / scale / 100;
                tb.Cells[row, kop].TextString = qty.ToString(RebarNative.DecodeString(3, 0, 312219699, 8));
                tb.Cells[row, kop].Alignment = CellAlignment.MiddleRight;
            }
        }

        void FillSummaryTable(Table tb)
        {
            int numara;
            int kop = 0;
            int extra = 0;
            int col = 0;

            // Table type sets where FillCells starts (col) and whether a description column pushes
            // the weight columns right (extra). A type not listed leaves both at 0.
            switch (ProjectGlobals.CurrentProject.MetTablo)
            {
                case TableType.Normal:
                    col = 4;
                    extra = 0;
                    break;
                case TableType.TGType:
                    col = 5;
                    extra = 0;
                    break;
                case TableType.WithDesc:
                    col = 4;
                    extra = 1;
                    break;
            }

            Numerator num = new Numerator();
            // One number is drawn before the loop and shared by every row.
            numara = num.NextNumber1;

            for (int i = 0; i < BlockMap.Count; i++)
            {

                int row = i + 2;
                var blineg = BlockMap.ElementAt(i);
                var bl = blineg.Value;


                tb.Cells[row, 0].TextString = bl.PozNo.ToString();

                tb.Cells[row, 1].TextString = string.Format(Placement.SignText, bl.Dia);
                tb.Cells[row, 1].Alignment = CellAlignment.MiddleRight;



                tb.Cells[row, 2].TextString = bl._bomqty.ToString();
                tb.Cells[row, 2].Alignment = CellAlignment.MiddleRight;



                double boy = bl.AvLen * ProjectGlobals.CurrentProject.DbUnitFactor;
                tb.Cells[row, 3].TextString = boy.ToString();
                tb.Cells[row, 3].Alignment = CellAlignment.MiddleRight;



                // Only WithDesc writes the description into column 5, which is why its extra of 1
                // moves the weight columns one step right.
                if (ProjectGlobals.CurrentProject.MetTablo == TableType.WithDesc)
                {
                    tb.Cells[row, 5].TextString = bl.DemIsmi;
                }

                // Any exception while placing the weight cell is discarded, so the row still
                // reaches FillCells.
                try
                {
                    // TGType puts every weight in the single column 4. The other types use one
                    // column per diameter, e.g. index 1 goes to column 6 in Normal and 7 in
                    // WithDesc.
                    if (ProjectGlobals.CurrentProject.MetTablo == TableType.TGType)
                    {
                        kop = 4;
                    }
                    else
                    {
                        kop = Placement.Diameters.IndexOf(bl.Dia) + 5 + extra;
                    }

                    var qty = bl.TotLen / scale / 100;

                    tb.Cells[row, kop].TextString = qty.ToString(RebarNative.DecodeString(17, 8, 312219707, 3));
                    tb.Cells[row, kop].Alignment = CellAlignment.MiddleRight;
                }
                catch { }

                FillCells(tb, row, col, bl, numara);
            }
        }

        #region DonatiWhichType

        /// <summary>
        /// Ciroz and Etriye bars get a block built from the bar and return its record id.
        /// SerbestEtriye only sets the symbol name and scale and returns ObjectId.Null. All other
        /// types load a block by PozType and return its record, or ObjectId.Null if preparing the
        /// block fails.
        /// </summary>
        ObjectId InsertItemBlock(CDemir b, ref string blockName, ref double blockScale, int variant = 0)
        {
            // The database comes from the bar's own object id and is used when loading a block in
            // the last branch.
            Database db = b.Id.Database;
            ObjectId ret = ObjectId.Null;

            var tip = b.ObjType;
            if (tip == DPObjectType.Ciroz || tip == DPObjectType.Etriye)
            {
                ABlock bl1 = new ABlock()
                {
                    Name = string.Format(EtikTip.DecodeString(0L, 4, 1548108287, typeof(DPObjectType)), variant, b.PozNo),
                    DntLayer = ProjectGlobals.LAYS[LayName.MetDemir],
                    BookmarkLayer = ProjectGlobals.LAYS[LayName.DonatiBukum],
                    DonatiId = b.Id,
                    ScaleX = 85,
                    YSCL = 20,
                    ObjType = b.ObjType,
                    Source = b
                };
                // The block is built from the bar first; IdRec is read only after that.
                bl1.blkFromDonati();

                ret = bl1.IdRec;
            }
            else if (tip == DPObjectType.SerbestEtriye)
            {
                // ret stays ObjectId.Null here, so the caller gets only the name and scale.
                blockName = RebarNative.DecodeString(22, 1, 312221384, 4);
                blockScale = 0.8;
            }
            else
            {
                string path = ProjectGlobals.SUPTPATH;
                // blockName is assigned before the block is prepared, so the caller's value
                // changes even when preparation fails and ObjectId.Null is returned.
                blockName = string.Format(TableTemplate.DecodeString(963054233, null, 5), b.PozType);

                if (!SecDntJig.TryPrepareBlock(new Braviro.Acad.Block(db, path, blockName, TableTemplate.DecodeString(963052076, null, 5)), 'ʥ', 764))
                    return ObjectId.Null;

                ret = ModifyEx.GetBlockTableRecordId(db, blockName, 198, 152);
                // The scale is set only after the block was prepared and its record looked up.
                blockScale = 0.3;
            }

            return ret;
        }

        #endregion
    }
}
