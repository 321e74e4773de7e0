/*
 * Builds and draws one span bar for a beam section that lies between a left and a right beam. It
 * picks the beam that supplies the geometry by whether the span ends on the left, on the right, on
 * both sides or on neither. Each branch fills a shared point collection through one of the
 * dimension-point helpers, draws section lines for the chosen beam, and sets a leader position and
 * a label name. A common tail then turns the points into dimensions on the demir object, adds the
 * boundary, stamps an id on the beams in selectedBeams, calls AssignEtrLinks and may draw a
 * leader.
 */
using System.Windows.Forms;
using LANTAVO.Main;
using Braviro.Acad;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Resets pointCase to 0, and a branch may set it to 1, 2 or 3 to report which console case
        /// it met. The method returns true on every path.
        /// </summary>
        private bool DrawSection(CKiris leftKiris, CKiris rightKiris, bool leftEnd, bool rightEnd, ref int pointCase)
        {
            double leaderX, leaderY, rightBottom, sourceBottom, leftBottom;
            string labelName;
            CDemir demir = new CDemir();
            CKiris source = null;
            pointCase = 0;
            Point2dCollection points = new Point2dCollection();
            // The base height of the bar row starts from the base point. It is lowered by the
            // fixed top offset, baseOffset2 and the band height, and raised by the band shift,
            // before the ruler and right-items adjustments below.
            double baseY = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 173, 217) - (axisSettings.UstAdvSabit + baseOffset2 + axisSettings.BandHeight) + axisSettings.BandShift;
            if (axisSettings.ShowRuler)
            {
                baseY -= axisSettings.RulerHeight;
            }
            // With no right items a fixed gap of 5 scaled units is used, so Scale 1 lowers baseY
            // by 5.
            baseY -= hasRightItems ? axisSettings.RightItemsHeight : 5 * axisSettings.Scale;
            // Both beams are filled by ref before any null check, so the checks and bottoms below
            // see the filled references.
            FillKirisData(ref rightKiris);
            FillKirisData(ref leftKiris);
            if (leftKiris != null)
            {
                // Bottom level is elevation times 100 times Scale minus depth. For example, Elev
                // 3.0, Scale 1 and h 50 give 300 - 50 = 250, and a missing beam counts as 0.
                leftBottom = leftKiris.Elev * 100 * axisSettings.Scale - leftKiris.h;
            }
            else
            {
                leftBottom = 0;
            }
            if (rightKiris != null)
            {
                rightBottom = rightKiris.Elev * 100 * axisSettings.Scale - rightKiris.h;
            }
            else
            {
                rightBottom = 0;
            }
            // Both bottoms go through the same RoundToNearestStep call with step 0.1*Scale as
            // every later sourceBottom, so the == and >= comparisons below compare values that
            // were treated alike.
            leftBottom = KirisHelper.RoundToNearestStep(leftBottom, 0.1 * axisSettings.Scale, '˴', 658);
            rightBottom = KirisHelper.RoundToNearestStep(rightBottom, 0.1 * axisSettings.Scale, 'ƽ', 475);
            // Emptied so that the id stamping near the end reaches only beams gathered during this
            // call.
            selectedBeams.Clear();
            if (leftEnd && rightEnd)
            {
                CollectDimensionPointsRight(leftKiris, rightKiris, ref demir, baseY, ref points);
                // After the points are collected, the list is replaced with a copy of
                // selectedKirises, so exactly those beams get the id.
                selectedBeams.Clear();
                foreach (CKiris kiris in selectedKirises)
                {
                    selectedBeams.Add(kiris);
                }
                leaderY = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 554, 606) - rightKiris.h + baseOffset3;
                // On a right console support the leader sits left of the left axis, 50 scaled
                // units past S1BL. Otherwise it sits right of the beam, past half the section
                // height.
                if (rightKiris.MesnR == OturmaTipi.Console)
                {
                    leaderX = axisSettings.AxisPositions[rightKiris.AksL] - rightKiris.S1BL - 50 * axisSettings.Scale;
                }
                else
                {
                    leaderX = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 803, 848) + rightKiris.X + rightKiris.S2BL + ComputeSectionHeight(rightKiris) / 2 + 50 * axisSettings.Scale;
                }
                labelName = rightKiris.Name;
                DrawSectionLines(rightKiris, points, DemirTipi.Aciklik, 0D);
            }
            else if (leftEnd)
            {
                // When there is no left beam, the right beam becomes the source.
                source = leftKiris != null ? leftKiris : rightKiris;
                sourceBottom = source.Elev * 100 * axisSettings.Scale - source.h;
                sourceBottom = KirisHelper.RoundToNearestStep(sourceBottom, 0.1 * axisSettings.Scale, 'ϲ', 916);
                // A source bottom at or above the left bottom uses CollectDimensionPoints.
                // pointCase becomes 1 only when it is strictly above and the source's left support
                // is a console.
                if (sourceBottom >= leftBottom)
                {
                    CollectDimensionPoints(leftKiris, rightKiris, ref demir, baseY, ref points, sourceBottom > leftBottom);
                    pointCase = sourceBottom > leftBottom && source.MesnL == OturmaTipi.Console ? 1 : 0;
                }
                else
                {
                    CollectDimensionPointsRight(source, source, ref demir, baseY, ref points);
                    // In the lower-source case, pointCase 1 marks that a real left beam exists.
                    if (leftKiris != null)
                    {
                        pointCase = 1;
                    }
                }
                if (source.MesnL == OturmaTipi.Console)
                {
                    leaderX = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 331, 312) + rightKiris.X + rightKiris.S2BL + 75 * axisSettings.Scale;
                }
                else
                {
                    leaderX = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 525, 638) + source.X + source.S2BL + ComputeSectionHeight(source) / 2 + 50 * axisSettings.Scale;
                }
                leaderY = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 104, 28) - source.h + baseOffset3;
                // Lowers the leader by the drop from the top elevation, using the same conversion
                // as the bottoms. TopElevation 3.0, Elev 2.8 and Scale 1 give a drop of 20.
                leaderY -= (axisSettings.TopElevation - source.Elev) * 100 * axisSettings.Scale;
                labelName = rightKiris.Name;
                DrawSectionLines(source, points, DemirTipi.Aciklik, 0D);
            }
            else if (rightEnd)
            {
                source = rightKiris != null ? rightKiris : leftKiris;
                sourceBottom = source.Elev * 100 * axisSettings.Scale - source.h;
                sourceBottom = KirisHelper.RoundToNearestStep(sourceBottom, 0.1 * axisSettings.Scale, 'ϫ', 909);
                bool rightRecomputed = false;
                // A right console whose bottom equals the right bottom is compared against
                // currentKiris instead. If that lowers the source relative to it, the
                // rightRecomputed flag sends both beams to CollectDimensionPointsRight.
                if (source.MesnR == OturmaTipi.Console && sourceBottom == rightBottom)
                {
                    rightBottom = currentKiris.Elev * 100 * axisSettings.Scale - currentKiris.h;
                    rightBottom = KirisHelper.RoundToNearestStep(rightBottom, 0.1 * axisSettings.Scale, 'Ű', 278);
                    rightRecomputed = true;
                }
                if (sourceBottom >= rightBottom)
                {
                    bool raised = false;
                    if (sourceBottom > rightBottom && source.MesnR == OturmaTipi.Console)
                    {
                        pointCase = 2;
                        raised = true;
                        // The sign of BandShift sets the direction. A positive shift lowers baseY
                        // by BandHeight, and zero or a negative shift raises it.
                        baseY -= axisSettings.BandShift > 0 ? axisSettings.BandHeight : -1 * axisSettings.BandHeight;
                    }
                    DrawDimensionRow(leftKiris, rightKiris, ref demir, baseY, ref points, raised);
                    // Reads rightKiris directly, so this path needs it set; pointCase
                    // 3 overrides an earlier 2.
                    if (rightKiris.MesnL == OturmaTipi.Console)
                    {
                        pointCase = 3;
                    }
                }
                else if (rightRecomputed)
                {
                    CollectDimensionPointsRight(leftKiris, rightKiris, ref demir, baseY, ref points);
                }
                else
                {
                    // A lower source on a right console also gets pointCase 2 and the band move
                    // before its points are collected.
                    if (source.MesnR == OturmaTipi.Console)
                    {
                        pointCase = 2;
                        baseY -= axisSettings.BandShift > 0 ? axisSettings.BandHeight : -1 * axisSettings.BandHeight;
                    }
                    CollectDimensionPointsRight(source, source, ref demir, baseY, ref points);
                }
                if (source.MesnR == OturmaTipi.Console)
                {
                    // For a right console the leader goes left of the source's left axis, 75
                    // scaled units past S1BL.
                    leaderX = axisSettings.AxisPositions[source.AksL] - source.S1BL - 75 * axisSettings.Scale;
                }
                else
                {
                    leaderX = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 574, 589) + source.X + source.S2BL + ComputeSectionHeight(source) / 2 + 50 * axisSettings.Scale;
                }
                leaderY = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 161, 213) - source.h + baseOffset3;
                leaderY -= (axisSettings.TopElevation - source.Elev) * 100 * axisSettings.Scale;
                labelName = leftKiris.Name;
                DrawSectionLines(source, points, DemirTipi.Aciklik, 0D);
            }
            else
            {
                // With neither end set, the right beam is the source and is compared with both
                // neighbour bottoms.
                source = rightKiris;
                sourceBottom = source.Elev * 100 * axisSettings.Scale - source.h;
                sourceBottom = KirisHelper.RoundToNearestStep(sourceBottom, 0.1 * axisSettings.Scale, 'f', 0);
                // For example, source 250, right 240 and left 260 fail the first test and pass the
                // second, so DrawDimensionRow runs with raised set to true.
                if (sourceBottom >= rightBottom && sourceBottom >= leftBottom)
                {
                    AddEdgeDimensions(leftKiris, rightKiris, ref demir, baseY, ref points);
                }
                else if (sourceBottom >= rightBottom)
                {
                    DrawDimensionRow(leftKiris, rightKiris, ref demir, baseY, ref points, true);
                }
                else if (sourceBottom >= leftBottom)
                {
                    // Only the left bottom is at or below the source here, so no left beam is
                    // passed.
                    CollectDimensionPoints(null, rightKiris, ref demir, baseY, ref points, false);
                }
                else
                {
                    CollectDimensionPointsRight(rightKiris, rightKiris, ref demir, baseY, ref points);
                }
                leaderX = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 856, 811) + source.X + source.S2BL + ComputeSectionHeight(source) / 2 + 50 * axisSettings.Scale;
                leaderY = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 934, 978) - rightKiris.h + baseOffset3;
                leaderY -= (axisSettings.TopElevation - rightKiris.Elev) * 100 * axisSettings.Scale;
                labelName = rightKiris.Name;
                DrawSectionLines(rightKiris, points, DemirTipi.Aciklik, 0D);
            }
            // The collected points become the bar dimensions on demir. After that the label type
            // is set to normal and the bar name to empty.
            Poz.FillDimensionsFromPoints(points, ref demir);
            demir.Pozs = EtiketTipi.Normal;
            demir.DemIsmi = "";
            AddBoundary(points, demir, ProjectGlobals.LAYS[LayName.Donati], KirisHelper.ReadProjectFlags<CProject>(ProjectGlobals.CurrentProject, 338, 'č'), axisSettings.showText);
            // Each gathered beam is stamped with axisSettings.LastId as it reads after AddBoundary
            // has run.
            foreach (CKiris beam in selectedBeams)
            {
                beam.IdAck = axisSettings.LastId;
            }
            AssignEtrLinks(labelName, demir, false, false, true);
            // The leader is skipped when leaderX lies within 0.1*Scale of zero. At Scale 1, a
            // leaderX of 0.05 draws nothing.
            if (leaderX > 0.1 * axisSettings.Scale || leaderX < -0.1 * axisSettings.Scale)
            {
                DrawLeaderAnnotation(leaderX, leaderY, Dir.Left, Dir.Up, demir, false);
            }
            return true;
        }
    }
}
