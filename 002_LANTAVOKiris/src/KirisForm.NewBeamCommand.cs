/*
 * Builds a beam record through AutoCAD editor prompts and lists beam records in the settings grid.
 * ProcessKirisCommand runs the prompts in a fixed order: the side keyword, a check against
 * existing KIRS entries, then axis points, axis data and seating for the left side and then the
 * right side, and finally a span prompt. The span prompt's default comes from GetAxisDistance,
 * which measures between the two axis lines in the drawing. The finished SelectedKiris is cloned
 * into KIRS. RefreshGrid rebuilds the grid rows and sets SelectedKiris to the first listed beam,
 * and CopySettingsToSelected pushes one beam's settings onto the matching beams in KIRS.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using LANTAVO;
using LANTAVO.Main;
using Braviro.Acad;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// PromptDistance sets this when the distance prompt does not end with OK, and
        /// ProcessKirisCommand reads it right after the call. The flag is needed because
        /// PromptDistance returns 0 in that case too, so the return value alone cannot tell a
        /// cancel from an entered value.
        /// </summary>
        private bool distancePromptCancelled;

        /// <summary>
        /// Falls back to 0 if either side's axis does not resolve to a CAks with a handle, if
        /// either object is not a Line, or if reading the lines throws. Otherwise it returns the
        /// distance from the right axis line's start point to the line through two points of the
        /// left axis line.
        /// </summary>
        private double GetAxisDistance()
        {
            object sol = Utils.getAks(aksList, SelectedKiris.MainAxis, SelectedKiris.AksL);
            if ((sol as CAks) == null) return 0;
            object sag = Utils.getAks(aksList, SelectedKiris.MainAxis, SelectedKiris.AksR);
            if ((sag as CAks) == null) return 0;
            if ((sol as CAks).Handle == null) return 0;
            if ((sag as CAks).Handle == null) return 0;

            Database db = KirisMessages.GetCurrentDatabase('\u0321', 784) as Database;
            ObjectId sol1 = Section.FindObjectId(db, (sol as CAks).Handle, 448, 390);
            ObjectId sag1 = Section.FindObjectId(db, (sag as CAks).Handle, 816, 886);

            Point3d solStart, solEnd, sagStart, sagEnd;
            using (Transaction t = db.TransactionManager.StartTransaction())
            {
                try
                {
                    // When a cast to Line fails, the read-only transaction is still committed
                    // before 0 is returned, so every exit path ends the transaction.
                    Line lSol = t.GetObject(sol1, OpenMode.ForRead) as Line;
                    if (lSol == null)
                    {
                        t.Commit();
                        return 0;
                    }
                    Line lSag = t.GetObject(sag1, OpenMode.ForRead) as Line;
                    if (lSag == null)
                    {
                        t.Commit();
                        return 0;
                    }
                    solStart = Section.GetCurvePoint(lSol, 531, '\u0233');
                    solEnd = Section.GetCurvePoint(lSol, 24, '9');
                    sagStart = lSag.StartPoint;
                    sagEnd = lSag.EndPoint;
                    t.Commit();
                }
                catch
                {
                    // Any exception while opening or reading the entities aborts the transaction
                    // and yields 0, the same result as a missing axis.
                    t.Abort();
                    return 0;
                }
            }

            // Line3d is unbounded, so the distance is measured to the full left axis line and not
            // clipped to its two points. For example, left points (0,0,0) and (0,10,0) with the
            // right start at (250,30,0) give 250, even though y=30 lies beyond the left segment.
            var lol = new Line3d(solStart, solEnd);
            var rol = new Line3d(sagStart, sagEnd);
            double my = lol.GetDistanceTo(sagStart);

            return Matematik.RoundToNearest(my, 1);
        }

        private double PromptDistance()
        {
            double yeniX = 0;
            distancePromptCancelled = false;
            Editor ed = (Editor)GetActiveEditor('\u0214', 542);
            // The measured axis distance is offered as the default only when neither support is
            // OturmaTipi.Console. If either side is Console, the default stays 0.
            if (SelectedKiris.MesnL != OturmaTipi.Console && SelectedKiris.MesnR != OturmaTipi.Console)
                yeniX = GetAxisDistance();

            PromptDistanceOptions pdo = new PromptDistanceOptions(LookupCachedString(26552736, typeof(Selectors), 1));
            ControlHelpers.SetDefaultDistance(pdo, yeniX, '\u03DD', '\u0385');
            pdo.AllowNegative = false;
            Section.ConfigureNumericalOptions(pdo, false, 721, '\u0290');

            // Cancelling or escaping the prompt returns 0 rather than the suggested default and
            // marks the prompt as cancelled.
            PromptDoubleResult ls = ed.GetDistance(pdo);
            if (ls.Status != PromptStatus.OK)
            {
                distancePromptCancelled = true;
                return 0;
            }

            // The typed value goes through the same Matematik.RoundToNearest call as the measured
            // default.
            return Matematik.RoundToNearest(ls.Value, 1);
        }

        /// <summary>
        /// Stops and returns false at the first prompt or load step that fails, and also when any
        /// KIRS entry already satisfies MatchesSelectedName. KIRS.Add is reached only after every
        /// step succeeds, with L taken from the span prompt.
        /// </summary>
        private bool ProcessKirisCommand()
        {
            ControlHelpers.GetEditor(11, 90).WriteMessage(cmdKiris.DecodeString(null, 'R', 660537618, 2),
                SelectedKiris.MainAxis, SelectedKiris.Elev, SelectedKiris.b, SelectedKiris.h);

            if (!PromptSideKeyword()) return false;

            if (KIRS.Count(MatchesSelectedName) > 0)
            {
                ControlHelpers.GetEditor(358, 311).WriteMessage(LookupCachedString(26552774, typeof(AxisNameChecker), 1),
                    new object[] { cmdKiris.DecodeString(null, '\u0002', 660537556, 8) });
                return false;
            }

            // The left side finishes before the right one starts. Both sides come before
            // PromptDistance, which reads AksL, AksR, MesnL and MesnR from SelectedKiris to decide
            // on and measure the default span.
            if (!PromptAxisPoints(Dir.Left)) return false;
            if (!LoadAxisData(Dir.Left)) return false;
            if (!PromptSeatingKeyword(Dir.Left)) return false;

            if (!PromptAxisPoints(Dir.Right)) return false;
            if (!LoadAxisData(Dir.Right)) return false;
            if (!PromptSeatingKeyword(Dir.Right)) return false;

            double span = PromptDistance();
            if (distancePromptCancelled) return false;
            SelectedKiris.L = span;
            KIRS.Add(SelectedKiris.Clone());
            return true;
        }

        /// <summary>
        /// Copies the listed settings from k onto every KIRS entry accepted by
        /// MatchesMainAxisOrGroup. Entries that do not match keep their own values.
        /// </summary>
        private void CopySettingsToSelected(CKiris k)
        {
            List<CKiris> items = KIRS.Where(MatchesMainAxisOrGroup).OrderBy(x => x.Name).ToList();
            foreach (CKiris item in items)
            {
                item.EtrDia1 = k.EtrDia1;
                item.use2h4Lc = k.use2h4Lc;
                item.Lc = k.Lc;
                item.EtrAra1 = k.EtrAra1;
                item.EtrAra2 = k.EtrAra2;
                item.EtrBos = k.EtrBos;
                item.UseEtr2Min = k.UseEtr2Min;
                item.EtrAra2Min = k.EtrAra2Min;
                item.DblEtrType = k.DblEtrType;
                item.DblEtrWd = k.DblEtrWd;
                item.TrpEtrWd = k.TrpEtrWd;
                item.DblEtrMid = k.DblEtrMid;
                item.cirDia = k.cirDia;
                item.cirHQty = k.cirHQty;
                item.cirVQty = k.cirVQty;
                item.useCirH = k.useCirH;
                item.useCirV = k.useCirV;
            }
        }

        /// <summary>
        /// Clears all rows and SelectedKiris first, so when GroupFilter contains the looked-up text
        /// the method returns with an empty grid and no selection.
        /// </summary>
        private void RefreshGrid()
        {
            DataGridView grid = axisSettings.Grid;
            grid.Rows.Clear();
            SelectedKiris = null;
            if (KirisMessages.ContainsText(GroupFilter, LookupCachedString(26551023, typeof(AxisClosure), 6), 373, 339))
                return;

            Utils.getSortedKirisList(axisSettings.MainAxis, aksList, KIRS, beams);
            // Rows follow the order of beams after Utils.getSortedKirisList has been called with
            // it, keeping only the entries that pass MatchesAltGroup.
            List<CKiris> items = beams.Where(MatchesAltGroup).ToList();

            axisSettings.Updating = true;
            foreach (CKiris item in items)
            {
                int row = ControlHelpers.GetRowCount(grid.Rows, '\u0380', 925);
                // The first beam written becomes SelectedKiris. After a refresh the selection is
                // the top row's beam, or null when no beam passes the filter.
                if (SelectedKiris == null)
                    SelectedKiris = item;

                var mesnR = (DataGridViewComboBoxCell)grid[cmdKiris.DecodeString(null, '\u001E', 660541212, 8), row];
                var mesnL = (DataGridViewComboBoxCell)grid[LookupCachedString(26550472, typeof(PointListHelper), 6), row];

                grid.Rows[row].Tag = item.Name;
                grid[LookupCachedString(26550674, typeof(AksFinder), 0), row].Value = item.Name;
                FillSeatingCombo(mesnR, item.MesnR);
                FillSeatingCombo(mesnL, item.MesnL);
                grid[LookupCachedString(26550502, typeof(LabelColumnName), 6), row].Value = item.AksL;
                grid[LookupCachedString(26550509, typeof(BeamPrompts), 5), row].Value = item.AksR;
                grid[LookupCachedString(26552088, typeof(fCopyMainAxis), 8), row].Value = item.BenzerAdet;
                grid[cmdKiris.DecodeString(null, '\u008F', 660541147, 7), row].Value = fCopyMainAxis.FormatElevation(item.Elev, 726, '\u02A8');
                grid[cmdKiris.DecodeString(null, '\u001F', 660539740, 2), row].Value = item.b;
                grid[LookupCachedString(26550650, typeof(AksSearch), 8), row].Value = item.h;
                grid[cmdKiris.DecodeString(null, '\u00CA', 660541093, 3), row].Value = item.L;
                grid[LookupCachedString(26552073, typeof(BeamPrompts), 3), row].Value = LookupCachedString(26552117, typeof(AxisExpectedMatcher), 4);
                grid[LookupCachedString(26552124, typeof(AxisNameChecker), 3), row].Value = item.useSection;
            }
            axisSettings.Updating = false;
        }
    }
}
