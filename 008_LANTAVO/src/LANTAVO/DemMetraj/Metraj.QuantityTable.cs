/*
 * Builds and fills the rebar quantity table that is placed in the drawing. BuildTable lays out
 * rows and columns from the number of BlockMap entries and Placement.Diameters, merges the header
 * and footer cells, then has the fill methods write text before adding the table to the current
 * space. The fill methods all rely on that layout: the footer rows start at BlockMap.Count + 2,
 * and each diameter has one column from index 5 or 6 onward. Lengths come from GetTotalLength or
 * item totals divided by scale and 100, and weights are only written for diameters found in
 * ProjectGlobals.DDIAS.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace LANTAVO.DemMetraj
{
    /// <summary>
    /// Demir metrajı tablosu oluşturuluyor
    /// </summary>
    public partial class Metraj
    {
        /// <summary>
        /// Demir metrajı tablosunu oluştuyuruluyor
        /// </summary>
        /// <returns></returns>
        private bool BuildTable() {
            int groupCount, diaCount, i;
            double totalLen, totalWeight;
            ObjectId blkMetraj;
            CellRange area;
            Table tbl = new Table();
            Database db = HostApplicationServices.WorkingDatabase;

            diaCount = Placement.Diameters.Count;
            // One group row is already supplied by the two rows inserted at index 1, so only the
            // remaining entries get their own rows; with a single entry no extra rows are
            // inserted.
            groupCount = BlockMap.Count - 1;
            // Despite their names, these two values serve as the row height and the fixed column
            // width, both scaled to the drawing.
            totalLen = 24.0 * scale;
            totalWeight = 60.0 * scale;
            blkMetraj = DimensionTranslator.FindStyleId(db, TableTemplate.DecodeString(963054363, null, 8), 908, 'ϝ');
            // The style id found by name is used unless Messages.IsEntityUsable returns true, in
            // which case EtikTip supplies the style id instead.
            tbl.TableStyle = Messages.IsEntityUsable(ref blkMetraj, 971, 'ϰ') ? EtikTip.GetTableStyleId(db, '˴', 'ˡ') : blkMetraj;
            tbl.Layer = ProjectGlobals.LAYS[LayName.MetTablo];
            tbl.Rows[0].Height = totalLen;
            tbl.Columns[0].Width = totalWeight;
            tbl.InsertRows(1, totalLen, 2);
            if (groupCount > 0) {
                tbl.InsertRows(2, totalLen, groupCount);
            }
            // Four footer rows follow the group rows, for example rows 5 to 8 when BlockMap holds
            // 3 entries (groupCount 2).
            tbl.InsertRows(3 + groupCount, totalLen, 4);
            // Columns 0 to 5 are fixed, with columns 4 and 5 wider, and the diameter columns
            // occupy 6 to 5 + diaCount.
            tbl.InsertColumns(1, totalWeight, 3);
            tbl.InsertColumns(4, 100.0 * scale, 1);
            tbl.InsertColumns(5, 100.0 * scale, 1);
            tbl.InsertColumns(6, totalWeight, diaCount);
            area = CellRange.Create(tbl, 0, 0, 0, 5);
            // The first row's fixed cells are unmerged before merging so that an existing merge
            // does not collide with the new range.
            tbl.UnmergeCells(area);
            tbl.MergeCells(area);
            if (diaCount > 1) {
                area = CellRange.Create(tbl, 0, 6, 0, 5 + diaCount);
                tbl.MergeCells(area);
            }

            for (i = 0; i < 4; i++) {
                // In each footer row, the six fixed columns become one label cell.
                area = CellRange.Create(tbl, groupCount + i + 3, 0, groupCount + i + 3, 5);
                tbl.MergeCells(area);
            }
            // The last footer row spans all diameter columns, so FillTotals' grand total at column
            // 6 fills that merged cell.
            area = CellRange.Create(tbl, groupCount + 6, 6, groupCount + 6, 5 + diaCount);
            tbl.MergeCells(area);
            PopulateNormTable(tbl, true);
            FillSummaryTable(tbl);
            FillTotals(tbl);
            tbl.Position = Placement.InsertionPoint;
            tbl.GenerateLayout();
            // The resulting id is kept in tableId, and the method returns true on every path that
            // reaches the end.
            tableId = Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(tbl, db);
            return true;

        }

        /// <summary>
        /// Tabloya çap bazında uzunluk ve ağırlık bilgileri yaziliyor
        /// </summary>
        /// <param name="b"></param>
        private void FillQuantityRows(Autodesk.AutoCAD.DatabaseServices.Table b) {
            int hKg, i;
            double decCount, uzLen, weight;

            // Rows start two below the footer start used by FillTotals, one row per diameter.
            hKg = BlockMap.Count + 4;
            for (decCount =  0.0, i = 0; i < Placement.Diameters.Count; i++) {
                b.Cells[hKg + i, 0].TextString = string.Format(Placement.SignText, Placement.Diameters[i]);
                // Example: a summed length of 25000 with scale 1 gives 250.
                uzLen = GetTotalLength(Placement.Diameters[i]) / scale / 100.0;
                b.Cells[hKg + i, 1].TextString = uzLen.ToString(StringTables.DecodeString(1776713007, '´', 8, null));
                b.Cells[hKg + i, 1].Alignment = CellAlignment.MiddleRight;
                // Diameters missing from DDIAS keep only a label and length, and they add nothing
                // to the weight sum.
                if (ProjectGlobals.DDIAS.ContainsKey(Placement.Diameters[i])) {
                    weight = ProjectGlobals.DDIAS[Placement.Diameters[i]];
                    b.Cells[hKg + i, 3].TextString = weight.ToString(TableTemplate.DecodeString(963054245, null, 1));
                    b.Cells[hKg + i, 3].Alignment = CellAlignment.MiddleRight;
                    uzLen *= weight;
                    b.Cells[hKg + i, 4].TextString = uzLen.ToString(StringTables.DecodeString(1776712993, 'ÿ', 6, null));
                    b.Cells[hKg + i, 4].Alignment = CellAlignment.MiddleRight;
                    decCount += uzLen;
                }
            }
            // The weight sum lands in column 5 of the last diameter row, since i equals the
            // diameter count after the loop, and that cell takes row 0's style.
            b.Cells[hKg + i - 1, 5].TextString = string.Format(App.Icons.RebarNative.DecodeString(14, 8, 312218702, 29), decCount);
            b.Cells[hKg + i - 1, 5].Style = b.Rows[0].Style;
        }

        /// <summary>
        /// Tabloya çap bazında toplam uzunluk ve ağırlık bilgileri yaziliyor
        /// </summary>
        /// <param name="b"></param>
        private void FillTotals(Autodesk.AutoCAD.DatabaseServices.Table b) {
            int hKg ,i;
            double decCount, uzLen, weight;
            int columnIndex;
            bool flag = ProjectGlobals.CurrentProject.MetTablo == TableType.Normal;
            // The column where the diameters start depends on the project table type: 5 for
            // Normal (BuildDetailTable's five fixed columns), 6 for the others.
            columnIndex = flag ? 5 : 6;
            // Rows hKg to hKg + 2 hold length, unit weight and weight per diameter, and hKg + 3
            // holds the grand weight total.
            hKg = BlockMap.Count + 2;
            for (decCount = 0.0, i = 0; i < Placement.Diameters.Count; i++) {
                uzLen = GetTotalLength(Placement.Diameters[i]);
                uzLen /= scale;
                uzLen /= 100.0;
                b.Cells[hKg, i + columnIndex].TextString = uzLen.ToString(App.Icons.RebarNative.DecodeString(12, 1, 312219698, 19));
                if (ProjectGlobals.DDIAS.ContainsKey(Placement.Diameters[i])) {
                    weight = ProjectGlobals.DDIAS[Placement.Diameters[i]];
                    b.Cells[hKg + 1, i + columnIndex].TextString = weight.ToString(TableTemplate.DecodeString(963054245, null, 1));
                    uzLen *= weight;
                    b.Cells[hKg + 2, i + columnIndex].TextString = uzLen.ToString(App.Icons.RebarNative.DecodeString(19, 3, 312219696, 23));
                    decCount += uzLen;
                }
            }
            // Only diameters found in DDIAS contribute to this total.
            b.Cells[hKg + 3, flag ? 5 : 6].TextString = decCount.ToString(App.Icons.RebarNative.DecodeString(31, 4, 312219703, 14));
        }

        /// <summary>
        /// Writes two labelled rows below the given row with per-diameter lengths and weights, in
        /// columns starting at 8.
        /// </summary>
        private void FillSummaryRows(Autodesk.AutoCAD.DatabaseServices.Table b, int row) {
            double countOnEdge, totCount;
            int i;
            // A single context object is reused, and context.Matches reads its current index; Sum
            // enumerates at once, so each pass filters by that pass's diameter.
            ColumnContext context = new ColumnContext();
            context.owner = this;
            b.Cells[row + 1, 0].TextString = Placement.Template.SUMMRY[0];
            b.Cells[row + 1, 0].Alignment = CellAlignment.MiddleRight;
            b.Cells[row + 2, 0].TextString = Placement.Template.SUMMRY[3];
            b.Cells[row + 2, 0].Alignment = CellAlignment.MiddleRight;
            i = row + 1;
            for (context.index = 0; context.index < Placement.Diameters.Count; context.index++) {
                countOnEdge = Placement.Items.Where(context.Matches).Sum(new Func<CDemir, double>(ColumnHeaders.Instance.GetItemTotLen));
                // This applies the same scale and 100 divisor as the other fill methods.
                countOnEdge /= scale * 100.0;
                b.Cells[i, context.index + 8].TextString = countOnEdge.ToString(App.Icons.RebarNative.DecodeString(28, 5, 312219702, 3));
                if (ProjectGlobals.DDIAS.ContainsKey(Placement.Diameters[context.index])) {
                    totCount = ProjectGlobals.DDIAS[Placement.Diameters[context.index]];
                    countOnEdge *= totCount;
                    b.Cells[i + 1, context.index + 8].TextString = countOnEdge.ToString(App.Icons.RebarNative.DecodeString(29, 8, 312219707, 15));
                }
            }
        }

        /// <summary>
        /// Sums TotLen over BlockMap entries whose Dia equals norm, returning 0 when none match.
        /// </summary>
        double GetTotalLength(int norm ) {
            double calcWeight ;
            int i;

            calcWeight = 0.0;
            for (i = 0; i < BlockMap.Count; i++) {
                KeyValuePair<int, CDemir> pair = BlockMap.ElementAt<KeyValuePair<int, CDemir>>(i);
                if (pair.Value.Dia == norm)
                    calcWeight += BlockMap.ElementAt<KeyValuePair<int, CDemir>>(i).Value.TotLen;
            }
            return calcWeight;
        }
    }
}
