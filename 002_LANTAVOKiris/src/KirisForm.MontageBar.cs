/*
 * Builds the point list for a bar that runs from the left support of b to the right support of h,
 * and draws that bar in section. BuildDimensionPoints appends two to four points to kise. At each
 * end it either keeps a bent leg or, when the straight length yRebar fits within the support,
 * keeps a straight end. It also draws a dimension on the left, swaps bent ends for computed
 * anchors, and records both objects in selectedBeams. DrawSectionLines picks a horizontal run from
 * a point list and draws it at a height set by the bar type, adding vertical end lines when
 * FindCapPoints sets the flags.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// b may be null, and h may be the same object as b. s is filled by TryAssignSystem, and
        /// points are appended to kise.
        /// </summary>
        private void BuildDimensionPoints(CKiris b, CKiris h, ref CDemir s, double Aks, ref Point2dCollection kise)
        {
            double x, y, yRebar, yStRebar, bs, br;
            // say starts at 3 and drops to 2 only when the right end is straight, which skips the
            // lower right point. Later the variable is reused as the last index.
            int say = 3;
            // yRebar = s.Dia * bs is the straight length checked against the support width. For
            // example, Dia 12 and bs 4 give 48, which fits a br of 50.
            bs = ControlHelpers.GetAderCode(ProjectGlobals.CurrentProject, 710, '˨') * 0.1 * axisSettings.Scale;
            yStRebar = ProjectGlobals.CurrentProject.AderU_1 * 0.1 * axisSettings.Scale;
            // Default anchor; it is used only after TryComputeAnchor overwrites it.
            Point2d anchor = GetOriginPoint(428, 485);
            string dimStyle = cmdKiris.DecodeString(null, '!', 660539867, 1);
            string dimLayer = ProjectGlobals.LAYS[LayName.Dim];
            TryAssignSystem(h, DemirTipi.Montaj, ref s, default(Dir));
            yRebar = s.Dia * bs;

            // Start point of the bar at the left support
            x = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 65, 50) + gap;
            // A null b keeps the default start. A console support starts at the cover offset
            // instead of the axis minus S1BL.
            if (!ReferenceEquals(b, null))
                x = b.MesnL == OturmaTipi.Console
                    ? BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 110, 29) + axisSettings.Cover
                    : axisSettings.AxisPositions[b.AksL] - b.S1BL + gap;
            // With Aks 0, h 50 and cover 3, the first point sits at -47 and the second at -3,
            // cover below Aks.
            y = Aks - (h.h - axisSettings.Cover);
            PointListHelper.AddPoint(kise, new Point2d(x, y), 615, 545);
            y += h.h - axisSettings.Cover * 2d;
            PointListHelper.AddPoint(kise, new Point2d(x, y), 8, 78);

            if (!ReferenceEquals(b, null) && b.MesnL != OturmaTipi.Console)
            {
                // Usable width of the left support is both side widths minus gap.
                br = b.S1BL + b.S2BL - gap;
                // If the straight length fits, point 0 is removed and the remaining top point
                // moves to yRebar before axis + S2BL, with a dimension of length yRebar offset 7.5
                // * Scale. Otherwise an anchor, computed relative to point 1, may replace point 0.
                if (yRebar < br)
                {
                    fBar.RemovePointAt(kise, 0, 634, 514);
                    x = axisSettings.AxisPositions[b.AksL] + b.S2BL - yRebar;
                    ControlHelpers.UpdatePoint2dCollection(kise, 0, new Point2d(x, y), 468, 483);
                    Point3d dimStart = new Point3d(x, y, 0d);
                    Point3d dimEnd = new Point3d(x + yRebar, y, 0d);
                    addDim(dimStyle, dimLayer, null, dimStart, dimEnd, 7.5 * axisSettings.Scale, true, false);
                }
                else if (TryComputeAnchor(s.Dia, yStRebar, -1d, br, b.h, fBar.GetPoint(kise, 1, 744, 755), ref anchor))
                {
                    ControlHelpers.UpdatePoint2dCollection(kise, 0, anchor, 50, 5);
                }
            }

            // End point of the bar at the right support
            string axisName = KirisMessages.ContainsText(h.AksR, LookupCachedString(26552972, typeof(Section.BlockHost), 7), 649, 687) ? h.AksL : h.AksR;
            br = KirisMessages.ContainsText(h.AksR, LookupCachedString(26552970, typeof(ControlHelpers), 1), 937, 911) ? h.L : h.S2BR;
            x = axisSettings.AxisPositions[axisName] + br - gap;
            // Reset so that a console right end fails the br > 0 test below and receives no
            // anchor.
            br = 0d;
            if (h.MesnR != OturmaTipi.Console)
            {
                br = h.S1BR + h.S2BR - gap;
                if (yRebar < br)
                {
                    // The straight end sits yRebar past the inner face at axis − S1BR, and the
                    // lower point is skipped.
                    say--;
                    x = axisSettings.AxisPositions[h.AksR] - h.S1BR + yRebar;
                }
            }
            PointListHelper.AddPoint(kise, new Point2d(x, y), 858, 796);
            // Lower level for the bent-leg point.
            y = Aks - (h.h - axisSettings.Cover);
            if (say == 3)
                PointListHelper.AddPoint(kise, new Point2d(x, y), 936, 1006);
            // The last point is replaced by an anchor only when the leg was kept, using the point
            // before it as reference.
            say = kise.Count - 1;
            if (br > 0d && yRebar >= br && TryComputeAnchor(s.Dia, yStRebar, -1d, br, h.h, kise[say - 1], ref anchor))
                kise[say] = anchor;

            // b is added even when it is null; h is added only when it differs from b.
            selectedBeams.Add(b);
            if (!ReferenceEquals(h, b))
                selectedBeams.Add(h);
        }

        private void DrawSectionLines(CKiris b, Point2dCollection kise, DemirTipi s, double As = 0)
        {
            double offset = baseOffset3;
            // The elevation difference becomes drawing units: TopElevation 3.00, Elev 2.80 and
            // Scale 1 give 20.
            double shift = (axisSettings.TopElevation - b.Elev) * 100d * axisSettings.Scale;
            double yTop = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 93, 41) - shift - offset;
            double yBottom = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 248, 140) - shift - b.h + offset;
            double yLine = yTop;
            double xStart = 0d, xEnd = 0d;
            bool IsUst = false, IsAlt = false;
            Point2d pt;
            int startIndex;

            // For types 11 and 13 both flags stay false, so no vertical lines are drawn.
            if (s != (DemirTipi)11 && s != (DemirTipi)13)
                KirisMessages.FindCapPoints(kise, ref IsUst, ref IsAlt, 838, 803);

            // With 3 points, the run starts at index 1 when points 0 and 1 share a coordinate,
            // that is, a leading leg. With 4 points, the longer of segments 0–1 and 2–3 is used.
            // Other counts use the minimum and maximum scores over all points.
            switch (Section.GetPointCount(kise, '\u0082', 167))
            {
                case 2:
                    pt = fBar.GetPoint(kise, 0, 725, 718);
                    xStart = KirisMessages.GetPointCoordinate(ref pt, 'ʇ', 'ʹ');
                    pt = fBar.GetPoint(kise, 1, 310, 301);
                    xEnd = KirisMessages.GetPointCoordinate(ref pt, 'υ', 'ϻ');
                    break;
                case 3:
                    pt = fBar.GetPoint(kise, 0, 378, 353);
                    double first = KirisMessages.GetPointCoordinate(ref pt, 'ƌ', 'Ƴ');
                    pt = fBar.GetPoint(kise, 1, 182, 173);
                    startIndex = first == KirisMessages.GetPointCoordinate(ref pt, 'ł', 'Ž') ? 0 : 1;
                    pt = fBar.GetPoint(kise, startIndex, 837, 862);
                    xStart = KirisMessages.GetPointCoordinate(ref pt, '\u03A2', 'Μ');
                    pt = fBar.GetPoint(kise, startIndex + 1, 876, 887);
                    xEnd = KirisMessages.GetPointCoordinate(ref pt, '¸', '\u0086');
                    break;
                case 4:
                    pt = fBar.GetPoint(kise, 0, 387, 408);
                    double firstLength = fEtriye.GetPointDistance(ref pt, fBar.GetPoint(kise, 1, 724, 719), 720, 'ʑ');
                    pt = fBar.GetPoint(kise, 3, 206, 213);
                    double lastLength = fEtriye.GetPointDistance(ref pt, fBar.GetPoint(kise, 2, 743, 764), 477, 'Ɯ');
                    startIndex = firstLength > lastLength ? 0 : 2;
                    pt = fBar.GetPoint(kise, startIndex, 755, 744);
                    xStart = KirisMessages.GetPointCoordinate(ref pt, 'Ɏ', 'ɰ');
                    pt = fBar.GetPoint(kise, startIndex + 1, 809, 818);
                    xEnd = KirisMessages.GetPointCoordinate(ref pt, '͵', '͋');
                    break;
                default:
                    List<Point2d> points = cmdKiris.ToPointArray(kise, 868, 'ͳ').ToList();
                    xStart = points.Min(p => Selectors.Instance.PointScoreC(p));
                    xEnd = points.Max(p => Selectors.Instance.PointScoreD(p));
                    break;
            }

            // A zero-length run falls back to the second segment
            if (KirisHelper.RoundLengthValue(xStart - xEnd, 507, 436) < 0.1 * axisSettings.Scale)
            {
                pt = fBar.GetPoint(kise, 1, 228, 255);
                xStart = KirisMessages.GetPointCoordinate(ref pt, '́', '̿');
                pt = fBar.GetPoint(kise, 2, 409, 386);
                xEnd = KirisMessages.GetPointCoordinate(ref pt, 'Λ', 'Υ');
            }

            // Montaj lies at the top and type 5 at the bottom. Type 8 is lowered by As, with
            // offset added back. Types 11 and 14 sit half a bar spacing inside the top or bottom
            // and shift right by As. Unlisted types keep yTop.
            switch (s)
            {
                case DemirTipi.Montaj:
                    yLine = yTop;
                    break;
                case (DemirTipi)5:
                    yLine = yBottom;
                    break;
                case (DemirTipi)8:
                    yLine = yTop - As + offset;
                    break;
                case (DemirTipi)11:
                    yLine = yTop - axisSettings.BarSpacing / 2d;
                    xStart += As;
                    xEnd += As;
                    break;
                case (DemirTipi)14:
                    yLine = yBottom + axisSettings.BarSpacing / 2d;
                    xStart += As;
                    xEnd += As;
                    break;
            }

            Point3d yayDP1 = new Point3d(xStart, yLine, 0d);
            Point3d yayDP2 = new Point3d(xEnd, yLine, 0d);
            string LyDemir = ProjectGlobals.LAYS[LayName.DonatiGorunus];
            DrawLine(yayDP1, yayDP2, LyDemir);
            // The flags add full-height verticals at xStart and at xEnd respectively.
            if (IsUst)
            {
                yayDP1 = new Point3d(xStart, yTop, 0d);
                yayDP2 = new Point3d(xStart, yBottom, 0d);
                DrawLine(yayDP1, yayDP2, LyDemir);
            }
            if (IsAlt)
            {
                yayDP1 = new Point3d(xEnd, yTop, 0d);
                yayDP2 = new Point3d(xEnd, yBottom, 0d);
                DrawLine(yayDP1, yayDP2, LyDemir);
            }
        }
    }
}
