/*
 * Generates one set of body (Govde) bars for a beam drawing. CreateRebarSet runs once per bar row
 * and, on the first pass only, calls one of four endpoint helpers, chosen by its two flags, to
 * fill a single point collection that every row then reuses. After the loop it fills that object's
 * dimensions and quantity label, adds the boundary, may place a balloon, and stamps the resulting
 * id on every selected beam. AddBarDimension and AddSectionDimension each append a left and right
 * endpoint, lengthened by a diameter-scaled extension, and then round the bar length.
 */
using System.Windows.Forms;
using acApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using CLD = LANTAVO.Main.CDemir;
using CL = LANTAVO.Main.CKiris;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        private bool CreateRebarSet(CL b, CL h, bool s, bool @as, ref int bo)
        {
            double bs, bt, ca, ce, px;
            int bu, bv;
            Point2dCollection bx;
            double by;
            CL bz;
            bool cc;
            Point2d cb;
            Point3d cf;
            CLD bp = new CLD();
            double bq = 0.0;
            double br = 0.0;
            // Every branch replaces bw with a beam name. So this cached string and the zero bq
            // only survive when bv is zero or less and the loop never runs.
            string bw = LookupCachedString(26551020, typeof(KirisMessages), 5);

            bx = new Point2dCollection();
            by = 75 * axisSettings.Scale;
            // The row count comes from b when it is present, otherwise from h, so at least one of
            // them must be non-null here.
            if (b == null) bv = h.govNOR; else bv = b.govNOR;
            // bt is the height of the first row, measured down from a base-point coordinate past
            // fixed top offsets. A second layer lowers it by another LayerSpacing.
            bt = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 238, 154) - (axisSettings.UstAdvSabit + baseOffset2) - baseY - axisSettings.MinOffset;
            if (axisSettings.HasSecondLayer) bt -= axisSettings.LayerSpacing;

            //kesit ozeliklerini al.
            FillKirisData(ref b);
            FillKirisData(ref h);
            if (b != null) bz = b; else bz = h;
            // The section depth is split into bv+1 equal gaps so that rows sit strictly inside it.
            // For example, h=60 and bv=2 give bs=20, so rows are drawn at 20 and 40.
            bs = bz.h / (bv + 1);
            // The elevation difference is scaled by 100 and the drawing scale. It later shifts the
            // balloon down by this amount.
            ca = (axisSettings.TopElevation - bz.Elev) * 100 * axisSettings.Scale;

            // Endpoints are collected only when bu is 0, so bx holds one bar that every row's
            // DrawSectionLines call reuses.
            bu = 0;
            while (bu < bv)
            {
                if (s && @as)
                {
                    if (bu == 0)
                    {
                        CollectDimensionPoints(b, h, ref bp, bt, ref bx);
                    }
                    // This indexes AxisPositions with h.AksL without checking for the key, unlike
                    // the branch for s alone.
                    bq = axisSettings.AxisPositions[h.AksL] + h.S2BL + by;
                    bw = h.Name;
                    DrawSectionLines(h, bx, LANTAVO.Main.DemirTipi.Govde, bs * (bu + 1));
                }
                else if (s)
                {
                    if (bu == 0)
                    {
                        AddBarDimension(b, h, ref bp, bt, ref bx);
                        // Two coordinate reads on bx's second point (index 1) form the x and y of
                        // a start point, with y lifted by baseY.
                        cb = fBar.GetPoint<Point2dCollection>(bx, 1, 30, 5);
                        px = KirisMessages.GetPointCoordinate(ref cb, 'õ', 'Ë');
                        cb = fBar.GetPoint<Point2dCollection>(bx, 1, 426, 433);
                        startPoints.Add(new Point3d(px, KirisMessages.GetPointCoordinate(ref cb, '͞', '͡') + baseY, 0));
                    }
                    // If h's left axis is missing from AxisPositions, the balloon x falls back to
                    // the base point plus cover.
                    if (axisSettings.AxisPositions.ContainsKey(h.AksL))
                        bq = axisSettings.AxisPositions[h.AksL] + h.S2BL + by;
                    else
                        bq = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 1022, 909) + axisSettings.Cover;
                    bw = h.Name;
                    DrawSectionLines(h, bx, LANTAVO.Main.DemirTipi.Govde, bs * (bu + 1));
                }
                else if (@as)
                {
                    cc = false;
                    if (bu == 0)
                    {
                        // AddSectionDimension sets cc to true when both beams exist and their
                        // bottom levels differ.
                        AddSectionDimension(b, h, ref bp, bt, ref bx, ref cc);
                        bo = cc ? 1 : 0;
                        cb = fBar.GetPoint<Point2dCollection>(bx, 0, 52, 47);
                        px = KirisMessages.GetPointCoordinate(ref cb, 'Î', 'ð');
                        cb = fBar.GetPoint<Point2dCollection>(bx, 0, 129, 154);
                        startPoints.Add(new Point3d(px, KirisMessages.GetPointCoordinate(ref cb, '̵', '̊') + baseY - axisSettings.MinOffset, 0));
                    }
                    // This check runs on every row, so a level difference adds one extra start
                    // point per row, each taken from bx's second point.
                    if (cc)
                    {
                        cb = fBar.GetPoint<Point2dCollection>(bx, 1, 331, 336);
                        px = KirisMessages.GetPointCoordinate(ref cb, '͊', '\u0374');
                        cb = fBar.GetPoint<Point2dCollection>(bx, 1, 811, 816);
                        startPoints.Add(new Point3d(px, KirisMessages.GetPointCoordinate(ref cb, '̖', '̩') + baseY - axisSettings.MinOffset, 0));
                    }
                    if (axisSettings.FirstBeam.MesnL == LANTAVO.Main.OturmaTipi.Console) bo = 2;
                    // This branch dereferences b, so it needs b to be non-null. If b's right
                    // support is a console, the balloon sits halfway along (L + S2BL) from b's
                    // left axis.
                    if (b.MesnR == LANTAVO.Main.OturmaTipi.Console)
                        bq = axisSettings.AxisPositions[b.AksL] + (b.L + b.S2BL) / 2;
                    else
                        bq = axisSettings.AxisPositions[b.AksL] + b.S2BL + by;
                    bw = b.Name;
                    DrawSectionLines(b, bx, LANTAVO.Main.DemirTipi.Govde, bs * (bu + 1));
                }
                else
                {
                    if (bu == 0)
                    {
                        // With neither flag set, two start points are recorded, one from each end
                        // of bx.
                        CollectRoundedPoints(b, h, ref bp, bt, ref bx);
                        cb = fBar.GetPoint<Point2dCollection>(bx, 0, 902, 925);
                        px = KirisMessages.GetPointCoordinate(ref cb, 'ʪ', 'ʔ');
                        cb = fBar.GetPoint<Point2dCollection>(bx, 0, 24, 3);
                        startPoints.Add(new Point3d(px, KirisMessages.GetPointCoordinate(ref cb, '\u038D', 'β') + baseY, 0));
                        cb = fBar.GetPoint<Point2dCollection>(bx, 1, 914, 905);
                        px = KirisMessages.GetPointCoordinate(ref cb, 'Ʌ', 'ɻ');
                        cb = fBar.GetPoint<Point2dCollection>(bx, 1, 703, 676);
                        startPoints.Add(new Point3d(px, KirisMessages.GetPointCoordinate(ref cb, 'r', 'M') + baseY, 0));
                    }
                    bq = axisSettings.AxisPositions[h.AksL] + h.S2BL + by;
                    bw = h.Name;
                    DrawSectionLines(h, bx, LANTAVO.Main.DemirTipi.Govde, bs * (bu + 1));
                }
                bu++;
                bt -= bs;
            }

            // Dimensions are filled from the single endpoint pair, and QtyRep carries the row
            // count.
            LANTAVO.Main.Poz.FillDimensionsFromPoints(bx, ref bp);
            bp.Pozs = LANTAVO.Main.EtiketTipi.Normal;
            bp.DemIsmi = LookupCachedString(26553065, typeof(KirisForm.HeaderFontKey), 3);
            bp.QtyRep = bv;
            // A single row shows the plain quantity. Several rows use a formatted label that
            // combines the row count with the per-row quantity.
            if (bv <= 1)
                bp.QtyLabel = BeamPrompts.GetQuantity<CLD>(bp, 884, 787).ToString();
            else
                bp.QtyLabel = LANTAVO.Main.DicHelpers.FormatText<object, string, object>(LookupCachedString(26553064, typeof(KirisForm.AksClosure), 8), (object)bv, (object)BeamPrompts.GetQuantity<CLD>(bp, 266, 365), 143, 219);
            AddBoundary(bx, bp, LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Donati], KirisHelper.ReadProjectFlags<LANTAVO.Main.CProject>(LANTAVO.Main.ProjectGlobals.CurrentProject, 1019, 'Φ'), axisSettings.showText);
            bp.govRows = bv;
            // br is the base coordinate lowered by the combined spacing of all rows.
            br = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 278, 354) - bs * bv;

            // With a positive scale, a bq left at 0 (no rows run) skips the balloon.
            if (!(bq < 0.1 * axisSettings.Scale))
            {
                ce = LANTAVO.Main.ProjectGlobals.CurrentProject.BalonScale;
                // The balloon y is br minus the elevation shift ca, plus half the project's
                // BalonScale and baseOffset.
                cf = new Point3d(bq, br - ca + ce / 2 + baseOffset, 0);
                CreateBalloon(axisSettings.LastId, cf);
            }

            AssignEtrLinks(bw, bp, false, false, true);
            // Each selected beam takes LastId as read after AddBoundary and CreateBalloon have
            // run.
            foreach (CL kiris in selectedKirises)
            {
                kiris.IdGov = axisSettings.LastId;
            }
            return true;
        }

        private void AddBarDimension(CL b, CL h, ref CLD s, double @as, ref Point2dCollection bo)
        {
            double bp, bq, br, bs;
            int bt;
            Point3d bu, bv;
            string dimText;
            string dimLayer;

            // bs is a project value times 0.1 times the scale, and it is multiplied by a bar
            // diameter to get a length. For example, 40 × 0.1 × 1 × 12 = 48.
            bs = ControlHelpers.GetAderCode<LANTAVO.Main.CProject>(LANTAVO.Main.ProjectGlobals.CurrentProject, 589, 'ɢ') * 0.1 * axisSettings.Scale;
            dimText = cmdKiris.DecodeString(null, 'ÿ', 660539869, 7);
            dimLayer = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Dim];

            TryAssignSystem(h, LANTAVO.Main.DemirTipi.Govde, ref s, LANTAVO.Main.Dir.Left);

            // With the flag set, the smaller of the two diameters is used; otherwise the larger
            // one is. For example, current 14 and h 12 give 12 with the flag and 14 without it.
            if (KirisHelper.ReadProjectFlags<LANTAVO.Main.CProject>(LANTAVO.Main.ProjectGlobals.CurrentProject, 50, 'l'))
            {
                bt = currentKiris.govDia;
                if (h.govDia < currentKiris.govDia) bt = h.govDia;
            }
            else
            {
                bt = currentKiris.govDia;
                if (h.govDia > currentKiris.govDia) bt = h.govDia;
            }

            // This default left end (base point plus cover) is kept when b is non-null or when the
            // extension does not fit.
            bp = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 723, 672) + axisSettings.Cover;

            bq = @as;
            if (b == null)
            {
                // br is the room on h's left side, S1BL + S2BL minus cover. The extension bs*bt
                // replaces the default only if it is smaller than this.
                br = h.S1BL + h.S2BL - axisSettings.Cover;

                if (bs * bt < br)
                {
                    bp = axisSettings.AxisPositions[h.AksL] + h.S2BL - bs * bt;
                    //addDim
                    bu = new Point3d(bp, bq, 0);
                    bv = new Point3d(bp + (bs * bt), bq, 0);
                    // The dimension spans exactly the extension length and is offset by 7.5 times
                    // the scale.
                    addDim(dimText, dimLayer, null, bu, bv, 7.5 * axisSettings.Scale, true, false);
                }
            }

            bo.Add(new Point2d(bp, bq));
            // The right end always extends bs*bt beyond h's right axis, less S1BR.
            bp = axisSettings.AxisPositions[h.AksR] + bs * bt - h.S1BR;
            bo.Add(new Point2d(bp, bq));
            LANTAVO.Main.Poz.roundBarLength(ref bo, axisSettings.Scale, false, LANTAVO.Main.Dir.Left);
        }

        /// <summary>
        /// Works like AddBarDimension but is based on b. It sets bp to true when h exists and its
        /// bottom level differs from b's.
        /// </summary>
        private void AddSectionDimension(CL b, CL h, ref CLD s, double @as, ref Point2dCollection bo, ref bool bp)
        {
            double bq, br, bs, bt;
            int bu;
            double bw, bx;

            bt = ControlHelpers.GetAderCode<LANTAVO.Main.CProject>(LANTAVO.Main.ProjectGlobals.CurrentProject, 108, 'C') * 0.1 * axisSettings.Scale;
            TryAssignSystem(b, LANTAVO.Main.DemirTipi.Govde, ref s, LANTAVO.Main.Dir.Left);

            if (KirisHelper.ReadProjectFlags<LANTAVO.Main.CProject>(LANTAVO.Main.ProjectGlobals.CurrentProject, 778, '͔'))
            {
                bu = currentKiris.govDia;
                if (b.govDia < currentKiris.govDia) bu = b.govDia;
            }
            else
            {
                bu = currentKiris.govDia;
                if (b.govDia > currentKiris.govDia) bu = b.govDia;
            }

            br = @as;
            // The left end drops to the base point plus cover only when totalLength is below a
            // project parameter, the first beam's left support is a console, and h exists.
            // Otherwise it is b's left axis plus S2BL, minus the extension.
            if (totalLength < fCopyMainAxis.ReadProjectParameter<LANTAVO.Main.CProject>(LANTAVO.Main.ProjectGlobals.CurrentProject, 625, 'ȋ')
                && axisSettings.FirstBeam.MesnL == LANTAVO.Main.OturmaTipi.Console
                && h != null)
            {
                bq = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 871, 788) + axisSettings.Cover;
            }
            else
            {
                bq = axisSettings.AxisPositions[b.AksL] - bt * bu + b.S2BL;
            }

            bo.Add(new Point2d(bq, br));

            // Each level is the scaled elevation minus half the section depth. When h is null its
            // level is 0, and bp stays false.
            bw = b.Elev * 100 * axisSettings.Scale - b.h / 2;
            if (h != null)
                bx = h.Elev * 100 * axisSettings.Scale - h.h / 2;
            else
                bx = 0;

            bp = h != null && bw != bx;
            // If h sits at the same level and its right support is a console, the bar continues
            // across h's full length from b's right axis, less cover.
            if (h != null && !bp && h.MesnR == LANTAVO.Main.OturmaTipi.Console)
            {
                bq = axisSettings.AxisPositions[b.AksR] + h.L - axisSettings.Cover;
            }
            else
            {
                bs = b.S1BR + b.S2BR - axisSettings.Cover;
                // The right extension is used only if it is shorter than b's right support widths
                // minus cover. Otherwise the end depends on whether b.AksR matches a cached
                // string: it ends at S2BR past that axis, or at b's left axis plus L, in both
                // cases less cover.
                if (bu * bt < bs)
                {
                    bq = axisSettings.AxisPositions[b.AksR] - b.S1BR + bu * bt;
                }
                else if (CompareReferences<string, string>(b.AksR, LookupCachedString(26552970, typeof(KirisForm.AksClosure), 1), 'ɮ', 576))
                {
                    bq = axisSettings.AxisPositions[b.AksR] + b.S2BR - axisSettings.Cover;
                }
                else
                {
                    bq = axisSettings.AxisPositions[b.AksL] + b.L - axisSettings.Cover;
                }
            }

            bo.Add(new Point2d(bq, br));
            // Rounding here uses Dir.Right, whereas AddBarDimension rounds with Dir.Left.
            LANTAVO.Main.Poz.roundBarLength(ref bo, axisSettings.Scale, false, LANTAVO.Main.Dir.Right);
        }
    }
}
