/*
 * Builds the 2D polyline points of a bar that runs along a span, from its left end to its right
 * end, and records in selectedBeams which beam objects the bar belongs to. Both methods read the
 * form's axisSettings (scale, cover, axis positions, base point) and the gap field, and both
 * append to the caller's points collection. At each end the code picks one of three shapes: a
 * straight extension whose length is dimensioned with addDim, a leg bent along the top level, or a
 * plain vertical leg whose top may be moved by TryComputePoint.
 */
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the left end from ara, or from baz when one is given, then adds the right-end
        /// point and rounds the bar with Poz.roundBarLength in the Up direction; ilk and the
        /// console checks only decide where that end point lies and which beams are recorded.
        /// </summary>
        private void CollectDimensionPoints(LANTAVO.Main.CKiris baz, LANTAVO.Main.CKiris ara, ref LANTAVO.Main.CDemir demir, double y0, ref Autodesk.AutoCAD.Geometry.Point2dCollection points, bool ilk = false)
        {
            Autodesk.AutoCAD.Geometry.Point2d point = GetOriginPoint(279, 350);
            bool b1 = false;
            object mesaj = cmdKiris.DecodeString(null, '\u0080', 660539869, 7);
            object ybs = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Dim];
            // demir is passed by ref and may be replaced here, so this call must come before any
            // line that reads demir.Dia.
            TryAssignSystem(ara, LANTAVO.Main.DemirTipi.Aciklik, ref demir, LANTAVO.Main.Dir.None);
            // The project value is scaled by 0.1 and the drawing scale, then by the bar diameter,
            // e.g. a value of 40 with Scale 1 and Dia 12 gives AderA 4 * 12 = 48.
            double AderA1 = cmdKiris.GetAderA(LANTAVO.Main.ProjectGlobals.CurrentProject, 87, 7) * 0.1 * axisSettings.Scale;
            double AderB1 = LANTAVO.Main.ProjectGlobals.CurrentProject.AderA_1 * 0.1 * axisSettings.Scale;
            double AderA = AderA1 * demir.Dia;
            double AderB2 = AderB1 * demir.Dia;
            double x0;
            if (baz != null)
                x0 = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 239, 156);
            else
                x0 = axisSettings.AxisPositions[ara.AksL] - ara.S1BL;
            // A console support on baz starts the bar one cover in from the start point; any other
            // case keeps the gap instead.
            if (baz != null && baz.MesnL == LANTAVO.Main.OturmaTipi.Console)
                x0 += axisSettings.Cover;
            else
                x0 += gap;
            // y1 is the bar level one cover above the beam bottom, and y2 works back to y0, the
            // beam top.
            double y1 = y0 - ara.h + axisSettings.Cover;
            double y2 = y1 + ara.h - axisSettings.Cover;
            double Dimy1 = y1 + ara.h - axisSettings.Cover;
            // The bar starts as a vertical leg drawn from the top level down to the bar level.
            points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y2));
            points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y1));
            // Adding 0.8 before truncating rounds up once the fraction reaches 0.2, e.g. Dia 12
            // gives 15.2 and so 15, and Dia 10 gives 12.8 and so 12.
            int kanca = (int)(1.2 * demir.Dia + 0.8);
            double minKanca = kanca * axisSettings.Scale;
            if (baz == null)
            {
                // mesnet is the support width less the gap, e.g. S1BL 15, S2BL 15 and gap 2.5 give
                // 27.5.
                double mesnet = ara.S1BL + ara.S2BL - gap;
                double Dimx1 = mesnet + ara.h - axisSettings.Cover;
                // When useFirAlt is set and AderB2 exceeds the support width plus the vertical
                // leg, the missing length is laid along the top, never shorter than minKanca, by
                // turning the first two points into a horizontal top leg.
                if (LANTAVO.Main.ProjectGlobals.CurrentProject.useFirAlt && AderB2 > Dimx1)
                {
                    Dimx1 = AderB2 - (mesnet + ara.h - axisSettings.Cover);
                    if (Dimx1 < minKanca)
                        Dimx1 = minKanca;
                    ControlHelpers.UpdatePoint2dCollection(points, 0, new Autodesk.AutoCAD.Geometry.Point2d(x0 + Dimx1, Dimy1), 480, 470);
                    ControlHelpers.UpdatePoint2dCollection(points, 1, new Autodesk.AutoCAD.Geometry.Point2d(x0, Dimy1), 454, 497);
                    b1 = true;
                }
                // If AderA fits inside the support, every earlier point, including a bend from the
                // step above, is dropped and the bar starts straight, AderA before the support's
                // right face, with AderA dimensioned 10 scale units off the bar.
                if (AderA < mesnet)
                {
                    points.Clear();
                    x0 = axisSettings.AxisPositions[ara.AksL] + ara.S2BL - AderA;
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y1));
                    Autodesk.AutoCAD.Geometry.Point3d p1 = new Autodesk.AutoCAD.Geometry.Point3d(x0, y1, 0d);
                    Autodesk.AutoCAD.Geometry.Point3d p2 = new Autodesk.AutoCAD.Geometry.Point3d(x0 + AderA, y1, 0d);
                    addDim((string)mesaj, ybs as string, null, p1, p2, 10.0 * axisSettings.Scale, true, false);
                }
                else if (!b1 && TryComputePoint(minKanca, AderA, AderB2, 1.0, fBar.GetPoint(points, 1, 699, 672), ara, ref point))
                {
                    // Only reached when no top bend was made; TryComputePoint may move the top of
                    // the vertical leg.
                    ControlHelpers.UpdatePoint2dCollection(points, 0, point, 461, 506);
                }
            }
            // The right end lies AderA past the support face of either the left or the right axis
            // of ara, and the beam the bar is credited to follows the same choice.
            if (ilk)
            {
                if (baz != null)
                {
                    x0 = axisSettings.AxisPositions[ara.AksL] + AderA - ara.S1BL;
                    selectedBeams.Add(baz);
                }
                else
                {
                    x0 = axisSettings.AxisPositions[ara.AksR] + AderA - ara.S1BR;
                    selectedBeams.Add(ara);
                }
            }
            else if (baz != null && baz.MesnL == LANTAVO.Main.OturmaTipi.Console && currentKiris != null && currentKiris.MesnR == LANTAVO.Main.OturmaTipi.Console)
            {
                x0 = axisSettings.AxisPositions[ara.AksL] + AderA - ara.S1BL;
                selectedBeams.Add(baz);
            }
            else
            {
                x0 = axisSettings.AxisPositions[ara.AksR] + AderA - ara.S1BR;
                selectedBeams.Add(ara);
                if (baz != null)
                    selectedBeams.Add(baz);
            }
            // The right end is always added at the bar level y1, after whichever left-end shape
            // was built.
            points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y1));
            LANTAVO.Main.Poz.roundBarLength(ref points, axisSettings.Scale, true, LANTAVO.Main.Dir.Up);
        }

        /// <summary>
        /// Builds a bar whose left end comes from baz and whose right end comes from ara, each end
        /// shaped by its own support; baz must not be null because its fields are read without a
        /// check.
        /// </summary>
        private void CollectDimensionPointsRight(LANTAVO.Main.CKiris baz, LANTAVO.Main.CKiris ara, ref LANTAVO.Main.CDemir demir, double y0, ref Autodesk.AutoCAD.Geometry.Point2dCollection points)
        {
            bool bukuldu = false;
            Autodesk.AutoCAD.Geometry.Point2d point = GetOriginPoint(192, 137);
            bool b1 = false;
            object mesaj = cmdKiris.DecodeString(null, 'æ', 660539868, 6);
            object ybs = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Dim];
            TryAssignSystem(ara, LANTAVO.Main.DemirTipi.Aciklik, ref demir, LANTAVO.Main.Dir.None);
            double AderA = cmdKiris.GetAderA(LANTAVO.Main.ProjectGlobals.CurrentProject, 191, 239) * 0.1 * axisSettings.Scale * demir.Dia;
            double AderB2 = LANTAVO.Main.ProjectGlobals.CurrentProject.AderA_1 * 0.1 * axisSettings.Scale * demir.Dia;
            double x0;
            // A console support on baz starts the bar at the base point plus cover; otherwise the
            // bar starts at baz's left support face plus the gap.
            if (baz.MesnL == LANTAVO.Main.OturmaTipi.Console)
                x0 = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 351, 300) + axisSettings.Cover;
            else
                x0 = axisSettings.AxisPositions[baz.AksL] - baz.S1BL + gap;
            double y1 = y0 - ara.h + axisSettings.Cover;
            double y2 = y1 + ara.h - axisSettings.Cover;
            double Dimy1 = y1 + ara.h - axisSettings.Cover;
            int kanca = (int)(1.2 * demir.Dia + 0.8);
            double minKanca = kanca * axisSettings.Scale;
            double mesnet;
            double Dimx1;
            double xKanca;
            if (baz.MesnL == LANTAVO.Main.OturmaTipi.Console)
            {
                points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y2));
                points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y1));
            }
            else
            {
                mesnet = baz.S1BL + baz.S2BL - gap;
                // A support wider than AderA gets a straight start AderA before its right face,
                // dimensioned 7.5 scale units off the bar.
                if (mesnet > AderA)
                {
                    b1 = true;
                    xKanca = axisSettings.AxisPositions[baz.AksL] + baz.S2BL - AderA;
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(xKanca, y1));
                    Autodesk.AutoCAD.Geometry.Point3d p1 = new Autodesk.AutoCAD.Geometry.Point3d(xKanca, y1, 0d);
                    Autodesk.AutoCAD.Geometry.Point3d p2 = new Autodesk.AutoCAD.Geometry.Point3d(xKanca + AderA, y1, 0d);
                    addDim(mesaj as string, (string)ybs, null, p1, p2, 7.5 * axisSettings.Scale, true, false);
                }
                Dimx1 = mesnet + baz.h - axisSettings.Cover;
                // This check runs whether or not the straight start was taken, so its three bent
                // points can follow a straight start point.
                if (LANTAVO.Main.ProjectGlobals.CurrentProject.useFirAlt && Dimx1 < AderB2)
                {
                    Dimx1 = AderB2 - mesnet - baz.h + axisSettings.Cover;
                    if (Dimx1 < minKanca)
                        Dimx1 = minKanca;
                    xKanca = x0 + Dimx1;
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(xKanca, Dimy1));
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, Dimy1));
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y1));
                    bukuldu = true;
                }
                // With neither shape chosen, a plain vertical leg is added and TryComputePoint may
                // replace its top point.
                if (!bukuldu && !b1)
                {
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y2));
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y1));
                    if (TryComputePoint(minKanca, AderA, AderB2, 1.0, fBar.GetPoint(points, 1, 972, 983), baz, ref point))
                        ControlHelpers.UpdatePoint2dCollection(points, 0, point, 939, 924);
                }
            }
            // The axis is ara.AksL when ara.AksR contains the cached text, and ara.AksR otherwise.
            string aksAdi = KirisMessages.ContainsText(ara.AksR, LookupCachedString(26552970, typeof(AqTargetFilter), 1), 758, 720) ? ara.AksL : ara.AksR;
            // A console end reaches the full length L less the cover; any other end stops at S2BR
            // less the gap.
            double boy = ara.MesnR == LANTAVO.Main.OturmaTipi.Console ? ara.L : ara.S2BR;
            double pay = ara.MesnR == LANTAVO.Main.OturmaTipi.Console ? axisSettings.Cover : gap;
            x0 = axisSettings.AxisPositions[aksAdi] + boy - pay;
            if (ara.MesnR == LANTAVO.Main.OturmaTipi.Console)
            {
                points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y1));
                points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y2));
            }
            else
            {
                // The flags are reset so that the left end's choices do not suppress the right-end
                // fallback.
                bukuldu = b1 = false;
                mesnet = ara.S1BR + ara.S2BR - gap;
                if (mesnet > AderA)
                {
                    b1 = true;
                    xKanca = axisSettings.AxisPositions[ara.AksR] - ara.S1BR + AderA;
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(xKanca, y1));
                }
                Dimx1 = mesnet + ara.h - axisSettings.Cover;
                if (LANTAVO.Main.ProjectGlobals.CurrentProject.useFirAlt && Dimx1 < AderB2)
                {
                    Dimx1 = AderB2 - mesnet - ara.h + axisSettings.Cover;
                    if (Dimx1 < minKanca)
                        Dimx1 = minKanca;
                    // This mirrors the left bend, running leftward from x0 so that the bar ends in
                    // a top leg pointing back into the span.
                    xKanca = x0 - Dimx1;
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y1));
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, Dimy1));
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(xKanca, Dimy1));
                    bukuldu = true;
                }
                if (!bukuldu && !b1)
                {
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y1));
                    points.Add(new Autodesk.AutoCAD.Geometry.Point2d(x0, y2));
                    // The vertical leg ends at the top here, so the point before it is the
                    // reference and the last point is the one replaced.
                    if (TryComputePoint(minKanca, AderA, AderB2, 1.0, points[points.Count - 2], ara, ref point))
                        points[points.Count - 1] = point;
                }
            }
            selectedBeams.Add(baz);
            // The cast to object compares references, so the same beam passed as both arguments is
            // recorded only once.
            if ((object)baz != (object)ara)
                selectedBeams.Add(ara);
        }
    }
}
