/*
 * Lays out and inserts an AutoCAD table of bar-mark and diameter data, in one of three layouts.
 * Each builder reads the same shared state: BlockMap sizes the body rows, Placement.Diameters
 * sizes the per-diameter rows or columns, and scale multiplies every row height and column width.
 * Each builder follows the same order: choose a style and layer, size the first row and column,
 * insert rows and columns, merge cells, then fill the content. Only then does it position the
 * table at Placement.InsertionPoint, generate its layout, add it to the current space and record
 * its id in tableId.
 */
namespace LANTAVO.DemMetraj
{
    using App.Icons;
    using Autodesk.AutoCAD.DatabaseServices;
    using LANTAVO.Main;

    public partial class Metraj
    {
        /// <summary>
        /// Builds the header table. Its height depends on the number of bar marks (BlockMap) and
        /// diameters (Placement.Diameters), and its width is fixed at the inserted columns.
        /// </summary>
        private bool BuildHeaderTable()
        {
            Database database = (Database) fChangeProp.GetWorkingDatabase('\u0379', 811);
            Table table = new Table();
            int groupCount = this.Placement.Diameters.Count;
            // With N entries in BlockMap, lastIndex is N - 1, so an empty map gives -1. The row
            // arithmetic below still places the footer block right after the body rows in that
            // case.
            int lastIndex = this.BlockMap.Count - 1;
            double rowHeight = 24.0 * this.scale;
            double firstWidth = 50.0 * this.scale;
            double middleWidth = 60.0 * this.scale;
            double lastWidth = 100.0 * this.scale;

            // A table style id is looked up by name, and the IsEntityUsable check on it decides
            // whether that id or the one from GetTableStyleId is applied.
            ObjectId styleId = DimensionTranslator.FindStyleId<string, Database>(database, TableTemplate.DecodeString(963054359, null, 4), 190, 'ï');
            dpTextStyle.SetTableStyle<Table>(table, Messages.IsEntityUsable(ref styleId, 882, '͉') ? EtikTip.GetTableStyleId<Database>(database, 'Ϛ', 'Ϗ') : styleId, 411, 476);
            ABlock.SetLayer<Entity, string>(table, ProjectGlobals.LAYS[LayName.MetTablo], 'ã', 241);

            // Row 0 and column 0 exist before any insertion, so their sizes are set directly;
            // inserted rows and columns get their sizes from the insert calls.
            fDemirTip.SetRowHeight<Row>(FormatHelpers.GetRow<RowsCollection>(BlockPlacementJig.GetTableRows<Table>(table, 760, 'ʧ'), 0, 301, 292), rowHeight, 'Ŵ', 'ĭ');
            Numerator.SetColumnWidth<Column>(FlagState.GetColumn<ColumnsCollection>(ABlock.GetColumns<Table>(table, 'ʖ', 677), 0, 435, 485), firstWidth, 844, 816);

            // The two rows at index 1 plus the lastIndex rows inserted at index 2 give N + 1 rows
            // below row 0, that is rows 1 to N + 1, so the next free row is 3 + lastIndex.
            MarkerNames.InsertTableRows<Table>(table, 1, rowHeight, 2, 451, 'Ɖ');
            // When BlockMap has a single entry, lastIndex is 0, and this guard skips an insert of
            // zero rows.
            if (lastIndex > 0)
            {
                MarkerNames.InsertTableRows<Table>(table, 2, rowHeight, lastIndex, 966, 'Ό');
            }
            // The footer takes one full-width row plus one row per diameter plus one more. For
            // example, N = 3 and 2 diameters give lastIndex 2, and rows 5 to 8 are inserted at
            // index 5.
            MarkerNames.InsertTableRows<Table>(table, 3 + lastIndex, rowHeight, 2 + groupCount, 556, 'ɦ');

            // This yields six columns: 0 to 3 at firstWidth, 4 at middleWidth and 5 at lastWidth,
            // whatever the diameter count.
            MarkerNames.InsertTableColumns<Table>(table, 1, firstWidth, 3, '˪', 720);
            MarkerNames.InsertTableColumns<Table>(table, 4, middleWidth, 1, 'ʣ', 665);
            MarkerNames.InsertTableColumns<Table>(table, 5, lastWidth, 1, 'ʀ', 698);

            // The first footer row is merged across all six columns.
            CellRange range = RebarMessages.CreateCellRange<Table>(table, lastIndex + 3, 0, lastIndex + 3, 5, 508, 'Ǌ') as CellRange;
            table.MergeCells(range);

            // The loop runs groupCount + 1 times, covering every footer row after the full-width
            // one. In the example above, columns 1 and 2 are merged in rows 6, 7 and 8.
            for (int i = 0; i <= groupCount; i++)
            {
                range = CellRange.Create(table, lastIndex + 4 + i, 1, lastIndex + 4 + i, 2);
                table.MergeCells(range);
            }

            // Filling comes after all inserts and merges, so the fill methods see the final row
            // and column indexes.
            this.FillTableHeaders(table);
            this.FillSummaryTable(table);
            this.FillQuantityRows(table);

            table.Position = this.Placement.InsertionPoint;
            // GenerateLayout runs after the content is set and before the table is handed to the
            // database.
            table.GenerateLayout();
            // tableId is overwritten by whichever builder runs, so it holds only the most recently
            // added table.
            this.tableId = Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(table, database);
            // No shown path returns false.
            return true;
        }

