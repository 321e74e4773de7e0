/*
 * Builds two AutoCAD tables from the current rebar data and adds each to the current space of the
 * working database. CreateTable makes a summary grid with one column per entry in
 * Placement.Diameters; WriteHeaders labels it and FillTotals2 fills the per-diameter and overall
 * totals. CreateDetailTable makes one row per BlockMap entry; FillHeaders and FillRows fill it.
 * Every size and position is multiplied by the shared scale field, and each builder stores its new
 * table's id in tableId, so after both run it holds the table added last.
 */
using System.Linq;
using System.Runtime.InteropServices;
using LANTAVO.Main;
using Braviro.Acad;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using App.Icons;

namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        void CreateTable(ObjectId arxdwgId)
        {
            Database objDwg = HostApplicationServices.WorkingDatabase;
            Table tbl = new Table();
            // A null style id falls back to the drawing's current table style.
            tbl.TableStyle = arxdwgId.IsNull ? objDwg.Tablestyle : arxdwgId;
            tbl.Layer = ProjectGlobals.LAYS[LayName.MetTablo];
            int cnt = Placement.Diameters.Count;
            double l = 16 * scale;
            tbl.Rows[0].Height = l;
            tbl.Columns[0].Width = 80 * scale;
            // This leaves seven rows, 0 to 6; FillTotals2 writes labels into row 5 and values into
            // row 6.
            tbl.InsertRows(1, l, 6);
            // With three diameters, columns 1 to 4 are 30 units wide: 1 to 3 hold the diameters
            // and 4 holds the sum. The next call adds the 40-wide column 5.
            tbl.InsertColumns(1, 30 * scale, cnt + 1);
            tbl.InsertColumns(cnt + 2, 40 * scale, 1);
            tbl.MergeCells(CellRange.Create(tbl, 1, 0, 5, 0));
            tbl.MergeCells(CellRange.Create(tbl, 1, 1, 1, cnt + 2));
            tbl.MergeCells(CellRange.Create(tbl, 2, 1, 2, cnt + 1));
            tbl.MergeCells(CellRange.Create(tbl, 3, 1, 3, cnt + 1));
            tbl.MergeCells(CellRange.Create(tbl, 4, 1, 4, cnt + 1));
            // The last column is merged over rows 2 to 5, so only its row 6 cell takes a value.
            tbl.MergeCells(CellRange.Create(tbl, 2, cnt + 2, 5, cnt + 2));
            WriteHeaders(tbl);
            FillTotals2(tbl);
            (tbl as BlockReference).Position = new Point3d(Placement.InsertionPoint.X + (584 * scale), Placement.InsertionPoint.Y, 0);
            // The layout is generated after all content is written and before the table goes into
            // the database.
            tbl.GenerateLayout();
            tableId = SymTbl.AddToCurrentSpaceAndClose(tbl, objDwg);
        }
        void FillTotals2(Table tbl)
        {
            int cnt = Placement.Diameters.Count;
            double l = 0;
            int i = 0;
            for (i = 0; i < cnt; i++)
            {
                int dia = Placement.Diameters[i];
                tbl.Cells[5, i + 1].TextString = string.Format(TableTemplate.DecodeString(963054313, null, 7), dia);
                double dimm = GetTotalLength(dia) / scale / 100;
                // A diameter missing from DDIAS keeps its label, but its row 6 cell stays empty
                // and it adds nothing to the sum.
                if (!ProjectGlobals.DDIAS.ContainsKey(dia))
                    continue;
                double len = ProjectGlobals.DDIAS[dia] * dimm;
                tbl.Cells[6, i + 1].TextString = len.ToString(RebarNative.DecodeString(5, 2, 312219697, 10));
                l += len;
            }
            // After the loop i equals cnt, so the sum goes into column cnt+1 and, with a second
            // format, into column cnt+2.
            tbl.Cells[6, i + 1].TextString = l.ToString(RebarNative.DecodeString(10, 6, 312219701, 17));
            tbl.Cells[6, i + 2].TextString = l.ToString(RebarNative.DecodeString(22, 3, 312219696, 27));
        }
        void CreateDetailTable(ObjectId arxdwgId)
        {
            Database objDwg = HostApplicationServices.WorkingDatabase;
            Table tbl = new Table();
            tbl.TableStyle = arxdwgId.IsNull ? objDwg.Tablestyle : arxdwgId;
            tbl.Layer = ProjectGlobals.LAYS[LayName.MetTablo];
            int cnt = BlockMap.Count;
            double l = 16 * scale;
            double h = 30 * scale;
            tbl.Rows[0].Style = TableTemplate.DecodeString(963054303, null, 0);
            tbl.Rows[0].Height = h;
            tbl.Columns[0].Width = 30 * scale;
            // This gives cnt+3 rows: rows 0 to 2 are headers and FillRows writes data into rows 3
            // to cnt+2.
            tbl.InsertRows(1, l, cnt + 2);
            tbl.Rows[0].Height = h;
            tbl.Columns[0].Width = 30 * scale;
            tbl.InsertColumns(1, 120 * scale, 1);
            tbl.InsertColumns(2, 35 * scale, 1);
            tbl.InsertColumns(3, 37 * scale, 1);
            tbl.InsertColumns(4, 48 * scale, 1);
            tbl.InsertColumns(5, 30 * scale, 2);
            // Eight columns in all, 0 to 7, one for each cell FillRows writes.
            tbl.InsertColumns(7, 40 * scale, 1);

            CellRange cr;
            // In header rows 0 to 2, columns 2 to 4 are merged, while data rows keep them as
            // separate cells.
            cr = CellRange.Create(tbl, 0, 2, 0, 4);
            tbl.MergeCells(cr);
            cr = CellRange.Create(tbl, 1, 2, 1, 4);
            tbl.MergeCells(cr);
            cr = CellRange.Create(tbl, 2, 2, 2, 4);
            tbl.MergeCells(cr);
            FillHeaders(tbl);
            FillRows(tbl);
            (tbl as BlockReference).Position = new Point3d(Placement.InsertionPoint.X + (184 * scale), Placement.InsertionPoint.Y, 0);
            tbl.GenerateLayout();
            tableId = SymTbl.AddToCurrentSpaceAndClose(tbl, objDwg);
        }
        void WriteHeaders(Table tbl)
        {
            int cnt = Placement.Diameters.Count;
            tbl.Cells[0, 0].TextString = StringTables.DecodeString(1776713080, '«', 1, null);
            tbl.Cells[1, 0].TextString = RebarNative.DecodeString(7, 4, 312218854, 26);
            tbl.Cells[1, 1].TextString = StringTables.DecodeString(1776712976, '_', 7, null);
            tbl.Cells[2, 1].TextString = RebarNative.DecodeString(21, 4, 312218761, 28);
            tbl.Cells[3, 1].TextString = StringTables.DecodeString(1776712973, '\u0086', 5, null);
            tbl.Cells[4, 1].TextString = RebarNative.DecodeString(17, 0, 312218783, 23);
            tbl.Cells[6, 0].TextString = StringTables.DecodeString(1776713015, '(', 7, null);
            tbl.Cells[2, cnt + 2].TextString = TableTemplate.DecodeString(963054308, null, 3);
            // This label sits above the sum that FillTotals2 writes at row 6, column cnt+1.
            tbl.Cells[5, cnt + 1].TextString = RebarNative.DecodeString(5, 4, 312218798, 12);
        }
        void FillRows(Table tbl)
        {
            int cnt = BlockMap.Count;
            int i;
            for (i = 0; i < cnt; i++)
            {
                int row = i + 3;
                // Row numbers follow the order in which BlockMap enumerates its entries.
                CDemir dm = BlockMap.ElementAt(i).Value;
                // Unlike FillTotals2, there is no ContainsKey check, so every block's diameter
                // must be a key in DDIAS. Example with scale 1: a factor of 0.888 and AvLen 250
                // give 0.888 × 250 / 1 / 100 = 2.22.
                double dimm = ProjectGlobals.DDIAS[dm.Dia] * dm.AvLen / scale / 100;
                // Multiplying by the quantity, 2.22 × 4 gives 8.88 for the row total.
                double len = dimm * dm._bomqty;
                tbl.Cells[row, 0].TextString = (i + 1).ToString();
                // Columns 1 and 3 get the same fixed text on every row; only columns 2 and 4 to 7
                // vary per block.
                tbl.Cells[row, 1].TextString = RebarNative.DecodeString(19, 3, 312218780, 29);
                tbl.Cells[row, 2].TextString = string.Format(TableTemplate.DecodeString(963054317, null, 3), dm.Dia);
                tbl.Cells[row, 3].TextString = StringTables.DecodeString(1776712968, '3', 0, null);
                tbl.Cells[row, 4].TextString = string.Format(EtikTip.DecodeString(11L, 5, 1548111397, typeof(IndexedPredicateFilter)), dm.ALenT);
                tbl.Cells[row, 5].TextString = dm._bomqty.ToString();
                tbl.Cells[row, 6].TextString = string.Format(StringTables.DecodeString(1776713019, 'Õ', 3, null), dimm);
                tbl.Cells[row, 7].TextString = string.Format(StringTables.DecodeString(1776713016, '\u0097', 0, null), len);
            }
        }
    }
}
