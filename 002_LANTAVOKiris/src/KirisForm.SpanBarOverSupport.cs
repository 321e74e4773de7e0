/*
 * Places a dimension for the span bar that reaches into the next beam, after giving that beam its
 * span rebar. Two points are set at bar level, the bar length is rounded, and the dimension is
 * drawn a fixed gap below the bar line.
 */
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using static LANTAVO.Main.ProjectGlobals;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : System.Windows.Forms.Form
    {
        private void AddEdgeDimensions(CKiris beam, CKiris nextBeam, ref CDemir rebar, double elevation, ref Point2dCollection points)
        {
            var x = default(double);
            var y = default(double);
            var offset = default(double);
            var start = default(Point3d);
            var end = default(Point3d);

            var cmd = cmdKiris.DecodeString(null, 'ò', 660539871, 5);
            var layer = LAYS[LayName.Dim];

            var factor = (double)(cmdKiris.GetAderA(CurrentProject, 292, 372) * .1 * axisSettings.Scale);
            TryAssignSystem(nextBeam, DemirTipi.Aciklik, ref rebar, Dir.Right);
            // The bar line is beam.h below elevation and then raised by the cover. For example,
            // 300 - 60 + 3 gives 243.
            y = elevation - beam.h + axisSettings.Cover;
            x = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 844, 831) + nextBeam.X - rebar.Dia * factor + nextBeam.S2BL;
            PointListHelper.AddPoint(points, new Point2d(x, y), 86, 16);

            var axisX = axisSettings.AxisPositions[nextBeam.AksR];
            // The bar end passes the right axis by the diameter times the factor, less S1BR.
            var barLength = rebar.Dia * factor;
            x = axisX + barLength - nextBeam.S1BR;

            PointListHelper.AddPoint(points, new Point2d(x, y), 437, 499);
            KirisHelper.TryRoundBarLength(ref points, axisSettings.Scale, true, Dir.Right, 72, 77);
            // The dimension line sits BarDimOffset plus MinOffset below the bar line.
            offset = axisSettings.BarDimOffset;
            offset += axisSettings.MinOffset;

            // This reads the first point after rounding, so the dimension follows the rounded
            // length.
            var firstPoint = fBar.GetPoint(points, 0, 742, 765);
            start = new Point3d(KirisMessages.GetPointCoordinate(ref firstPoint, 'Ȧ', 'Ș'), y - offset, 0d);
            end = new Point3d(axisSettings.AxisPositions[nextBeam.AksL] + nextBeam.S2BL, y - offset, 0d);
            addDim(cmd as string, layer as string, null, start, end, 10d * axisSettings.Scale, false, false);
            selectedBeams.Add(nextBeam);
        }
    }
}
