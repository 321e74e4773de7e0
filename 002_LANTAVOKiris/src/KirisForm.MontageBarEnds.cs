/*
 * Builds the 2D end shapes of a CDemir bar placed on a CKiris. BuildSectionOutline handles the
 * left end and AddBarOutline the right end. Each appends Point2d vertices to a caller-owned
 * collection and reports a length. Both derive a straight length (codeLength) and an anchorage
 * length from the bar diameter, project factors and Scale, then pick a vertical console bar, a
 * straight extension, a bent leg or a leg with a hook. ComputeStartPosition separately picks an x
 * from distanceList, and all methods share axisSettings, gap and endPoints.
 */
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using System.Linq;
using System.Windows.Forms;

namespace LANTAVO.Kiris {
    public partial class KirisForm : Form {

        #region Func

        /// <summary>
        /// Searches distanceList between da = x + DX/4 + dx and boy = x + 3·DX/4, capped at
        /// MaxLength. For example, x=100, DX=40 and dx=5 give a window of 115 to 130. If no
        /// positive value comes back, it uses x + L/2 + dx/2, rounded by RoundLengthValue and
        /// multiplied by Scale; a value found in the list is returned unscaled.
        /// </summary>
        double ComputeStartPosition(CKiris kiris, double x, double dx) {
            double ata = 0;
            double DX = ComputeSectionHeight(kiris);
            double da = x + DX / 4 + dx;
            double boy = da - dx + DX / 2;
            if (boy > axisSettings.MaxLength)
                boy = axisSettings.MaxLength;

            ata = Utils.FindValueInRange(distanceList, da, boy);
            // A result of zero or less is treated as nothing found.
            if (ata <= 0) {
                ata = x + kiris.L / 2 + dx / 2;
                ata = KirisHelper.RoundLengthValue(ata, 674, 754) * axisSettings.Scale;
            }
            return ata;
        }

        /// <summary>
        /// Appends the right-end vertices and returns the length this end contributes. Each shape
        /// starts at the top level, so it continues a polyline whose left part from
        /// BuildSectionOutline also ends at top. Both codeLength and anchorage are diameter ×
        /// project factor × 0.1 × Scale.
        /// </summary>
        double AddBarOutline(CKiris kiris, CDemir demir, ref Point2dCollection points) {
            double aderFactor = ProjectGlobals.CurrentProject.AderU_1 * .1 * axisSettings.Scale;
            double codeFactor = ControlHelpers.GetAderCode<CProject>(ProjectGlobals.CurrentProject, 228, '\u00CA') * .1 * axisSettings.Scale;
            double codeLength = demir.Dia * codeFactor;
            double anchorage = demir.Dia * aderFactor;

            // endX is the right face of the CKiris. top is the upper bar level, lowered by the
            // slab thickness when a slab exists.
            double endX = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 123, 8) + kiris.X + kiris.L;
            double top = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 445, 457) - axisSettings.LevelOffset + axisSettings.UstAdvSabit;
            if (axisSettings.HasSlab)
                top -= axisSettings.SlabThickness;

            // bottom and inner start equal at height minus cover below top. bottom is reassigned
            // in the leg case, while inner is the level of the hook.
            double bottom = top - kiris.h + axisSettings.Cover;
            double inner = top - kiris.h + axisSettings.Cover;

