/*
 * Draws a section's dimension annotations: frame dimension text, a circle-dimension leader and an
 * axis-dimension leader, each with texts and a linked balloon. DrawCircleDimensions and
 * DrawAxisDimensions follow the same path: they build a four-point Point2dCollection from kiris
 * sizes and context placement, put length texts scaled by DbUnitFactor at the points, draw the
 * path as one polyline on the Donati layer, then call DrawCircleAt just below the leader segment.
 * All geometry reads the shared kiris and context fields, so those must be filled before any of
 * these methods runs.
 */
using System;
using System.Collections.Generic;
using LANTAVO.Main;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;

namespace LANTAVO.Kiris
{
    public partial class Section
    {
        /// <summary>
        /// Places one balloon at pos and ties it to every non-null clip id; returns false without
        /// drawing when the array is null or its first id is null. The first entry must exist and
        /// supplies the balloon data.
        /// </summary>
        bool DrawCircleAt(Point3d pos, ObjectId[] IdStsClips)
        {
            Braviro.Rebar.Balon balon;

            if (IdStsClips == null)
            {
                return false;
            }

            if (IdStsClips[0] == ObjectId.Null)
            {
                return false;
            }

            balon = new Braviro.Rebar.Balon();
            Utils.ApplyProjectSettings(ref balon, true);
            Utils.ReadBalloonData(IdStsClips[0], ref balon);

            // The project flag picks which label and option pair are applied before the shared
            // settings below.
            if (ProjectGlobals.CurrentProject.useKirEtrL)
            {
                fBar.SetLabelType(balon, 0u, 431, 432);
                ControlHelpers.ApplyBalonOptions(balon, true, 917, 1021);
            }
            else
            {
                fBar.SetLabelType(balon, 1u, 893, 866);
                ControlHelpers.ApplyBalonOptions(balon, false, 370, 282);
            }

            KirisForm.ApplyBalonOptions(balon, false, 458, 463);
            cmdKiris.SetCircleCenter<Circle>(balon, pos, '"', 'V');
            KirisForm.ApplyBalonOptions(balon, false, 532, 530);
            ControlHelpers.ApplyBalonOptions(balon, false, 110, 7);

            // Each remaining clip is linked to the new balloon only after it is added to the
            // current space, since ApplyChildGap needs its ObjectId.
            var Id = Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(balon, cmdKiris.GetDatabase(732, '˔'));

            for (int i = 0; i < IdStsClips.Length; i++)
            {
                if (IdStsClips[i] != ObjectId.Null)
                {
                    Utils.ApplyChildGap(IdStsClips[i], Id);
                }
            }

            Utils.IsObjectLocked(Id);

            return true;
        }

        void DrawFrame()
        {
            // Inner sizes subtract context.Angle on both sides, e.g. h=500 and Angle=40 give
            // hh=420.
            var hh = kiris.h - context.Angle * 2;
            var bb = kiris.b - context.Angle * 2;
            // dd is the diagonal projection of the bar diameter (times √2/2 ≈ 0.707), used to pull
            // the text in from the right edge.
            var dd = kiris.EtrDia1 * context.Offset * (Math.Sqrt(2) / 2);
            var x = context.Location.X + 10 * context.Offset + bb + context.Angle - dd;
            var y = context.Location.Y - kiris.h - 70 * context.Offset;

            DrawDimensionText(new Point2d(x, y), bb, hh, 0, true);
        }

        void DrawCircleDimensions() 
        {
            var bb = kiris.b - context.Angle * 2;
            var hh = kiris.cirDia * context.Offset;
            var ee = hh / 5;
            var dd = kiris.cirDia * context.Offset * (Math.Sqrt(2) / 2);
            var x = context.Location.X + kiris.b + 60 * context.Offset - bb / 2;
            // The leader sits one section height lower than DrawAxisDimensions' start and is
            // raised by 2*dd and 2*Angle.
            var y = context.Location.Y - 2 * kiris.h - 70 * context.Offset + 2 * dd + 2 * context.Angle
                    - 55 * context.Offset ; 

            var kSC = ProjectGlobals.CurrentProject.DbUnitFactor;
            var vPoints = new Point2dCollection();
            // The path starts hh+ee below the leader line, so the first segment rises to the
            // horizontal leader.
            var vPoint = new Point2d(x, y - hh - ee);

            vPoints.Add(vPoint);
            AddText(vPoint + new Vector2d(context.Offset, 0), AttachmentPoint.MiddleLeft, hh * kSC);

            vPoint = new Point2d(x, y);

            vPoints.Add(vPoint);
            // The horizontal leader spans the inner width plus 4 Offsets.
            x += bb + 4 * context.Offset;

            vPoint = new Point2d(x, y);
            vPoints.Add(vPoint);
            // Dir.Down plus the perpendicular offset in AddLeaderText puts this length text under
            // the horizontal segment.
            AddLeaderText(vPoints[1], vPoints[2], Dir.Down, bb * kSC);

            // The last point steps back 1.5*dd both left and down from the leader's right end,
            // giving a diagonal tail.
            vPoint = new Point2d(x - dd * 1.5, y - dd * 1.5);
            vPoints.Add(vPoint);
            AddText(vPoint, AttachmentPoint.MiddleRight, hh * kSC);

            var LayHch = ProjectGlobals.LAYS[LayName.Donati];

            CreatePolyline(vPoints, LayHch, false, ee);

            // The balloon goes 15 Offsets left of the leader's midpoint and 20 Offsets plus dd
            // below it.
            var Idx = (vPoints[1].X + vPoints[2].X) / 2 - 15 * context.Offset;
            var Idy = vPoints[2].Y - 20 * context.Offset - dd;
            var Id = new Point3d(Idx, Idy, 0);

            var idlist = new List<ObjectId>();
            idlist.Add(kiris.IdCirH);

            DrawCircleAt(Id, idlist.ToArray());
        }

