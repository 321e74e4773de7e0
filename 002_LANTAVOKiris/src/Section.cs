/*
 * Lays out and draws the cross-section of one beam (CKiris). Layout stores the insertion point and
 * beam, fills context.Members with five bar records, and reads the stirrup data into StartMember
 * and EndMember. It then runs the drawing routines in a fixed order. DrawCircuitLines sorts the
 * beam into one of three width bands and sets hasLeader, IsLocked and IsMirrored, which
 * DrawDimensionText later reads to place each stirrup's balloon. Every draw method reads kiris and
 * context, so Layout must run before any of them.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    /// <summary>
    /// Kırış kesitini çizer
    /// </summary>
    public partial class Section
    {
        /// <summary>
        /// Set only by Layout; every draw method dereferences it.
        /// </summary>
        private CKiris kiris;
        internal double lineScale;
        internal bool isBoxed;
        internal bool isMirrored;
        internal bool isAligned;
        private bool hasLeader;
        /// <summary>
        /// Shared drawing state: insertion point, bar list, the two stirrup records and the band
        /// flags read by DrawDimensionText.
        /// </summary>
        private KirisMessages.BeamDefinition context;

        public Section()
        {
            context = new KirisMessages.BeamDefinition();
            context.Members = new List<CDemir>();
            // context.Angle is used below as a length, subtracted once from each side of the beam
            // width and height; it is not used as an angle.
            double dblCizgiAraligi = fCopyMainAxis.ReadProjectParameter(ProjectGlobals.CurrentProject, 44, 'U');
            context.Angle = dblCizgiAraligi;

            double dblUF = ProjectGlobals.CurrentProject.UF;
            context.Length = dblUF;
            // All spacings are multiples of Offset = 0.01 / UF. With UF = 0.01, Offset = 1 and
            // lineScale = 10; with UF = 1, they are 0.01 and 0.1.
            double dblOFF = 0.01 / context.Length;
            context.Offset = dblOFF;
            lineScale = 0.1 / ProjectGlobals.CurrentProject.UF;
        }

        /// <summary>
        /// Returns true at once when ProjectGlobals.stylesReady is set; otherwise it writes a
        /// message to the editor and returns false.
        /// </summary>
        private bool CheckStyles()
        {
            if (ProjectGlobals.stylesReady)
                return true;

            MarkerNames.WriteEditorMessage(ControlHelpers.GetEditor(100, 53), cmdKiris.DecodeString(null, 'Y', 660539921, 6), 107, '3');
            return false;
        }

        /// <summary>
        /// Üst satıra ait demirleri çizimde konumlandırır.
        /// </summary>
        /// <param name="kiris"></param>
        private void FillDemirs(CKiris kiris)
        {
            CDemir barHedef;
            // Clearing first keeps repeated Layout calls from piling up entries.
            context.Members.Clear();

            barHedef = new CDemir();
            // The result of TryFillBar is ignored, so a new CDemir is added each time. The list
            // therefore always holds five entries in this order: Montaj, Aciklik, UstIlave,
            // AltIlave, Govde.
            Utils.TryFillBar(kiris, DemirTipi.Montaj, ref barHedef, Dir.None);
            context.Members.Add(barHedef);

            barHedef = new CDemir();
            Utils.TryFillBar(kiris, DemirTipi.Aciklik, ref barHedef, Dir.None);
            context.Members.Add(barHedef);

            barHedef = new CDemir();
            Utils.TryFillBar(kiris, DemirTipi.UstIlave, ref barHedef, Dir.None);
            context.Members.Add(barHedef);

            barHedef = new CDemir();
            Utils.TryFillBar(kiris, DemirTipi.AltIlave, ref barHedef, Dir.None);
            context.Members.Add(barHedef);

            barHedef = new CDemir();
            Utils.TryFillBar(kiris, DemirTipi.Govde, ref barHedef, Dir.None);
            context.Members.Add(barHedef);
        }

        internal void Layout(Point3d pointOwner, CKiris owner)
        {
            context.Location = pointOwner;

            kiris = owner;

            FillDemirs(owner);

            // Fresh records on every call, so a previous beam's stirrup sizes never carry over
            // when EndMember is not read below.
            context.StartMember = new CDemir();
            context.EndMember = new CDemir();

            // EndMember is read for beams wide enough for a double stirrup, where a second stirrup
            // is drawn: with any DblEtrType but 1, or from the triple-stirrup width on. Otherwise it
            // stays a new CDemir.
            if (owner.b >= owner.DblEtrWd && (ProjectGlobals.CurrentProject.DblEtrType != 1 || owner.b >= owner.TrpEtrWd))
                KirisHelper.ReadDemirFromEntity(kiris.IdEtr2[0], ref context.EndMember, 683, 'ʍ');
            // StartMember is always read and needs at least one entry in IdEtr1.
            KirisHelper.ReadDemirFromEntity(kiris.IdEtr1[0], ref context.StartMember, 400, 'ƶ');

            // The calls run in this order; DrawCircuitLines sets the band flags that the label
            // routines it calls depend on.
            DrawLabels();
            DrawDimensions2();
            DrawSectionOutline();
            DrawCircuitLines();
            DrawTerminalBlock();

            if (kiris.govNOR > 0)
                DrawGovernorBlock();
            DrawBlockLayout();
        }

        private void DrawCircuitLines()
        {
            if (kiris.useCirV)
                DrawAxisDimensions();
            if (kiris.useCirH)
                DrawCircleDimensions();

            // Three width bands. Example with DblEtrWd = 40 and TrpEtrWd = 60: b = 30 draws one
            // frame with a leader; b = 50 is mirrored and uses the side or bottom label; b = 70 is
            // locked and uses DrawDimensions. A b of exactly 60 falls in the middle band here.
            if (kiris.b < kiris.DblEtrWd)
            {
                DrawFrame();
                hasLeader = true;
                context.IsLocked = false;
                context.IsMirrored = false;
                return;
            }

            if (kiris.b <= kiris.TrpEtrWd)
            {
                context.IsLocked = false;
                hasLeader = false;
                context.IsMirrored = true;
                // With DblEtrType 1, the side label uses only StartMember, which matches Layout
                // skipping EndMember in that case below TrpEtrWd.
                if (ProjectGlobals.CurrentProject.DblEtrType == 1)
                    DrawSideLabel();
                else
                    DrawBottomLabel();
            }
            else
            {
                context.IsMirrored = false;
                hasLeader = false;
                context.IsLocked = true;
                DrawDimensions();
            }
        }

        private void DrawDimensions()
        {
            DrawFrame();
            DrawTopLabel();
        }

        private void DrawTopLabel()
        {
            // Inner width and height inside the Angle margin. Example: b = 30 and Angle = 2.5 give
            // 25.
            double dblGenislik = kiris.b - 2 * context.Angle;
            double dblYukseklik = kiris.h - 2 * context.Angle;
            double dblYariCap = kiris.EtrDia1 * fCopyMainAxis.ApplyMathFunction(2, 'K', 38) * context.Offset / 2;
            // Places the first stirrup a fifth of the inner width across, widened by EndMember's
            // largest SizeB.
            double dblOrta = dblGenislik / 5 + context.EndMember.SizeB.Max;

            double dblX = BeamPrompts.GetPointCoordinate(ref context.Location, 125, 14) + 10 * context.Offset + dblOrta + context.Angle - dblYariCap;
            double dblY = BeamPrompts.GetPointCoordinate(ref context.Location, 888, 780) - kiris.h - 70 * context.Offset - dblYukseklik / 3;
            DrawDimensionText(new Point2d(dblX, dblY), context.EndMember.SizeB.Max, dblYukseklik, 1, true);

            // The second stirrup (index 2) moves right by another fifth of the inner width and
            // down by a further third of the inner height.
            dblX += dblGenislik / 5;
            dblY -= dblYukseklik / 3;
            DrawDimensionText(new Point2d(dblX, dblY), context.EndMember.SizeB.Max, dblYukseklik, 2, true);
        }

        private void DrawBottomLabel()
        {
            DrawFrame();
            double dblGenislik = kiris.b - 2 * context.Angle;
            double dblYukseklik = kiris.h - 2 * context.Angle;
            double dblYariCap = kiris.EtrDia1 * fCopyMainAxis.ApplyMathFunction(2, 'ƍ', 480) * context.Offset / 2;
            // Centres the inner stirrup: half of the inner width plus EndMember's largest SizeB.
            double dblOrta = (dblGenislik + context.EndMember.SizeB.Max) / 2;

            double dblX = BeamPrompts.GetPointCoordinate(ref context.Location, 931, 976) + 10 * context.Offset + dblOrta + context.Angle - dblYariCap;
            double dblY = BeamPrompts.GetPointCoordinate(ref context.Location, 29, 105) - kiris.h - 60 * context.Offset - dblYukseklik / 3 - dblYariCap;
            DrawDimensionText(new Point2d(dblX, dblY), context.EndMember.SizeB.Max, dblYukseklik, 1, true);
        }

        private void DrawSideLabel()
        {
            double dblGenislik = kiris.b - 2 * context.Angle;
            double dblYukseklik = kiris.h - 2 * context.Angle;
            double dblYariCap = kiris.EtrDia1 * fCopyMainAxis.ApplyMathFunction(2, '4', 89) * context.Offset / 2;
            double dblOrta = (dblGenislik + context.StartMember.SizeB.Max) / 2;

            double dblX = BeamPrompts.GetPointCoordinate(ref context.Location, 887, 772) + 10 * context.Offset + dblOrta + context.Angle - dblYariCap;
            double dblY = BeamPrompts.GetPointCoordinate(ref context.Location, 29, 105) - kiris.h - 70 * context.Offset;
            // Two stirrups drawn with StartMember's size: the first with its balloon (index 0),
            // the second at the right edge with none.
            DrawDimensionText(new Point2d(dblX, dblY), context.StartMember.SizeB.Max, dblYukseklik, 0, true);

            dblX = BeamPrompts.GetPointCoordinate(ref context.Location, 613, 534) + 10 * context.Offset + kiris.b - context.Angle - dblYariCap;
            dblY = dblY - dblYukseklik / 2 + 10 * context.Offset;
            DrawDimensionText(new Point2d(dblX, dblY), context.StartMember.SizeB.Max, dblYukseklik, 0, false);
        }

        private void DrawDimensionText(Point2d basePoint, double barLength, double height, int index, bool drawBalloon = true)
        {
            Point2dCollection points = new Point2dCollection();

            double dblKanca;
            // The project's standard hook length is used when the beam's stirrup diameter equals
            // the project's; otherwise the hook is the diameter times Offset.
            if (kiris.EtrDia1 == ProjectGlobals.CurrentProject.EtrDia1)
                dblKanca = ProjectGlobals.CurrentProject.EtrKanca;
            else
                dblKanca = kiris.EtrDia1 * context.Offset;
            double unitFactor = ProjectGlobals.CurrentProject.DbUnitFactor;

            double dblAci;
            // Below a ratio of 0.707 the angle comes from RoundLengthValue of hook over bar
            // length; at or above it, the angle is fixed at PI/4. dblTersAci points the opposite
            // way.
            if (dblKanca / barLength < 0.707)
                dblAci = KirisHelper.RoundLengthValue(dblKanca / barLength, 780, 834);
            else
                dblAci = Math.PI / 4;
            double dblTersAci = Math.PI + dblAci;
            double dblYukselme = fCopyMainAxis.ApplyMathFunction(dblAci, '\n', 100) * barLength - dblKanca;

            // The polyline is built point by point: up by dblYukselme, up by the hook, back along
            // barLength, down by height, right by barLength, up by height minus 3 Offset, then the
            // hook toward 5π/4. Each label shows its length times DbUnitFactor.
            Point2d point = KirisForm.ComputePolarPoint(basePoint, dblYukselme, Math.PI / 2, 'ɲ', 577);
            PointListHelper.AddPoint(points, point, 145, 215);
            AddText(point, AttachmentPoint.BottomRight, dblKanca * unitFactor);

            point = KirisForm.ComputePolarPoint(point, dblKanca, Math.PI / 2, '\u008F', 188);
            PointListHelper.AddPoint(points, point, 905, 975);

            point = KirisForm.ComputePolarPoint(point, barLength, dblTersAci, 'Ύ', 957);
            PointListHelper.AddPoint(points, point, 569, 639);
            AddLeaderText(fBar.GetPoint(points, 1, 812, 823), point, Dir.Up, barLength * unitFactor);

            point = KirisForm.ComputePolarPoint(point, height, 3 * Math.PI / 2, 'ȓ', 544);
            PointListHelper.AddPoint(points, point, 700, 762);
            AddLeaderText(fBar.GetPoint(points, 2, 193, 218), point, Dir.None, height * unitFactor);

            point = KirisForm.ComputePolarPoint(point, barLength, 0, '\u036E', 861);
            PointListHelper.AddPoint(points, point, 700, 762);
            AddLeaderText(fBar.GetPoint(points, 3, 414, 389), point, Dir.Down, barLength * unitFactor);

            point = KirisForm.ComputePolarPoint(point, height - 3 * context.Offset, Math.PI / 2, 'Ə', 444);
            PointListHelper.AddPoint(points, point, 54, 112);
            AddLeaderText(fBar.GetPoint(points, 4, 431, 436), point, Dir.Left, height * unitFactor);

            point = KirisForm.ComputePolarPoint(point, dblKanca, 5 * Math.PI / 4, ',', 31);
            PointListHelper.AddPoint(points, point, 273, 343);
            AddText(point, AttachmentPoint.TopLeft, dblKanca * unitFactor);

            double dblKalinlik;
            // Bars shorter than 25 Offset get zero width; otherwise the width is a fifth of the
            // stirrup diameter in drawing units.
            if (barLength < 25 * context.Offset)
                dblKalinlik = 0;
            else
                dblKalinlik = kiris.EtrDia1 * context.Offset / 5;
            CreatePolyline(points, ProjectGlobals.LAYS[LayName.Donati], false, dblKalinlik);

            // Without a balloon, only the polyline and its labels are drawn.
            if (!drawBalloon)
                return;

            // dblAdim is a third of the inner height. Example: h = 60 and Angle = 2.5 give 55 / 3
            // ≈ 18.33. Mirrored balloons step down by index times half of it; locked ones drop two
            // steps.
            double dblAdim = (kiris.h - 2 * context.Angle) / 3;
            double dblMesafeY = 30 * context.Offset;
            if (context.IsMirrored)
                dblMesafeY += index * dblAdim / 2;
            else if (context.IsLocked)
                dblMesafeY += dblAdim * 2;

            Point2d corner;
            double dblMesafeX;
            // In the leader and mirrored layouts the balloon sits midway between points 3 and 4,
            // less 10 Offset. Otherwise it starts 20 Offset past point 3 and moves per index;
            // index 1 also rises one dblAdim.
            if (hasLeader || context.IsMirrored)
            {
                corner = fBar.GetPoint(points, 3, 12, 23);
                double dblX3 = KirisMessages.GetPointCoordinate(ref corner, 'Ķ', 'Ĉ');
                corner = fBar.GetPoint(points, 4, 901, 926);
                dblMesafeX = (dblX3 + KirisMessages.GetPointCoordinate(ref corner, '\u036F', '\u0351')) / 2;
                dblMesafeX -= 10 * context.Offset;
            }
            else
            {
                corner = fBar.GetPoint(points, 3, 588, 599);
                dblMesafeX = KirisMessages.GetPointCoordinate(ref corner, '\u0017', ')') + 20 * context.Offset;
                switch (index)
                {
                    case 0:
                        dblMesafeX -= 10 * context.Offset;
                        break;
                    case 1:
                        dblMesafeX += context.EndMember.SizeB.Max;
                        dblMesafeY -= dblAdim;
                        break;
                    case 2:
                        dblMesafeX += context.EndMember.SizeB.Max / 2;
                        break;
                }
            }

            // Picks the stirrup entities for the balloon by index; any other index passes null.
            ObjectId[] ids = null;
            switch (index)
            {
                case 0:
                    ids = kiris.IdEtr1;
                    break;
                case 1:
                    ids = kiris.IdEtr2;
                    break;
                case 2:
                    ids = kiris.IdEtr3;
                    break;
            }

            // The balloon's vertical position is measured down from points[3].Y by the distance
            // worked out above.
            Point3d center = new Point3d(dblMesafeX, points[3].Y - dblMesafeY, 0);
            DrawCircleAt(center, ids);
        }
    }
}
