/*
 * Fills the header and summary rows of two rebar schedule table layouts and rebuilds the diameter
 * list that drives their right-hand columns. Each table has a title row, a header row, one row per
 * BlockMap entry, then four summary rows. There is one column per entry of Placement.Diameters
 * after the fixed columns. Both Populate methods read Placement.Diameters as it currently stands,
 * so its contents set how many diameter columns get headers and styling.
 */
using System.Security;
using App.Icons;
using LANTAVO.Main;
using Autodesk.AutoCAD.DatabaseServices;

namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        /// <summary>
        /// Sets the static defaults once per type, after RegisterResolvers has run.
        /// </summary>
        [SecuritySafeCritical]
        static Metraj()
        {
            fProject.RegisterResolvers();
            Metraj.defaultRevision = 8;
            Metraj.initialRevision = 2;
            Metraj.emptyItem = new CDemir();
        }

        /// <summary>
        /// Writes the title into row 0 and six fixed headers from GAPHDR into row 1, then one
        /// header per diameter. It styles the four summary rows below the item rows.
        /// </summary>
        private void PopulateTable(Table b, bool h = false)
        {
            fLisans.SetCellText(b.Cells[0, 0], this.TableHeader, 432, 'ƾ');
            fLisans.SetCellText(b.Cells[0, 6], this.Placement.Template.Header2, 15, '\u0001');
            // Fixed at six here, so GAPHDR must hold at least six entries.
            int diaColumn = 6;
            for (int i = 0; i < diaColumn; i++)
            {
                fLisans.SetCellText(b.Cells[1, i], this.Placement.Template.GAPHDR[i], 654, 'ʀ');
            }
            for (int k = 0; k < this.Placement.Diameters.Count; k++)
            {
                fLisans.SetCellText(b.Cells[1, diaColumn + k], "{\\OΣA=" + this.Placement.Diameters[k] + "}", 747, '˥');
            }
            // The style is first looked up by the name "Standard". When IsEntityUsable returns
            // true, the id is replaced with the one from IconResources.
            ObjectId objectId = Messages.GetTextStyleObjectId(fChangeProp.GetWorkingDatabase('Ĝ', 334), "Standard", 207, '¥');
            if (Messages.IsEntityUsable(ref objectId, 951, 'Ό'))
            {
                objectId = IconResources.GetTextStyleId(fChangeProp.GetWorkingDatabase('\u0005', 87), 502, 'ǩ');
            }
            // Two header rows come before the items; with 3 BlockMap entries the summary rows are
            // 5 to 8, and SUMMRY must have four entries.
            int summaryRow = 2 + this.BlockMap.Count;
            for (int row = 0; row < 4; row++)
            {
                b.Cells[summaryRow + row, 0].TextStyleId = objectId;
                b.Cells[summaryRow + row, 0].Alignment = CellAlignment.MiddleRight;
                // Only the first-column summary cells get this right margin of 5.0.
                LayName.GetRightBorder(RebarNative.GetCellBorders(b.Cells[summaryRow + row, 0], 987, 1007), 925, 'ϥ').Margin = 5.0;
                fLisans.SetCellText(b.Cells[summaryRow + row, 0], this.Placement.Template.SUMMRY[row], 77, 'C');
                for (int col = diaColumn; col < this.Placement.Diameters.Count + diaColumn; col++)
                {
                    b.Cells[summaryRow + row, col].TextStyleId = objectId;
                    b.Cells[summaryRow + row, col].Alignment = CellAlignment.MiddleRight;
                }
            }
            // A double rule above the first summary row divides the items from the totals; the
            // spacing follows scale, so a scale of 2 gives 6.0.
            b.Rows[summaryRow].Borders.Top.DoubleLineSpacing = 3.0 * this.scale;
            b.Rows[summaryRow].Borders.Top.LineStyle = GridLineStyle.Double;
            // The last summary row merges the first two diameter columns, e.g. 6 and 7. This needs
            // a second diameter column, so it is skipped when there is one diameter or none.
            if (this.Placement.Diameters.Count > 1)
            {
                b.MergeCells(CellRange.Create(b, summaryRow + 3, diaColumn, summaryRow + 3, diaColumn + 1));
                b.Cells[summaryRow + 3, diaColumn].Alignment = CellAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// Same layout as PopulateTable but with NormalHeaders, the second title at column 5 and
        /// left-aligned summary labels without the margin.
        /// </summary>
        private void PopulateNormTable(Table b, bool h = false)
        {
            fLisans.SetCellText(b.Cells[0, 0], this.TableHeader, 24, '\u0016');
            fLisans.SetCellText(b.Cells[0, 5], this.Placement.Template.Header2, 728, '˖');
            // The diameter columns begin at 6 when h is set (the table with the description column
            // BuildTable makes) and at 5 otherwise (BuildDetailTable's).
            int diaColumn = 5;
            if (h)
            {
                diaColumn = 6;
            }
            for (int i = 0; i < diaColumn; i++)
            {
                fLisans.SetCellText(b.Cells[1, i], this.Placement.Template.NormalHeaders[i], 913, 'Ο');
            }
            for (int j = 0; j < this.Placement.Diameters.Count; j++)
            {
                fLisans.SetCellText(b.Cells[1, diaColumn + j], "{\\OΣth=" + this.Placement.Diameters[j] + "}", 899, 'ύ');
            }
            ObjectId objectId = Messages.GetTextStyleObjectId(fChangeProp.GetWorkingDatabase('ɷ', 549), "Standard", 740, 'ʎ');
            if (Messages.IsEntityUsable(ref objectId, 372, 'ŏ'))
            {
                objectId = IconResources.GetTextStyleId(fChangeProp.GetWorkingDatabase('z', 40), 640, 'ʟ');
            }
            int summaryRow = 2 + this.BlockMap.Count;
            for (int row = 0; row < 4; row++)
            {
                b.Cells[summaryRow + row, 0].TextStyleId = objectId;
                b.Cells[summaryRow + row, 0].Alignment = CellAlignment.MiddleLeft;
                fLisans.SetCellText(b.Cells[summaryRow + row, 0], this.Placement.Template.SUMMRY[row], 292, 'Ī');
                for (int col = diaColumn; col < this.Placement.Diameters.Count + diaColumn; col++)
                {
                    b.Cells[summaryRow + row, col].TextStyleId = objectId;
                    b.Cells[summaryRow + row, col].Alignment = CellAlignment.MiddleRight;
                }
            }
            b.Rows[summaryRow].Borders.Top.DoubleLineSpacing = 3.0 * this.scale;
            b.Rows[summaryRow].Borders.Top.LineStyle = GridLineStyle.Double;
            if (this.Placement.Diameters.Count > 1)
            {
                CellRange range = CellRange.Create(b, summaryRow + 3, diaColumn, summaryRow + 3, diaColumn + 1);
                b.MergeCells(range);
                b.Cells[summaryRow + 3, diaColumn].Alignment = CellAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// Collects each distinct Dia from Placement.Items in first-seen order, unsorted: items of
        /// 12, 10, 12 give [12, 10].
        /// </summary>
        private void RebuildDiaList()
        {
            this.Placement.Diameters.Clear();
            foreach (var b in this.Placement.Items)
            {
                if (!this.Placement.Diameters.Contains(b.Dia))
                {
                    this.Placement.Diameters.Add(b.Dia);
                }
            }
        }

        /// <summary>
        /// Collects distinct Dia values from the BlockMap entries, then sorts them: 16, 8, 16 gives
        /// [8, 16].
        /// </summary>
        private void RebuildSortedDiaList()
        {
            this.Placement.Diameters.Clear();
            foreach (var b in this.BlockMap)
            {
                if (!this.Placement.Diameters.Contains(b.Value.Dia))
                {
                    this.Placement.Diameters.Add(b.Value.Dia);
                }
            }
            this.Placement.Diameters.Sort();
        }
    }
}