            double barX;
            // A console end gets a vertical bar one cover inside endX. The returned length L +
            // S1BL + h − 3·cover spans the whole bar, not just this end.
            if (kiris.MesnR == OturmaTipi.Console) {
                barX = endX - axisSettings.Cover;
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(barX, top), 261, 323);
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(barX, bottom), 847, 777);
                return kiris.L + kiris.S1BL + kiris.h - 3 * axisSettings.Cover;
            }

            // span is the support width minus gap. When it exceeds codeLength, the bar simply runs
            // codeLength past the support's inner face.
            double span = kiris.S1BR + kiris.S2BR - gap;
            if (span > codeLength) {
                barX = endX - kiris.S1BR + codeLength;
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(barX, top), 200, 142);
                return codeLength;
            }

            // rise is the straight-plus-drop length available. If the anchorage is longer, the bar
            // goes down to inner and hooks back toward the span.
            double rise = span + kiris.h - axisSettings.Cover;
            if (anchorage > rise) {
                rise = span + kiris.h - axisSettings.Cover;
                barX = endX + kiris.S2BR - gap;

                double hook;
                // The hook is never shorter than 1.2 × diameter × Scale.
                if (anchorage - rise < 1.2 * demir.Dia * axisSettings.Scale)
                    hook = 1.2 * demir.Dia * axisSettings.Scale;
                else
                    hook = anchorage - rise;
                // This rounds up to the next 1/Scale step unless the fraction is 0.1 or less. With
                // Scale=1, 12.2 gives 13 but 12.05 gives 12.
                hook = (int)(hook * axisSettings.Scale + .9) / axisSettings.Scale;

                double hookX = barX - hook;
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(barX, top), 453, 387);
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(barX, inner), 442, 508);
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(hookX, inner), 170, 236);
                // The length is the hook plus the vertical drop plus the span.
                return barX - hookX + top - inner + span;
            }

            barX = endX + kiris.S2BR - gap;

            double leg;
            // Without a hook, the leg equals the drop inside the section only if the option is set
            // and the anchorage fits within rise and codeLength. Otherwise it is the rounded
            // anchorage remainder, raised to a project value when it is below a threshold.
            if (ProjectGlobals.CurrentProject.useKirGonyeHx && rise >= anchorage && rise <= codeLength) {
                leg = rise - span;
            } else {
                leg = anchorage - span;
                leg = (int)(leg * axisSettings.Scale + .9) / axisSettings.Scale;
                if (leg < fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 113, '\u000C'))
                    leg = fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 975, '\u03B2');
            }

            // A second project threshold applies after either branch.
            if (leg < fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 11, 'v'))
                leg = fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 809, '\u0354');

            // The drop is never shorter than ComputeOffset. With a leg of 20 and an offset of 25,
            // the drop becomes 25 and the return is 25 + span.
            double offset = ComputeOffset(demir.Dia);
            bottom = top - leg;
            if (top - bottom < offset)
                bottom = top - offset;

            points.Add(new Point2d(barX, top));
            points.Add(new Point2d(barX, bottom));
            return top - bottom + span;
        }

        /// <summary>
        /// Builds the left end, writing the bar length through length and also recording straight
        /// segments in endPoints. In the Stepped and Continued outcomes, length is left unchanged.
        /// </summary>
        SectionOutcome BuildSectionOutline(CKiris kiris, CDemir demir, ref double length, ref Point2dCollection points) {
            double barX = 0;
            double codeLength = demir.Dia * ControlHelpers.GetAderCode<CProject>(ProjectGlobals.CurrentProject, 509, '\u01D3') * .1 * axisSettings.Scale;
            double anchorage = demir.Dia * ProjectGlobals.CurrentProject.AderU_1 * .1 * axisSettings.Scale;

            // neighbor may be null, which makes the elevations compare equal below.
            CKiris neighbor = FindKirisByName(kiris);
            double top = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 722, 678) - axisSettings.LevelOffset + axisSettings.UstAdvSabit;
            if (axisSettings.HasSlab)
                top -= axisSettings.SlabThickness;

            double bottom = top - kiris.h + axisSettings.Cover;
            double inner = top - kiris.h + axisSettings.Cover;

            // A console left end first gets a vertical bar one cover inside the left edge, drawn
            // from bottom up to top.
            if (kiris.MesnL == OturmaTipi.Console) {
                barX = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 96, 19) + axisSettings.Cover;
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(barX, bottom), 422, 480);
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(barX, top), 779, 845);

                // Elevations are compared after rounding to steps of 0.1·Scale.
                double ownElev = KirisHelper.RoundToNearestStep(kiris.Elev * 100 * axisSettings.Scale, .1 * axisSettings.Scale, '\u02BA', 732);
                double neighborElev = neighbor == null ? ownElev : KirisHelper.RoundToNearestStep(neighbor.Elev * 100 * axisSettings.Scale, .1 * axisSettings.Scale, '\u016A', 268);

                // A higher own elevation appends a full right-end shape built in a separate
                // collection. Its returned length is discarded.
                if (ownElev > neighborElev) {
                    Point2dCollection outline = new Point2dCollection();
                    AddBarOutline(kiris, demir, ref outline);
                    AddPointRange<Point2dCollection>(points, cmdKiris.ToPointArray<Point2dCollection>(outline, 138, '\u009D'), 652, '\u029A');
                    return SectionOutcome.Stepped;
                }

                // Reaching here guarantees a non-null neighbor. After TryRoundBarLength adjusts
                // the points, the x of vertex 1 is read back and a codeLength-long segment ending
                // there is recorded in endPoints.
                if (neighborElev > ownElev) {
                    barX = neighbor.X - kiris.S1BR + codeLength;
                    PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(barX, top), 278, 336);
                    KirisHelper.TryRoundBarLength(ref points, axisSettings.Scale, false, Dir.Left, 4, 1);

                    Point2d second = fBar.GetPoint<Point2dCollection>(points, 1, 69, 94);
                    barX = KirisMessages.GetPointCoordinate(ref second, '\u01CE', '\u01F0');
                    endPoints.Add(new Point3d(barX - codeLength, top, 0));
                    endPoints.Add(new Point3d(barX, top, 0));
                    return SectionOutcome.Continued;
                }

                // Equal elevations give the whole-bar length h + L + S2BR − 3·cover.
                length = kiris.h + kiris.L + kiris.S2BR - 3 * axisSettings.Cover;
                return SectionOutcome.Level;
            }

            // level is top without UstAdvSabit plus two bar spacings. It is the height at which
            // endPoints marks straight pieces.
            double span = kiris.S1BL + kiris.S2BL - gap;
            double level = top - axisSettings.UstAdvSabit + 2 * axisSettings.BarSpacing;

            // A wide support lets the bar run codeLength leftward from the inner face. The same
            // piece is recorded in endPoints at level.
            if (span > codeLength) {
                barX = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 121, 10) + kiris.X + kiris.S2BL - codeLength;
                double tipX = barX + codeLength;
                endPoints.Add(new Point3d(barX, level, 0));
                endPoints.Add(new Point3d(tipX, level, 0));
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(barX, top), 564, 626);
                length = codeLength;
                return SectionOutcome.Completed;
            }

            double rise = span + kiris.h - axisSettings.Cover;
            // This mirrors the right-end hook, with the hook pointing right. Points go from hook
            // tip to corner to top, so the polyline proceeds toward the right end.
            if (anchorage > rise) {
                barX = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 951, 964) + kiris.X - kiris.S1BL + gap;
                rise = span + kiris.h - axisSettings.Cover;

                double hook;
                if (anchorage - rise < 1.2 * demir.Dia * axisSettings.Scale)
                    hook = 1.2 * demir.Dia * axisSettings.Scale;
                else
                    hook = anchorage - rise;
                // This uses the same round-up as in AddBarOutline.
                hook = (int)(hook * axisSettings.Scale + .9) / axisSettings.Scale;

                double hookX = barX + hook;
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(hookX, inner), 316, 378);
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(barX, inner), 538, 604);
                PointListHelper.AddPoint<Point2dCollection>(points, new Point2d(barX, top), 573, 635);
                length = hookX - barX + top - inner + span;
                return SectionOutcome.Completed;
            }

            barX = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 855, 804) + kiris.X + gap - kiris.S1BL;

            double leg;
            // The same leg choice applies as on the right, but with MinGonBoy as the only minimum.
            if (ProjectGlobals.CurrentProject.useKirGonyeHx && rise >= anchorage && rise <= codeLength) {
                leg = rise - span;
            } else {
                leg = anchorage - span;
                leg = (int)(leg * axisSettings.Scale + .9) / axisSettings.Scale;
            }

            if (leg < ProjectGlobals.CurrentProject.MinGonBoy)
                leg = ProjectGlobals.CurrentProject.MinGonBoy;

            bottom = top - leg;
            double offset = ComputeOffset(demir.Dia);
            // The drop is kept at least ComputeOffset, and the length uses the actual drop.
            if (top - bottom < offset)
                bottom = top - offset;

            // Points go bottom then top, so the polyline ends at top, where the right-end shape
            // begins.
            points.Add(new Point2d(barX, bottom));
            points.Add(new Point2d(barX, top));
            length = top - bottom + span;
            return SectionOutcome.Completed;
        }

        #endregion
    }
}
