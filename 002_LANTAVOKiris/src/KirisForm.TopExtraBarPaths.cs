/*
 * Builds the polyline points of top extra (UstIlave) bars for a beam elevation, appending to a
 * caller-supplied Point2dCollection and adding length dimensions as it goes. BuildBarPath lays out
 * a bar's left end on beam k. BuildUpperPath lays out its right end, or an extension into the
 * following beam. BuildLowerPath places a straight bar across the right axis of kAltta, reaching
 * into kUstte. Each method first calls TryAssignSystem on the bar d, takes lengths from d.Dia,
 * project codes and the shared axisSettings, gap and scaleFactor fields, then rounds the bar
 * length once all points are placed.
 */
using System.Windows.Forms;

using LANTAVO.Main;

using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// Traces the left end of a top extra bar on beam k, then appends the right end point. With
        /// bilgiVar the start X comes from the base point and the bar simply drops to the bottom
        /// line. Otherwise the support width decides between an indent, a hook and a plain end, and
        /// the plain end is refined by TryComputePoint.
        /// </summary>
        private void BuildBarPath(CKiris k, ref CDemir d, double ekleme, ref Point2dCollection pt2dc, bool menfezKismi = false, bool bilgiVar = false)
        {
            Point2d kesisim = default(Point2d);
            bool bitti = false, girintiVar = false;
            string dimStyle = cmdKiris.DecodeString(null, 't', 660539871, 5);
            string dimLay = ProjectGlobals.LAYS[LayName.Dim];
            TryAssignSystem(k, DemirTipi.UstIlave, ref d, Dir.Left);

            // Indent and anchorage lengths grow linearly with d.Dia; the 0.1 factor and
            // axisSettings.Scale put them in drawing units.
            double girinti = d.Dia * ControlHelpers.GetAderCode(ProjectGlobals.CurrentProject, 170, '\u0084') * 0.1 * axisSettings.Scale;
            double kenetBoyu = d.Dia * ProjectGlobals.CurrentProject.AderU_1 * 0.1 * axisSettings.Scale;
            // The minimum hook leg is truncated to an int before scaling: for d.Dia 12 it is
            // (int)15.2 = 15, times Scale.
            int minBoy = (int)(1.2 * d.Dia + 0.8);
            double minDirsek = minBoy * axisSettings.Scale;

            double x = bilgiVar
                ? BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 393, 506)
                : axisSettings.AxisPositions[k.AksL] - k.S1BL;
            double pas = bilgiVar ? axisSettings.Offset : gap;
            // The start X sits pas inward from the left edge, pulled back by the cover.
            x += pas - axisSettings.Cover;

            double y = ekleme;

            #region y
            // The bottom line lies one cover above the beam soffit; liY2 is computed the same way
            // and is used by the hook branch.
            double liY = y - k.h + axisSettings.Cover;
            double liY2 = y - k.h + axisSettings.Cover;
            #endregion

            if (bilgiVar)
            {
                PointListHelper.AddPoint(pt2dc, new Point2d(x, liY), 641, 711);
                PointListHelper.AddPoint(pt2dc, new Point2d(x, y), 269, 331);
            }
            else
            {
                #region girinti
                // Usable width at the left support is both support widths minus gap. An indent is
                // drawn only when this exceeds girinti, and its dimension spans exactly girinti,
                // ending at the axis plus S2BL.
                double solGirinti = k.S1BL + k.S2BL - gap;
                if (solGirinti > girinti)
                {
                    double girintiX = axisSettings.AxisPositions[k.AksL] + k.S2BL - girinti;
                    PointListHelper.AddPoint(pt2dc, new Point2d(girintiX, y), 31, 89);
                    addDim(dimStyle, dimLay, null, new Point3d(girintiX, y, 0d), new Point3d(girintiX + girinti, y, 0d), 7.5 * axisSettings.Scale, true, false);
                    girintiVar = true;
                }
                #endregion

                #region dirsek
                // Anchorage available without a hook is the support width plus the beam depth less
                // cover. When this falls short of kenetBoyu, the shortfall becomes a horizontal
                // hook leg along the bottom line, never below minDirsek. For example, solGirinti
                // 30, h 50 and cover 2.5 give 77.5, so a kenetBoyu of 100 leaves a 22.5 leg.
                double dirsek = solGirinti + k.h - axisSettings.Cover;
                if (dirsek < kenetBoyu)
                {
                    dirsek = kenetBoyu - solGirinti - k.h + axisSettings.Cover;
                    if (dirsek < minDirsek)
                        dirsek = minDirsek;
                    double dirsekX = x + dirsek;
                    PointListHelper.AddPoint(pt2dc, new Point2d(dirsekX, liY2), 293, 355);
                    PointListHelper.AddPoint(pt2dc, new Point2d(x, liY2), 21, 83);
                    PointListHelper.AddPoint(pt2dc, new Point2d(x, y), 158, 216);
                    bitti = true;
                }
                #endregion

                // Plain end: a vertical leg from the bottom line to the top, whose bottom point
                // (index 0) TryComputePoint may replace; the indexes assume pt2dc held no points
                // before this call.
                if (!bitti && !girintiVar)
                {
                    PointListHelper.AddPoint(pt2dc, new Point2d(x, liY), 38, 96);
                    PointListHelper.AddPoint(pt2dc, new Point2d(x, y), 248, 190);
                    if (TryComputePoint(minDirsek, girinti, kenetBoyu, -1d, fBar.GetPoint(pt2dc, 1, 461, 470), k, ref kesisim))
                        ControlHelpers.UpdatePoint2dCollection(pt2dc, 0, kesisim, 370, 325);
                }
            }

            // The right end lies past the left axis by the section height, divided by scaleFactor,
            // plus S2BL; with an indent it is pulled back by the cover.
            x = axisSettings.AxisPositions[k.AksL] + (ComputeSectionHeight(k) / scaleFactor + k.S2BL);
            if (girintiVar)
                x -= axisSettings.Cover;

            pt2dc.Add(new Point2d(x, y));

            Poz.roundBarLength(ref pt2dc, axisSettings.Scale, true, Dir.Left);
        }

        /// <summary>
        /// Traces the right end of the top extra bar, starting from a point left of k's right axis.
        /// With kSonraki the bar runs on into that beam and drops by its depth; without it, an
        /// indent, hook or plain end is chosen at k's right support.
        /// </summary>
        private void BuildUpperPath(CKiris k, CKiris kSonraki, ref CDemir d, double ekleme, ref Point2dCollection pt2dc)
        {
            Point2d kesisim = default(Point2d);
            bool bitti = false, girintiVar = false;
            string dimStyle = cmdKiris.DecodeString(null, 'ÿ', 660539869, 7);
            string dimLay = ProjectGlobals.LAYS[LayName.Dim];
            // pay is twice the cover when baseOffset2 exceeds the layer spacing, and is added to
            // the start X, the extension X and the support X below.
            double pay = baseOffset2 > axisSettings.LayerSpacing ? axisSettings.Cover * 2d : axisSettings.Cover;
            TryAssignSystem(k, DemirTipi.UstIlave, ref d, Dir.Right);

            double girinti = ControlHelpers.GetAderCode(ProjectGlobals.CurrentProject, 434, 'Ɯ') * 0.1 * axisSettings.Scale * d.Dia;
            double kenetBoyu = ProjectGlobals.CurrentProject.AderU_1 * 0.1 * axisSettings.Scale * d.Dia;
            int minBoy = (int)(1.2 * d.Dia + 0.8);
            double minDirsek = minBoy * axisSettings.Scale;

            // pas is read only in the kSonraki branch.
            double pas = kSonraki != null ? axisSettings.Offset : gap;
            double y = ekleme;
            double sagGirinti = ComputeSectionHeight(k) / scaleFactor + k.S1BR;
            double x = axisSettings.AxisPositions[k.AksR] - sagGirinti + pay;
            PointListHelper.AddPoint(pt2dc, new Point2d(x, y), 484, 418);

            double liY, sagX;
            if (kSonraki != null)
            {
                #region sonraki kirise uzat
                // The drop depth comes from kSonraki.h, and the bar ends kSonraki.L past k's right
                // axis, pulled back by pas.
                liY = y - kSonraki.h + axisSettings.Cover;
                sagX = axisSettings.AxisPositions[k.AksR] + kSonraki.L - pas + pay;
                PointListHelper.AddPoint(pt2dc, new Point2d(sagX, y), 932, 994);
                PointListHelper.AddPoint(pt2dc, new Point2d(sagX, liY), 361, 303);
                #endregion
            }
            else
            {
                #region y
                liY = y - k.h + axisSettings.Cover;
                double liY2 = y - k.h + axisSettings.Cover;
                #endregion

                #region girinti
                // sagGirinti is reused: from here on it holds the right support width minus gap,
                // not the start offset.
                sagGirinti = k.S1BR + k.S2BR - gap;
                if (sagGirinti > girinti)
                {
                    sagX = axisSettings.AxisPositions[k.AksR] - k.S1BR + girinti;

                    // With an indent, the first point moves left by pay while its Y is read back
                    // and kept. The indent end sagX lies girinti to the right of the axis minus
                    // S1BR.
                    Point2d ilk = fBar.GetPoint(pt2dc, 0, 241, 234);
                    double ilkX = KirisMessages.GetPointCoordinate(ref ilk, 'Ƿ', 'ǉ') - pay;
                    ilk = fBar.GetPoint(pt2dc, 0, 740, 767);
                    ControlHelpers.UpdatePoint2dCollection(pt2dc, 0, new Point2d(ilkX, KirisMessages.GetPointCoordinate(ref ilk, 'ή', 'Α')), 139, 188);

                    PointListHelper.AddPoint(pt2dc, new Point2d(sagX, y), 960, 902);
                    addDim(dimStyle, dimLay, null, new Point3d(sagX - girinti, y, 0d), new Point3d(sagX, y, 0d), 7.5 * axisSettings.Scale, true, false);
                    girintiVar = true;
                }
                #endregion

                // The support X for the hook and plain ends is the right axis plus S2BR, less gap,
                // plus pay.
                x = axisSettings.AxisPositions[k.AksR] + k.S2BR - gap + pay;

                #region dirsek
                // This is the same anchorage test as in BuildBarPath, but the hook leg runs
                // leftward from x.
                double dirsek = sagGirinti + k.h - axisSettings.Cover;
                if (dirsek < kenetBoyu)
                {
                    dirsek = kenetBoyu - sagGirinti - k.h + axisSettings.Cover;
                    if (dirsek < minDirsek)
                        dirsek = minDirsek;
                    sagX = x - dirsek;
                    PointListHelper.AddPoint(pt2dc, new Point2d(x, y), 589, 523);
                    PointListHelper.AddPoint(pt2dc, new Point2d(x, liY2), 644, 706);
                    PointListHelper.AddPoint(pt2dc, new Point2d(sagX, liY2), 895, 825);
                    bitti = true;
                }
                #endregion

                // Plain end: top and bottom points at the support. pt2dc[1] feeds TryComputePoint
                // and pt2dc[2] takes its result, which matches these points only when pt2dc
                // entered with no points.
                if (!bitti && !girintiVar)
                {
                    pt2dc.Add(new Point2d(x, y));
                    pt2dc.Add(new Point2d(x, liY));
                    if (TryComputePoint(minDirsek, girinti, kenetBoyu, -1d, pt2dc[1], k, ref kesisim))
                        pt2dc[2] = kesisim;
                }
            }

            Poz.roundBarLength(ref pt2dc, axisSettings.Scale, true, Dir.Right);
        }

        /// <summary>
        /// Places a two-point bar across kAltta's right axis. Each end is either a diameter-based
        /// anchorage length (ortadaDirsekKismi on the left, menfezKismi on the right) or the
        /// section height plus the support width, padded through ComputeProperLengthGap. After
        /// rounding, both points may shift left by kaydir.
        /// </summary>
        private void BuildLowerPath(CKiris kAltta, CKiris kUstte, ref CDemir d, double ekleme, ref Point2dCollection pt2dc, bool ortadaDirsekKismi = false, bool menfezKismi = false)
        {
            bool solKenet = false;
            // kenetKatsayi already includes Scale, so multiplying it by d.Dia gives a drawing
            // length directly.
            double kenetKatsayi = ControlHelpers.GetAderCode(ProjectGlobals.CurrentProject, 765, '˓') * 0.1 * axisSettings.Scale;
            string dimStyle = cmdKiris.DecodeString(null, '\u0001', 660539865, 3);
            string dimLay = ProjectGlobals.LAYS[LayName.Dim];
            TryAssignSystem(kUstte, DemirTipi.UstIlave, ref d, Dir.Left);
            double y = ekleme - axisSettings.Offset;

            double boy, ek, x;

            #region sol
            if (ortadaDirsekKismi)
            {
                // The anchorage length is reduced by kUstte's S2BL; solKenet later moves the
                // dimension end to kUstte's left axis plus S2BL.
                boy = d.Dia * kenetKatsayi - kUstte.S2BL;
                solKenet = true;
            }
            else
            {
                boy = ComputeSectionHeight(kAltta) / scaleFactor + kAltta.S1BR;
                // The gap is computed on boy divided by Scale, with 5 passed, then scaled back
                // before being added.
                ek = KirisHelper.ComputeProperLengthGap(boy / axisSettings.Scale, 5, false, 786, 863) * axisSettings.Scale;
                boy += ek;
            }
            // Both ends are measured from kAltta's right axis, the left end to the left of it and
            // the right end to the right.
            x = axisSettings.AxisPositions[kAltta.AksR] - boy;
            PointListHelper.AddPoint(pt2dc, new Point2d(x, y), 678, 736);
            #endregion

            #region sag
            if (menfezKismi)
            {
                boy = d.Dia * kenetKatsayi - kUstte.S1BL;
            }
            else
            {
                boy = ComputeSectionHeight(kUstte) / scaleFactor + kUstte.S2BL;
                ek = KirisHelper.ComputeProperLengthGap(boy / axisSettings.Scale, 5, false, 896, 973) * axisSettings.Scale;
                boy += ek;
            }
            x = axisSettings.AxisPositions[kAltta.AksR] + boy;
            PointListHelper.AddPoint(pt2dc, new Point2d(x, y), 442, 508);
            #endregion

            // The shift below is measured from the first point after this rounding.
            KirisHelper.TryRoundBarLength(ref pt2dc, axisSettings.Scale, true, Dir.LeftRight, 317, 312);

            #region kaydir
            Point2d nokta = fBar.GetPoint(pt2dc, 0, 158, 133);
            // The bar's left reach from kUstte's left axis is padded up to the next step of 5:
            // both points move left by that gap (getNextProperLengthGap gives the gap, not the
            // length). A reach already on a step leaves them unchanged.
            double kaydir = axisSettings.AxisPositions[kUstte.AksL] - KirisMessages.GetPointCoordinate(ref nokta, 'ͤ', '͚');
            kaydir = KirisHelper.ComputeProperLengthGap(kaydir / axisSettings.Scale, 5, false, 45, 96) * axisSettings.Scale;
            // Both X values drop by kaydir while the Y values are read back and kept, so the bar
            // stays horizontal.
            if (kaydir > 0d)
            {
                nokta = fBar.GetPoint(pt2dc, 0, 842, 849);
                double yeniX = KirisMessages.GetPointCoordinate(ref nokta, '˛', '˥') - kaydir;
                nokta = fBar.GetPoint(pt2dc, 0, 395, 400);
                ControlHelpers.UpdatePoint2dCollection(pt2dc, 0, new Point2d(yeniX, KirisMessages.GetPointCoordinate(ref nokta, '\u0097', '¨')), 807, 784);

                nokta = fBar.GetPoint(pt2dc, 1, 717, 726);
                yeniX = KirisMessages.GetPointCoordinate(ref nokta, 'ͦ', '͘') - kaydir;
                nokta = fBar.GetPoint(pt2dc, 1, 160, 187);
                ControlHelpers.UpdatePoint2dCollection(pt2dc, 1, new Point2d(yeniX, KirisMessages.GetPointCoordinate(ref nokta, 'ʦ', 'ʙ')), 322, 373);
            }
            #endregion

            #region dim
            // The dimension line sits 20 scaled units above the bar. It runs from the bar's left
            // end to kUstte's left axis, offset by +S2BL when solKenet and by -S1BL otherwise.
            y += 20d * axisSettings.Scale;
            Point2d ilk = pt2dc[0];
            Point3d dimBas = new Point3d(ilk.X, y, 0d);
            Point3d dimSon = solKenet
                ? new Point3d(axisSettings.AxisPositions[kUstte.AksL] + kUstte.S2BL, y, 0d)
                : new Point3d(axisSettings.AxisPositions[kUstte.AksL] - kUstte.S1BL, y, 0d);
            addDim(dimStyle, dimLay, null, dimBas, dimSon, 7.5 * axisSettings.Scale, true, false);
            #endregion
        }
    }

}