        /// <summary>
        /// Builds the detail table: five fixed columns followed by one column per diameter.
        /// </summary>
        private bool BuildDetailTable()
        {
            Database database = (Database) fChangeProp.GetWorkingDatabase('Ϡ', 946);
            Table table = new Table();
            int groupCount = this.Placement.Diameters.Count;
            int lastIndex = this.BlockMap.Count - 1;
            double rowHeight = 24.0 * this.scale;
            double columnWidth = 60.0 * this.scale;

            ObjectId styleId = DimensionTranslator.FindStyleId<string, Database>(database, TableTemplate.DecodeString(963054356, null, 7), 753, 'ʠ');
            dpTextStyle.SetTableStyle<Table>(table, Messages.IsEntityUsable(ref styleId, 122, 'A') ? EtikTip.GetTableStyleId<Database>(database, '\u0095', '\u0080') : styleId, 541, 602);
            ABlock.SetLayer<Entity, string>(table, ProjectGlobals.LAYS[LayName.MetTablo], 'ơ', 435);

            fDemirTip.SetRowHeight<Row>(FormatHelpers.GetRow<RowsCollection>(BlockPlacementJig.GetTableRows<Table>(table, 861, '̂'), 0, 57, 48), rowHeight, 'Ł', 'Ę');
            Numerator.SetColumnWidth<Column>(FlagState.GetColumn<ColumnsCollection>(ABlock.GetColumns<Table>(table, 'ˡ', 722), 0, 421, 499), columnWidth, 126, 2);

            MarkerNames.InsertTableRows<Table>(table, 1, rowHeight, 2, 574, 'ɴ');
            if (lastIndex > 0)
            {
                MarkerNames.InsertTableRows<Table>(table, 2, rowHeight, lastIndex, 443, 'Ǳ');
            }
            // The detail and summary layouts use a fixed four-row footer, occupying rows lastIndex
            // + 3 to lastIndex + 6.
            MarkerNames.InsertTableRows<Table>(table, 3 + lastIndex, rowHeight, 4, 306, 'Ÿ');

            // Columns 0 to 3 are 60 wide and column 4 is 100 wide, all scaled. Columns 5 to 4 +
            // groupCount take one column per diameter.
            MarkerNames.InsertTableColumns<Table>(table, 1, columnWidth, 3, 'Ū', 336);
            MarkerNames.InsertTableColumns<Table>(table, 4, 100.0 * this.scale, 1, 'ɫ', 593);
            MarkerNames.InsertTableColumns<Table>(table, 5, columnWidth, groupCount, 'ʗ', 685);

            // Row 0 over the five fixed columns is unmerged first and then merged again as one
            // cell.
            CellRange range = RebarMessages.CreateCellRange<Table>(table, 0, 0, 0, 4, 839, 'ͱ') as CellRange;
            EnglishHeaders.UnmergeRange<CellRange, Table>(table, range, 835, 832);
            StringTables.MergeTableCells<CellRange, Table>(table, range, 'ĝ', 316);

            // The diameter header is merged only when there are at least two diameter columns to
            // join.
            if (groupCount > 1)
            {
                range = RebarMessages.CreateCellRange<Table>(table, 0, 5, 0, 4 + groupCount, 79, 'y') as CellRange;
                StringTables.MergeTableCells<CellRange, Table>(table, range, '\u0374', 853);
            }

            // Each of the four footer rows has its fixed columns 0 to 4 merged. Inside the same
            // loop, the last footer row, lastIndex + 6, also has its diameter columns merged.
            for (int i = 0; i < 4; i++)
            {
                range = CellRange.Create(table, lastIndex + i + 3, 0, lastIndex + i + 3, 4);
                table.MergeCells(range);
                range = CellRange.Create(table, lastIndex + 6, 5, lastIndex + 6, 4 + groupCount);
                table.MergeCells(range);
            }

            // Detail content comes from PopulateNormTable with false, followed by the summary rows
            // and then the totals.
            this.PopulateNormTable(table, false);
            this.FillSummaryTable(table);
            this.FillTotals(table);

            table.Position = this.Placement.InsertionPoint;
            table.GenerateLayout();
            this.tableId = Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(table, database);
            return true;
        }