        void DrawAxisDimensions()
        {
            // Here bb is derived from the height h, because this leader measures the vertical
            // side.
            var bb = kiris.h - context.Angle * 2;
            var hh = kiris.cirDia * context.Offset;
            var ee = hh / 5;
            var dd = kiris.cirDia * context.Offset * (Math.Sqrt(2) / 2);
            var x = context.Location.X + kiris.b + 60 * context.Offset  - hh;
            var y = context.Location.Y - kiris.h - 70 * context.Offset  + dd;

            var kSC = ProjectGlobals.CurrentProject.DbUnitFactor;
            var vPoints = new Point2dCollection();
            var vPoint = new Point2d(x, y);

            vPoints.Add(vPoint);
            AddText(vPoint + new Vector2d(context.Offset, 0),
                AttachmentPoint.MiddleRight, hh * kSC);

            // Segment lengths and angles are passed in order: hh+ee at 0, bb+4*Offset at 1.5π,
            // then hh*1.5 at 0.75π.
            vPoint = KirisForm.ComputePolarPoint(vPoint, hh + ee, 0, 'ǚ', 489);
            vPoints.Add(vPoint);

            vPoint = KirisForm.ComputePolarPoint(vPoint, bb + 4 * context.Offset, Math.PI * 1.5, 'Ü', 239);
            vPoints.Add(vPoint);
            // For this downward segment the vector angle is 1.5π; minus π/2 gives π, so
            // AddLeaderText offsets the text left, matching Dir.Left.
            AddLeaderText(vPoints[1], vPoint, Dir.Left, bb * kSC);

            vPoint = KirisForm.ComputePolarPoint(vPoint, hh * 1.5, Math.PI * 0.75, 'ŏ', 380);
            vPoints.Add(vPoint);
            AddText(vPoint + new Vector2d(context.Offset, 0),
                AttachmentPoint.MiddleRight, hh * kSC);

            var LayHch = ProjectGlobals.LAYS[LayName.Donati];

            CreatePolyline(vPoints, LayHch, false, ee);

            // The balloon is anchored at the bottom of the vertical segment, shifted 15 Offsets
            // left and 20 down.
            var Idx = vPoints[2].X - 15 * context.Offset;
            var Idy = vPoints[2].Y - 20 * context.Offset;
            var Id = new Point3d(Idx, Idy, 0);

            DrawCircleAt(Id, kiris.IdCirV);
        }

        //文言作成
        void AddText(Point2d pnt2d, AttachmentPoint attachS, object value)
        {
            // Text is placed at Z=0 on the DonatiBukum layer with the project's BkmTxtHt height.
            var point3d = new Point3d(pnt2d.X, pnt2d.Y, 0);
            var bkmTxtHt = ProjectGlobals.CurrentProject.BkmTxtHt;

            Utils.addTxt(fCopyMainAxis.ToStringOrNull(value, 475, 463), ProjectGlobals.LAYS[LayName.DonatiBukum],
                KirisForm.LookupCachedString(26550995, typeof(KirisForm.LabelFormat), 4),
                bkmTxtHt, 0.7, 0, point3d, attachS);
        }

        void AddValueText(Point3d pnt, AttachmentPoint attachment, double LenBar, object vPnt)
        {
            // LenBar takes the argument slot that AddText fills with BkmTxtHt, so callers choose
            // the height here.
            Utils.addTxt(fCopyMainAxis.ToStringOrNull(vPnt, 479, 459), ProjectGlobals.LAYS[LayName.KesitTxt],
                cmdKiris.DecodeString(null, '\u00AD', 660539892, 0), LenBar,
                0.7, 0.0, pnt, attachment);
        }

        void AddLeaderText(Point2d start, Point2d end, Dir dir, object bar1)
        {
            var attachment = AttachmentPoint.BaseCenter;
            var vPoint = TableTemplate.ComputeMidpoint(start, end, 584, 'ȃ');
            // The offset direction is the segment angle turned back by 90°; a segment from (0,0)
            // to (10,0) gives -π/2, so the text moves 3 Offsets down from the midpoint.
            var angle = start.GetVectorTo(end).Angle - Math.PI / 2;

            // dir only picks the attachment point; it must agree with the segment's direction for
            // the text to sit clear of the line.
            switch (dir)
            {
                case Dir.Left: attachment = AttachmentPoint.MiddleRight; break;
                case Dir.Right: attachment = AttachmentPoint.MiddleLeft; break;
                case Dir.Up: attachment = AttachmentPoint.BaseCenter; break;
                case Dir.Down: attachment = AttachmentPoint.TopCenter; break;
                default: break;
            }

            vPoint = KirisForm.ComputePolarPoint(vPoint, 3 * context.Offset, angle, 'ʑ', 674);

            var point3d = new Point3d(vPoint.X, vPoint.Y, 0);
            var LenBar = ProjectGlobals.CurrentProject.BkmTxtHt;

            Utils.addTxt(bar1.ToString(), ProjectGlobals.LAYS[LayName.DonatiBukum],
                KirisForm.LookupCachedString(26550997, typeof(KirisForm.AxisClosure), 2), LenBar,
                0.7, 0, point3d, attachment);
        }
    }
}
