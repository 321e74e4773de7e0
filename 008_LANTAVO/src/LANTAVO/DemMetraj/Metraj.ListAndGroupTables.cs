/*
 * Builds two AutoCAD tables for the metraj object and adds them to the current space of the
 * working database. InsertTable makes a numbered list with one row per BlockMap entry, and
 * FillCells fills each row. PopulateTable builds a grouped table: rotated header cells, label
 * groups merged down column 0, one column per diameter, and three merged summary rows, filled by
 * FillExtraHeaders, FillFilteredRows and FillSummaryRows. Both methods size rows and columns from
 * the shared scale field and place the table at Placement.InsertionPoint. Both then call
 * GenerateLayout and store the new id in tableId, so whichever runs last sets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using LANTAVO.Main;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Braviro;
using Braviro.Acad;
using Autodesk.AutoCAD.Geometry;
using App.Icons;

namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        /// <summary>
        /// Tablo başlıklarını yazıyor
        /// </summary>
        /// <param name="tablo"></param>
        private void FillHeaders(Table tablo)
        {
            // Row 0 gets text in columns 0, 1, 2, 5, 6 and 7, and columns 3 and 4 are left
            // untouched.
            fLisans.SetCellText<string, Cell>(fDemirTip.GetCellFromRange<CellRange>(CLabel.GetCells<Table>(tablo, 328, 331), 0, 0, 714, 733), TableTemplate.DecodeString(963054293, null, 2), 122, 't');
            fLisans.SetCellText<string, Cell>(fDemirTip.GetCellFromRange<CellRange>(CLabel.GetCells<Table>(tablo, 582, 581), 0, 1, 71, 80), EtikTip.DecodeString(9L, 8, 1548108067, typeof(EnglishLabels)), 394, 'Ƅ');
            fLisans.SetCellText<string, Cell>(fDemirTip.GetCellFromRange<CellRange>(CLabel.GetCells<Table>(tablo, 510, 509), 0, 2, 366, 377), TableTemplate.DecodeString(963054285, null, 3), 940, '\u03A2');
            fLisans.SetCellText<string, Cell>(fDemirTip.GetCellFromRange<CellRange>(CLabel.GetCells<Table>(tablo, 592, 595), 0, 5, 842, 861), EtikTip.DecodeString(7L, 2, 1548108255, typeof(TableTemplate)), 1011, 'Ͻ');
            fDemirTip.GetCellFromRange<CellRange>(CLabel.GetCells<Table>(tablo, 314, 313), 0, 6, 483, 500).TextString = TableTemplate.DecodeString(963054268, null, 1);
            tablo.Cells[0, 7].TextString = EtikTip.DecodeString(4L, 1, 1548108245, typeof(ColumnHeaders));
            // Rows 1 and 2 receive text only in column 2, so the table passed in needs at least
            // three rows and eight columns.
            tablo.Cells[1, 2].TextString = TableTemplate.DecodeString(963054251, null, 5);
            tablo.Cells[2, 2].TextString = EtikTip.DecodeString(13L, 5, 1548108236, typeof(IndexedPredicateFilter));
        }



        /// <summary>
        /// Tabloyu oluşturuyor
        /// </summary>
        /// <param name="styleId"></param>
        private void InsertTable(ObjectId styleId)
        {
            // The result is cast with as, so DB is null if the call returns anything other than a
            // Database.
            Database DB = fChangeProp.GetWorkingDatabase('Č', 350) as Database;

            //tabloyu tanımla
            var ent = new Table();

            //Tablo stili
            dpTextStyle.SetTableStyle<Table>(ent, Messages.IsEntityUsable(ref styleId, 982, 'ϭ') ? EtikTip.GetTableStyleId<Database>(DB, 'Ƌ', 'ƞ') : styleId, 331, 268);

            //Tablo layerı
            ABlock.SetLayer<Entity, string>(ent, ProjectGlobals.LAYS[LayName.MetTablo], '^', 76);

            //Kalan Hücreler
            int height = BlockMap.Count; //Belirtme sayısı
            // Every size scales linearly with scale; with scale 1, data rows are 30 high and the
            // first row 16.
            double mtnSatirHeight = scale * 30; //Satır yüksekliği
            double mtnHeight = scale * 16; //İlk satır yüksekliği

            //Sütun Widtinin belirlenmesi
            double firstwidth = scale * 34;
            // With scale 1 the number column is 34 wide and the inserted column 120.
            double width = scale * 120;

            // Row 0 and column 0 are sized first, because the inserts below add the other rows and
            // columns after index 0 with their own sizes.
            fDemirTip.SetRowHeight<Row>(FormatHelpers.GetRow<RowsCollection>(BlockPlacementJig.GetTableRows<Table>(ent, 734, 'ʁ'), 0, 171, 162), mtnHeight, 'ϼ', 'Υ');
            Numerator.SetColumnWidth<Column>(FlagState.GetColumn<ColumnsCollection>(ABlock.GetColumns<Table>(ent, '½', 142), 0, 450, 404), firstwidth, 716, 688);
            // Inserts height + 1 rows at index 1: one header row plus one row per BlockMap entry.
            // With 4 entries the table has rows 0 to 5, and data goes in rows 2 to 5.
            MarkerNames.InsertTableRows<Table>(ent, 1, mtnSatirHeight, height + 1, 578, 'Ȉ');
            // One column is added at index 1, giving column 0 for the running number and column 1
            // for the data that FillCells writes.
            MarkerNames.InsertTableColumns<Table>(ent, 1, width, 1, '\u0322', 792);

            //hücre birleştirme
            CellRange rangee = RebarMessages.CreateCellRange<Table>(ent, 0, 0, 0, 1, 991, 'ϩ');
            // Merges row 0 across columns 0 and 1 so the title spans both columns.
            StringTables.MergeTableCells<CellRange, Table>(ent, rangee, '˯', 718);

            //Başlıklar
            fLisans.SetCellText<string, Cell>(fDemirTip.GetCellFromRange<CellRange>(CLabel.GetCells<Table>(ent, 343, 340), 0, 0, 309, 290), RebarNative.DecodeString(28, 1, 312218787, 16), 441, 'Ʒ');
            // Row 1 holds the column headers, one in column 0 and one in column 1.
            fLisans.SetCellText<string, Cell>(fDemirTip.GetCellFromRange<CellRange>(CLabel.GetCells<Table>(ent, 256, 259), 1, 0, 225, 246), TableTemplate.DecodeString(963054291, null, 4), 183, '¹');
            CLabel.GetCells<Table>(ent, 109, 110)[1, 1].TextString = RebarNative.DecodeString(8, 1, 312218703, 26);

            //Satırlar
            for (int i = 0; i < height; i++)
            {
                // Data starts at row 2 because row 0 is the merged title and row 1 the headers.
                int row = i + 2;
                // ElementAt enumerates the map on each call, so rows follow the map's enumeration
                // order.
                CDemir demir = BlockMap.ElementAt(i).Value;
                // Column 0 shows a 1-based running number, independent of the map's keys.
                ent.Cells[row, 0].TextString = (i + 1).ToString();
                FillCells(ent, row, 1, demir, 0);
            }

            //Metraj blok yerini belli et
            ent.Position = Placement.InsertionPoint;

            // GenerateLayout runs after all rows, merges and texts are set, so the layout reflects
            // the final content before the table is added.
            ent.GenerateLayout();

            // Overwrites tableId; PopulateTable writes the same field.
            tableId = SymTbl.AddToCurrentSpaceAndClose(ent, DB);
        }

        /// <summary>
        /// Donatı grupları tablosu ile ilgil burada işlemler yapılıyor
        /// </summary>
        private bool PopulateTable()
        {
            // The loops below use filter.index as their counter, so filter.Matches is evaluated
            // with whatever index is current at that moment.
            var filter = new IndexedPredicateFilter();
            filter.owner = this;
            Database DB = fChangeProp.GetWorkingDatabase('ƨ', 506) as Database;

            //Tabloyu tanımla
            var entit = new Table();
            //Grup ve donatı sayıları
            int gruupSayi = Placement.Diameters.Count;
            // barCount sets the number of body rows and gruupSayi the number of diameter columns.
            int barCount = Placement.Items.Count;
            int belirtmeSayi = labels.Count;
            //Sabit yükseklik ve genişlik parametreleri
            double titlesatirHeight = 24 * scale;
            // With scale 1: title rows 24, the two top header rows 40, columns 0 to 6 are 50 wide,
            // column 7 is 100 and each diameter column is 60.
            double topsatirHeight = 40 * scale;
            double kolwidth = 50 * scale;
            double groupwidth = 60 * scale;
            double namewidth = 100 * scale;

            // When IsEntityUsable returns true, the style from GetTableStyleId replaces the found
            // id; otherwise styleId, which may have been updated by ref, is used.
            ObjectId styleId = DimensionTranslator.FindStyleId<string, Database>(DB, TableTemplate.DecodeString(963054353, null, 2), 814, 'Ϳ');

            //Tablo stili ve Layerı
            dpTextStyle.SetTableStyle<Table>(entit, Messages.IsEntityUsable(ref styleId, 168, '\u0093') ? EtikTip.GetTableStyleId<Database>(DB, 'Ɠ', 'Ɔ') : styleId, 839, 768);
            ABlock.SetLayer<Entity, string>(entit, ProjectGlobals.LAYS[LayName.MetTablo], '\u034F', 861);

            fDemirTip.SetRowHeight<Row>(FormatHelpers.GetRow<RowsCollection>(BlockPlacementJig.GetTableRows<Table>(entit, 702, 'ˡ'), 0, 434, 443), titlesatirHeight, 'ʀ', '˙');
            Numerator.SetColumnWidth<Column>(FlagState.GetColumn<ColumnsCollection>(ABlock.GetColumns<Table>(entit, 'Ĝ', 303), 0, 294, 368), kolwidth, 926, 994);

            //Satırlar
            MarkerNames.InsertTableRows<Table>(entit, 1, topsatirHeight, 2, 771, '͉');
            // Layout with barCount 5: row 0 is the title, rows 1 and 2 are the header, rows 3 to 7
            // hold bars, and rows 8 to 10 are the three summary rows.
            MarkerNames.InsertTableRows<Table>(entit, 3, titlesatirHeight, barCount, 402, 'ǘ');
            MarkerNames.InsertTableRows<Table>(entit, 3 + barCount, titlesatirHeight, 3, 419, 'ǩ');

            //Sütunlar
            MarkerNames.InsertTableColumns<Table>(entit, 1, kolwidth, 6, 'ƞ', 420);
            // Column 7 is the wide name column, and the diameter columns start at 8. With 3
            // diameters the table has 11 columns.
            MarkerNames.InsertTableColumns<Table>(entit, 7, namewidth, 1, '͘', 866);
            MarkerNames.InsertTableColumns<Table>(entit, 8, groupwidth, gruupSayi, 'ϭ', 983);

            //Başlık hücreleri
            CellRange range;
            // Columns 0 to 7 each get rows 1 and 2 merged into one tall header cell.
            for (filter.index = 0; filter.index < 8; filter.index++)
            {
                range = RebarMessages.CreateCellRange<Table>(entit, 1, filter.index, 2, filter.index, 79, 'y');
                StringTables.MergeTableCells<CellRange, Table>(entit, range, 'Ʀ', 391);
                // Every column except 7 gets an added content rotated by π/2, so its text runs
                // vertically.
                if (filter.index != 7)
                {
                    //Dönderme
                    LayProp.AddCellContents<CellContentsCollection>(LayName.GetCellContents<Cell>(fDemirTip.GetCellFromRange<CellRange>(CLabel.GetCells<Table>(entit, 589, 590), 1, filter.index, 687, 696), 317, 371), 'Ɯ', 465);
                    fProject.SetCellRotation<CellContent>(DocReac.GetCellContent<CellContentsCollection>(LayName.GetCellContents<Cell>(fDemirTip.GetCellFromRange<CellRange>(CLabel.GetCells<Table>(entit, 287, 284), 1, filter.index, 878, 889), 230, 168), 0, 814, '\u0301'), Math.PI / 2, 'Ȃ', 'ɠ');
                }
            }

            //Grup başlığı
            range = RebarMessages.CreateCellRange<Table>(entit, 1, 8, 1, 8 + gruupSayi - 1, 549, 'ȓ');
            // Row 1 over the diameter columns becomes one group heading, while row 2 below stays
            // split into one cell per diameter.
            StringTables.MergeTableCells<CellRange, Table>(entit, range, 'η', 918);

            //Grup isimleri
            int cuw = 3;
            for (filter.index = 0; filter.index < belirtmeSayi; filter.index++)
            {
                // lenge counts the Placement.Items that filter.Matches accepts for the current
                // label. cuw advances by each count, so counts of 2 and 3 merge rows 3–4 and 5–7
                // in column 0.
                int lenge = Placement.Items.Count(filter.Matches);
                range = RebarMessages.CreateCellRange<Table>(entit, cuw, 0, cuw + lenge - 1, 0, 773, '\u0333');
                StringTables.MergeTableCells<CellRange, Table>(entit, range, 'Ŀ', 286);
                fDemirTip.GetCellFromRange<CellRange>(CLabel.GetCells<Table>(entit, 152, 155), cuw, 0, 1006, 1017).Contents.Add();
                // Contents[0] is the content just added to the top cell of the merged block. It is
                // rotated so the label reads vertically.
                entit.Cells[cuw, 0].Contents[0].Rotation = Math.PI / 2;
                entit.Cells[cuw, 0].TextString = labels[filter.index];
                cuw += lenge;
            }

            //Toplam satırları
            for (filter.index = 0; filter.index < 3; filter.index++)
            {
                // The three rows after the bar rows are merged across columns 0 to 7, leaving
                // columns from 8 onward as separate cells.
                range = CellRange.Create(entit, barCount + 3 + filter.index, 0, barCount + 3 + filter.index, 7);
                entit.MergeCells(range);
            }

            // barCount + 3 is the index of the first summary row, passed as the start row to
            // FillExtraHeaders and FillSummaryRows.
            FillExtraHeaders(entit, barCount + 3);
            FillFilteredRows(entit);
            FillSummaryRows(entit, barCount + 3);

            //Metraj blok yerini belli et
            entit.Position = Placement.InsertionPoint;

            entit.GenerateLayout();

            tableId = SymTbl.AddToCurrentSpaceAndClose(entit, DB);

            // Every path that reaches the end returns true.
            return true;
        }
    }
}