        /// <summary>
        /// Builds the summary table: six fixed columns followed by one column per diameter.
        /// </summary>
        private bool BuildSummaryTable()
        {
            Database database = (Database) fChangeProp.GetWorkingDatabase('º', 232);
            Table table = new Table();
            int groupCount = this.Placement.Diameters.Count;
            int lastIndex = this.BlockMap.Count - 1;
            double rowHeight = 24.0 * this.scale;
            double columnWidth = 60.0 * this.scale;

            ObjectId styleId = DimensionTranslator.FindStyleId<string, Database>(database, TableTemplate.DecodeString(963054354, null, 1), 264, 'ř');
            dpTextStyle.SetTableStyle<Table>(table, Messages.IsEntityUsable(ref styleId, 688, 'ʋ') ? EtikTip.GetTableStyleId<Database>(database, '+', '>') : styleId, 336, 279);
            ABlock.SetLayer<Entity, string>(table, ProjectGlobals.LAYS[LayName.MetTablo], 'Ȏ', 540);

            fDemirTip.SetRowHeight<Row>(FormatHelpers.GetRow<RowsCollection>(BlockPlacementJig.GetTableRows<Table>(table, 639, 'Ƞ'), 0, 184, 177), rowHeight, 'Ɔ', 'ǟ');
            Numerator.SetColumnWidth<Column>(FlagState.GetColumn<ColumnsCollection>(ABlock.GetColumns<Table>(table, 'ɩ', 602), 0, 903, 977), columnWidth, 551, 603);

            MarkerNames.InsertTableRows<Table>(table, 1, rowHeight, 2, 884, '̾');
            if (lastIndex > 0)
            {
                MarkerNames.InsertTableRows<Table>(table, 2, rowHeight, lastIndex, 400, 'ǚ');
            }
            MarkerNames.InsertTableRows<Table>(table, 3 + lastIndex, rowHeight, 4, 144, 'Ú');

            // Column 3 is the single wide column at 100, and columns 0 to 2 and 4 to 5 are 60
            // wide, giving six fixed columns. The diameter columns start at 6.
            MarkerNames.InsertTableColumns<Table>(table, 1, columnWidth, 2, 'ɏ', 629);
            MarkerNames.InsertTableColumns<Table>(table, 3, 100.0 * this.scale, 1, 'Ϡ', 986);
            MarkerNames.InsertTableColumns<Table>(table, 4, columnWidth, 2, '\u0019', 35);
            MarkerNames.InsertTableColumns<Table>(table, 6, columnWidth, groupCount, '̝', 807);

            CellRange range = RebarMessages.CreateCellRange<Table>(table, 0, 0, 0, 5, 215, 'á') as CellRange;
            EnglishHeaders.UnmergeRange<CellRange, Table>(table, range, 34, 33);
            StringTables.MergeTableCells<CellRange, Table>(table, range, 'Η', 950);

            // As in the detail table, the diameter header in row 0 is merged only for two or more
            // diameters, here across columns 6 to 5 + groupCount.
            if (groupCount > 1)
            {
                range = RebarMessages.CreateCellRange<Table>(table, 0, 6, 0, 5 + groupCount, 774, '̰') as CellRange;
                StringTables.MergeTableCells<CellRange, Table>(table, range, 'Ô', 245);
            }

            // The four footer rows span the six fixed columns, 0 to 5.
            for (int i = 0; i < 4; i++)
            {
                range = CellRange.Create(table, lastIndex + i + 3, 0, lastIndex + i + 3, 5);
                table.MergeCells(range);
            }

            // Only the last footer row joins the diameter columns, and here that merge is done
            // once, outside the loop.
            range = CellRange.Create(table, lastIndex + 6, 6, lastIndex + 6, 5 + groupCount);
            table.MergeCells(range);

            // Summary content comes from PopulateTable with false and FillDictionaryRows before
            // the totals are written.
            this.PopulateTable(table, false);
            this.FillDictionaryRows(table);
            this.FillTotals(table);

            table.Position = this.Placement.InsertionPoint;
            table.GenerateLayout();
            this.tableId = Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(table, database);
            return true;
        }
    }
}
