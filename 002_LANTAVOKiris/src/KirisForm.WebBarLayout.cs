/*
 * Draws a beam's web rebar lines as evenly spaced horizontal lines, then records them as one rebar
 * with a quantity label, boundary and balloon, and tags the selected beams with that rebar's id.
 * It also walks the axes between the first and last selected beams, picking the beams on each side
 * of every axis for dimensioning and rebar layout. Both methods share form state, namely
 * axisSettings, the selectedBeams and selectedKirises lists, axes and the base offsets.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace LANTAVO.Kiris {
    public partial class KirisForm : Form {
        /// <summary>
        /// Each web line sits below topY by a multiple of spacing, e.g. h = 60 and govNOR = 2 give
        /// spacing 20 and lines at topY - 20 and topY - 40.
        /// </summary>
        private void BuildBeamLayout(double x, double width, CKiris kiris, ref CDemir rebar) {
            var points = new Point2dCollection();
            var rebarName = LookupCachedString(26551017, typeof(KirisHelper), 0);
            var layer = ProjectGlobals.LAYS[LayName.Donati];
            var count = kiris.govNOR;
            // topY starts from the base point's coordinate and is lowered by the fixed top offset,
            // baseOffset2, baseY and MinOffset.
            var topY = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 198, 178) - (axisSettings.UstAdvSabit + baseOffset2) - baseY - axisSettings.MinOffset;
            if (axisSettings.active) { topY -= axisSettings.DimensionOffset; }
            // Dividing by count + 1 keeps every line off the top and bottom edges. With count 0
            // the loop draws nothing.
            var spacing = kiris.h / (count + 1);
            // A level difference of 0.5 at Scale 1 gives 50, which later lowers the balloon.
            var elevationOffset = (axisSettings.TopElevation - kiris.Elev) * 100d * axisSettings.Scale;
            for (var index = 0; index < count; index++) {
                var offset = spacing * (index + 1);
                // Clearing the points on each pass keeps every drawn line to exactly two points.
                PointListHelper.ClearPoints(points, 345, 'ă');
                PointListHelper.AddPoint(points, new Point2d(x, topY - offset), 753, 695);
                PointListHelper.AddPoint(points, new Point2d(x + width, topY - offset), 728, 670);
                rebarName = kiris.Name;
                DrawSectionLines(kiris, points, DemirTipi.Govde, offset);
            }
            // The points are reused for one full-width line at topY, and that line sets the
            // rebar's dimensions.
            PointListHelper.ClearPoints(points, 481, 'ƻ');
            PointListHelper.AddPoint(points, new Point2d(x, topY), 901, 963);
            PointListHelper.AddPoint(points, new Point2d(x + width, topY), 230, 160);
            Poz.FillDimensionsFromPoints(points, ref rebar);
            rebar.Pozs = EtiketTipi.Normal;
            rebar.DemIsmi = LookupCachedString(26553071, typeof(AxisExpectedMatcher), 5);
            rebar.QtyRep = count;
            // A single row gets just the quantity, while several rows use a format that includes
            // the row count.
            if (count <= 1) {
                rebar.QtyLabel = BeamPrompts.GetQuantity(rebar, 978, 949).ToString();
            } else {
                rebar.QtyLabel = DicHelpers.FormatText(LookupCachedString(26553057, typeof(Resources2.ResourceKey), 1), count, BeamPrompts.GetQuantity(rebar, 498, 405), 373, 289);
            }
            AddBoundary(points, rebar, layer, KirisHelper.ReadProjectFlags(ProjectGlobals.CurrentProject, 51, 'n'), axisSettings.showText);
            rebar.govRows = count;
            // Every selected beam and the rebar get the same LastId. The selection is then
            // emptied, so the next layout starts with none.
            foreach (var beam in selectedBeams) {
                beam.IdGov = rebar.Id = axisSettings.LastId;
            }
            selectedBeams.Clear();
            var balloonX = x + width / 2d;
            var balloonY = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 974, 954) - spacing * count;
            // The balloon is placed only when balloonX lies outside ±0.1·Scale. With Scale 1, x =
            // -0.5 and width 0.8 give balloonX = -0.1, so no balloon is drawn.
            if (balloonX > 0.1 * axisSettings.Scale || balloonX < -0.1 * axisSettings.Scale) {
                var balloonScale = ProjectGlobals.CurrentProject.BalonScale;
                var balloonPoint = new Point3d(balloonX, balloonY - elevationOffset + balloonScale / 2d + baseOffset, 0d);
                CreateBalloon(axisSettings.LastId, balloonPoint);
            }
            ClampToMinimum(ref baseY);
            AssignEtrLinks(rebarName, rebar, false, false, true);
        }

        /// <summary>
        /// Values below MinOffset become MinOffset, and any other value becomes 0.
        /// </summary>
        private void ClampToMinimum(ref double value) => value = value < axisSettings.MinOffset ? axisSettings.MinOffset : 0;

        /// <summary>
        /// Returns false when the group axes can't be found. selectedKirises must not be empty,
        /// since First() and Last() throw on an empty list.
        /// </summary>
        private bool TryBuildAxes()
        {
            CKiris rightBeam, leftBeam; int sectionCount = 0, connectionCount = 0; bool isFirst, isLast;
            if (axes != null) { axes.Clear(); }
            axes = null;
            if (!Utils.getGrupAkses(aksList, selectedKirises.First(), selectedKirises.Last(), ref axes)) {
                return false;
            }
            rightBeam = selectedKirises.First();
            leftBeam = selectedKirises.Last();
            // sectionCount is passed by ref here, to CreateRebarSet and to TryBuildDimensions, so
            // the count carries across all of them.
            DrawConnection(rightBeam, leftBeam, true, true, ref connectionCount);
            DrawSection(rightBeam, leftBeam, true, true, ref sectionCount);
            if (hasRightItems) {
                CreateRebarSet(rightBeam, leftBeam, true, true, ref sectionCount);
            }
            foreach (var axis in axes) {
                var closure = new AxisClosure();
                closure.Target = axis;
                // First and last are decided by reference identity against the axes list.
                isFirst = ReferenceEquals(closure.Target, axes.First());
                isLast = ReferenceEquals(closure.Target, axes.Last());
                if (isFirst) {
                    // Only the first axis allows a missing right beam. Later axes use First(),
                    // which throws if no beam matches.
                    if (selectedKirises.Count(closure.MatchesRightTarget) > 0) {
                        rightBeam = selectedKirises.First(closure.MatchesRightTargetChecked);
                        axisSettings.CurrentKiris = rightBeam;
                    } else {
                        rightBeam = null;
                    }
                    axisSettings.CurrentKiris = leftBeam;
                } else {
                    rightBeam = selectedKirises.First(closure.MatchesRightTargetPlain);
                    axisSettings.CurrentKiris = rightBeam;
                }
                if (selectedKirises.Count(closure.MatchesLeftTarget) != 0) {
                    leftBeam = selectedKirises.First(closure.MatchesLeftTargetChecked); }
                else { leftBeam = null; }
                axisSettings.CurrentKiris = leftBeam;
                axisSettings.CurrentKiris = axisSettings.CurrentKiris;
                // Dimensions depend on axisSettings.active, and the rebar layout depends on
                // flipSide.
                if (axisSettings.active) {
                    TryBuildDimensions(closure.Target, rightBeam, leftBeam, isFirst, isLast, ref sectionCount);
                }
                if (flipSide) {
                    CalculateRebarLayout(closure.Target, rightBeam, leftBeam, isFirst, isLast);
                }
            }
            return true;
        }
    }
}
