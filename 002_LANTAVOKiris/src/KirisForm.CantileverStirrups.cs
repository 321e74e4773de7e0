/*
 * Draws the stirrup layout of one cantilever beam span in an AutoCAD drawing and builds the rebar
 * records that go with it. DrawSection picks a side from the axis text, clears the stored entity
 * ids, then draws a few stirrup lines, dimensions and row blocks, and finishes with a hidden line
 * at the far end. DrawLabelBlocks then creates one, two or more CDemir records depending on width.
 * FillDemirData sizes the single-record case. Each record's id is read from axisSettings.LastId
 * and kept in the CKiris id arrays.
 */
using System.Windows.Forms;
using LANTAVO.Main;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        void DrawSection(CAks b, CKiris h)
        {
            // s decides whether the span runs left of the axis (true) or right of it (false).
            bool s = KirisMessages.ContainsText<string, string>(h.AksL, LookupCachedString(26552968, typeof(KirisForm.ColumnTexts), 3), 954, 924);
            int @as;
            Point3d bo, bp;
            double bq, br, bs, bt, bu, bv, bw, bx, by, bz;

            bu = h.EtrAra2;
            // bv moves every y value down by the elevation gap. For example, a gap of 0.5 at Scale
            // 1 gives 50.
            bv = (axisSettings.TopElevation - h.Elev) * 100 * axisSettings.Scale;
            bw = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 12, 120) - baseOffset3 / 2 - bv;
            bx = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 180, 192) - h.h + baseOffset3 / 2 - bv;
            by = h.h / (h.govNOR + 1);
            bz = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 404, 480) - by * h.govNOR - bv + 1 * axisSettings.Scale;

            bool ca;
            double cb, cc;
            int cd;
            double ce;
            int cg;
            double cf;
            // Clears all three id slots before drawing. DrawLabelBlocks is only called with slot 0
            // here, so slots 1 and 2 stay empty.
            for (@as = 0; @as < 3; @as++)
            {
                h.IdEtr1[@as] = ControlHelpers.GetEmptyObjectId('â', 254);
                h.IdEtr2[@as] = ControlHelpers.GetEmptyObjectId('˝', 705);
                h.IdEtr3[@as] = ControlHelpers.GetEmptyObjectId('Ƃ', 414);
                h.IdCirV[@as] = ControlHelpers.GetEmptyObjectId('̦', 826);
            }

            h.IdCirH = ControlHelpers.GetEmptyObjectId('Ȍ', 528);
            // ca is passed as the last flag of every stirrup spacing dimension. It is true when
            // there are fewer than two rows.
            ca = h.govNOR < 2;
            if (s)
            {
                // The left run starts 5 * Scale further out than the S1A offset, and
                // DrawDimensionLine covers that 5 * Scale gap.
                bq = axisSettings.AxisPositions[b.Name] - b.S1A - 5 * axisSettings.Scale;
                bs = h.L - b.S1A - h.EtrBos;
                DrawDimensionLine(bq, bq + 5 * axisSettings.Scale, -1);

                if (h.useCirH)
                {
                    // With useCirH on, two block columns are placed at bu and 2 * bu outside the
                    // start. There is one block per row, spaced by by from bz.
                    DrawLinearDimension(bq - 2 * bu, bz, bu, false);

                    for (@as = 0; @as < h.govNOR; @as++)
                    {
                        TryInsertBlock(bq - 2 * bu, bz + by * @as);
                        TryInsertBlock(bq - bu, bz + by * @as);
                    }
                }

                cb = bs / axisSettings.Scale;
                cc = h.EtrAra1 / axisSettings.Scale;
                // Scale cancels in this division, so cd is the whole number of EtrAra1 steps in
                // bs.
                cd = (int)(cb / cc);
                for (@as = 0, bt = 0; bt < bs; bt += h.EtrAra1, @as++)
                {
                    // Only the first two and the last two stirrups are drawn. With bs = 100 and
                    // EtrAra1 = 10, cd = 10, so @as runs 0 to 9 and lines are drawn at 0, 1, 8 and
                    // 9.
                    if (@as <= 1 || @as >= cd - 2)
                    {
                        bo = new Point3d(bq - bt, bw, 0);
                        bp = new Point3d(bq - bt, bx, 0);
                        DrawLine(bo, bp, ProjectGlobals.LAYS[LayName.DonatiInce]);
                    }
                }

                // After the loop, bt is the first multiple of EtrAra1 that reaches bs, so br is
                // the x of the last stirrup drawn. With bs = 100 that is bq - 90.
                br = bq - bt + h.EtrAra1;
                // Dimensions one spacing at each end of the run: the first at the far end and the
                // second at the start.
                DrawLinearDimension(bq - bt + h.EtrAra1, bx, h.EtrAra1, ca);
                DrawLinearDimension(bq - h.EtrAra1, bx, h.EtrAra1, ca);

                DrawLabelBlocks(br, bq, h.EtrAra1, h, 0, 0);

                if (h.useCirV)
                    DrawBottomRow(br, bq, h.EtrAra1, h, 0, 0);

                if (h.useCirH)
                    DrawSectionLabel(br, bq, bu * 2, h);

                // bq is moved to the span end, less EtrBos, where the closing hidden line is
                // drawn.
                bq = axisSettings.AxisPositions[b.Name] - h.L + h.EtrBos;
            }
            else
            {
                // Mirror of the left case. Here x grows away from the axis and the S2A offset is
                // used.
                bq = axisSettings.AxisPositions[b.Name] + b.S2A + 5 * axisSettings.Scale;
                bs = h.L - b.S2A - h.EtrBos;
                ce = bs / axisSettings.Scale;
                cf = h.EtrAra1 / axisSettings.Scale;
                cg = (int)(ce / cf);
                DrawDimensionLine(bq - 5 * axisSettings.Scale, bq, -1);

                if (h.useCirH)
                {
                    DrawLinearDimension(bq + bu, bz, bu, false);
                    for (@as = 0; @as < h.govNOR; @as++)
                    {
                        TryInsertBlock(bq + bu, bz + by * @as);
                        TryInsertBlock(bq + 2 * bu, bz + by * @as);
                    }
                }

                for (@as = 0, bt = 0; bt < bs; bt += h.EtrAra1, @as++)
                {
                    // The tail test here is @as >= cg - 1. With bs = 100 and EtrAra1 = 10, cg =
                    // 10, so lines are drawn at @as 0, 1 and 9.
                    if (@as <= 1 || @as >= cg - 1)
                    {
                        bo = new Point3d(bq + bt, bw, 0);
                        bp = new Point3d(bq + bt, bx, 0);
                        DrawLine(bo, bp, ProjectGlobals.LAYS[LayName.DonatiInce]);
                    }
                }

                // br is the x of the last stirrup. With bs = 100 it is bq + 90.
                br = bq + bt - h.EtrAra1;
                DrawLinearDimension(bq, bx, h.EtrAra1, ca);
                DrawLinearDimension(bq + bt - 2 * h.EtrAra1, bx, h.EtrAra1, ca);

                DrawLabelBlocks(bq, br, h.EtrAra1, h, 0, 0);

                if (h.useCirV)
                    DrawBottomRow(bq, br, h.EtrAra1, h, 0, 0);

                if (h.useCirH)
                    DrawSectionLabel(bq, br, bu * 2, h);

                bq = axisSettings.AxisPositions[b.Name] + h.L - h.EtrBos;
            }

            // The hidden end line reaches baseOffset3 / 2 further at both ends than the stirrup
            // lines do.
            bw += baseOffset3 / 2;
            bx -= baseOffset3 / 2;

            bo = new Point3d(bq, bw, 0);
            bp = new Point3d(bq, bx, 0);
            DrawLine(bo, bp, ProjectGlobals.LAYS[LayName.KirisSecHid]);
        }

        void DrawDimensionLine(double b, double h, double s = -1)
        {
            Point3d @as, bo;
            double bq;

            // Every call puts its dimension at the same y, 50 * Scale below the base coordinate
            // minus baseOffset2.
            bq = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 1005, 921) - baseOffset2 - 50 * axisSettings.Scale;
            @as = new Point3d(b, bq, 0);
            bo = new Point3d(h, bq, 0);

            // A positive s is passed as the dimension text. The default of -1 passes null instead,
            // and every call in this file uses the default.
            if (s > 0)
            {
                string bp = s.ToString();
                addDim(LookupCachedString(26552943, typeof(KirisForm.ColumnTexts), 2), ProjectGlobals.LAYS[LayName.Dim], bp, @as, bo,
                    15 * axisSettings.Scale, false, false);
            }
            else
                addDim(LookupCachedString(26552943, typeof(KirisForm.ColumnTexts), 2), ProjectGlobals.LAYS[LayName.Dim], null, @as, bo,
                    15 * axisSettings.Scale, false, false);
        }

        void DrawLinearDimension(double b, double h, double s, bool @as = true)
        {
            Point3d bo, bp;

            bo = new Point3d(b, h, 0);
            bp = new Point3d(b + s, h, 0);

            // The dimension runs horizontally from (b, h) to (b + s, h), and @as is passed through
            // as a flag to addDim.
            addDim(cmdKiris.DecodeString(null, '\u008E', 660539869, 7), ProjectGlobals.LAYS[LayName.Dim], null, bo, bp, 15 * axisSettings.Scale, @as, false);
        }

        bool TryInsertBlock(double b, double h)
        {
            Database s = cmdKiris.GetDatabase(662, 'ʞ') as Database;
            // The block scale is 2 * Scale. At Scale 1 the block is inserted at 2, 2, 1.
            double @as = 10 * axisSettings.Scale / 5;
            Point3d bo = new Point3d(b, h, 0);

            Braviro.Acad.Block br = new Braviro.Acad.Block(s, ProjectGlobals.SUPTPATH,
                LookupCachedString(26551001, typeof(ControlHelpers), 3), LookupCachedString(26550990, typeof(PointListHelper), 1));
            KirisHelper.SetBlockScale<Braviro.Acad.Block>(br, new Scale3d(@as, @as, 1), 307, 279);
            cmdKiris.SetInsertPoint<Braviro.Acad.Block>(br, bo, 305, 'Ļ');

            // If prepareExt fails, nothing is inserted and false is returned. DrawSection ignores
            // this result.
            if (!br.prepareExt())
                return false;

            br.insert();
            return true;
        }

        void DrawLabelBlocks(double b, double h, double s, CKiris @as, int bo, int bp = 0)
        {
            Point3d bq, br;
            double bs;
            Point2dCollection bt;
            CDemir bu, bv, bw;
            double bx;
            // The stirrup label line sits 65 * Scale below the base coordinate minus baseOffset2.
            // It is built as a two-point polyline from b to h.
            bs = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 848, 804) - baseOffset2 - 65 * axisSettings.Scale;
            bt = new Point2dCollection();
            bq = new Point3d(b, bs, 0);
            br = new Point3d(h, bs, 0);
            PointListHelper.AddPoint<Point2dCollection>(bt, new Point2d(BeamPrompts.GetPointCoordinate(ref bq, 186, 201), BeamPrompts.GetPointCoordinate(ref bq, 98, 22)), 33, 103);
            PointListHelper.AddPoint<Point2dCollection>(bt, new Point2d(BeamPrompts.GetPointCoordinate(ref br, 934, 981), BeamPrompts.GetPointCoordinate(ref br, 48, 68)), 170, 236);

            // bx is the length of the run from b to h. It sets how many stirrups each record
            // counts.
            bx = Section.DistanceBetween(ref bq, br, 815, 770);
            // The width decides the record count: one record below DblEtrWd, two below TrpEtrWd,
            // and otherwise a third, bw, that PopulateRodSet may set through its ref.
            if (@as.b < @as.DblEtrWd)
            {
                bu = new CDemir();
                bw = null;
                bv = null;
                FillDemirData(@as, bx, s, ref bu);
            }
            else if (@as.b < @as.TrpEtrWd)
            {
                bu = new CDemir();
                bv = new CDemir();
                bw = null;
                PopulateDemirs(@as, bx, s, ref bu, ref bv);
            }
            else
            {
                bu = new CDemir();
                bv = new CDemir();
                bw = null;
                PopulateRodSet(@as, bx, s, ref bu, ref bv, ref bw);
            }

            bu.Pozs = EtiketTipi.EtrGorunus;
            bu.PozLblLev = 1;
            bu.Sistem = axisSettings.KirGroup.Sistem;
            bu.QtyDec = bp;
            HasValidLength(ref bu, 'ʘ', 759);
            // The id is read from axisSettings.LastId right after AddBoundary, so these two steps
            // must stay in this order. Only this first boundary passes true as its last flag.
            AddBoundary(bt, bu, ProjectGlobals.LAYS[LayName.AralikOk], false, true);
            @as.IdEtr1[bo] = bu.Id = axisSettings.LastId;

            AssignEtrLinks(@as.Name, bu, false, false, true);
            // The second and third records get label levels 2 and 3 and are stored in IdEtr2 and
            // IdEtr3 at the same slot bo.
            if (bv != null)
            {
                bv.Pozs = EtiketTipi.EtrGorunus;
                bv.PozLblLev = 2;
                bv.Sistem = axisSettings.KirGroup.Sistem;
                bv.QtyDec = bp;
                HasValidLength(ref bv, '̐', 895);
                AddBoundary(bt, bv, ProjectGlobals.LAYS[LayName.AralikOk], false, false);
                @as.IdEtr2[bo] = bv.Id = axisSettings.LastId;

                AssignEtrLinks(@as.Name, bv, true, false, true);
            }

            if (bw != null)
            {
                bw.Pozs = EtiketTipi.EtrGorunus;
                bw.PozLblLev = 3;
                bw.Sistem = axisSettings.KirGroup.Sistem;
                bw.QtyDec = bp;
                HasValidLength(ref bw, 'ľ', 337);
                AddBoundary(bt, bw, ProjectGlobals.LAYS[LayName.AralikOk], false, false);
                @as.IdEtr3[bo] = bw.Id = axisSettings.LastId;

                AssignEtrLinks(@as.Name, bw, false, true, true);
            }
        }

        void FillDemirData(CKiris b, double h, double s, ref CDemir @as)
        {
            // The hook length is the project's EtrKanca when the diameter matches the project
            // default. Otherwise it is EtrDia1 * Scale.
            double bo = b.EtrDia1 == ProjectGlobals.CurrentProject.EtrDia1 ? ProjectGlobals.CurrentProject.EtrKanca : b.EtrDia1 * axisSettings.Scale;
            double bp;

            @as.SizeA.Multiplier = 2;
            // Side A is b.h less cover on both sides and is counted twice. Min equals Max, so the
            // size is fixed. For example, 60 - 2 * 2.5 = 55.
            @as.SizeA.Min = bp = b.h - 2 * axisSettings.Cover;
            @as.SizeA.Max = bp;
            @as.LabelA = PointListHelper.FormatSize(@as.SizeA, 'Ϝ', 989);
            @as.SizeB.Multiplier = 2;
            @as.SizeB.Min = bp = b.b - 2 * axisSettings.Cover;
            @as.SizeB.Max = bp;
            @as.LabelB = PointListHelper.FormatSize(@as.SizeB, '̸', 825);

            @as.SizeC.Multiplier = 1;
            // Sides C and D are the two hook legs, each counted once, with the length worked out
            // above.
            @as.SizeC.Min = bp = bo;
            @as.SizeC.Max = bp;
            @as.LabelC = PointListHelper.FormatSize(@as.SizeC, 'ɶ', 631);
            @as.SizeD.Multiplier = 1;
            @as.SizeD.Min = bp = bo;
            @as.SizeD.Max = bp;
            @as.LabelD = PointListHelper.FormatSize(@as.SizeD, 'Ƿ', 502);

            @as.Dia = b.EtrDia1;
            @as.DTip = DemirTipi.Etriye;
            @as.Formula = FormulaType.Normal;
            @as.GapEx.Multiplier = 1;
            // The gap stored on the record is the stirrup spacing s.
            @as.GapEx.Min = bp = s;
            @as.GapEx.Max = bp;
            @as.IsGap = true;

            @as.IncludeBOM = true;
            @as.Mult = 1;

            @as.GrpAdet = b.BenzerAdet;
            @as.Note = LookupCachedString(26551016, typeof(Section), 1);
            @as.PozType = cmdKiris.DecodeString(null, '\'', 660537973, 0);
            // The count is the whole number of spacings plus one. A run of 100 with spacing 15
            // gives (int)6.67 + 1 = 7.
            BeamPrompts.SetQuantity<CDemir>(@as, (int)(h / s) + 1, 153, 229);
            @as.QtyLabel = @as.Qty.ToString();
            @as.ShowTotal = false;
        }
    }
}
