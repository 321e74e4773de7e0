/*
 * Draws reinforcement for a structural drawing: either one straight bar with a short leg at each
 * end, a dimensioned symbol and a linked balloon, or a closed stirrup polyline with bent end
 * hooks. RunDrawStep is the straight-bar path. It picks points, reads bar data, fills the bar's
 * dimensions, draws a base line, then the symbol and the balloon. DrawPolylineOutline and
 * DrawAlternateOutline are the stirrup paths. Each offsets an outline inward, replaces its first
 * corner with two hooks, adds a filleted polyline, and the rectangle variant also links a gap bar
 * to it. All steps share the _state object, whose Steel is recreated at the start of every run.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using LANTAVO.Tekniker;

namespace BalloonLayout
{
    internal sealed partial class ReinforcementDrawer
    {
        /// <summary>
        /// Start point of the base line, the bar symbol and the gap bar; DrawBarSymbol measures
        /// every symbol vertex from here.
        /// </summary>
        private Point3d basePt;
        /// <summary>
        /// Opposite corners of the stirrup rectangle; BuildRectangle takes min and max of each
        /// axis, so the two may be picked in either order.
        /// </summary>
        private Point3d corner1;
        private Point3d corner2;
        /// <summary>
        /// Length of the straight middle leg; it becomes leg B in SetBarDimensions, the long side
        /// of the symbol and the middle dimension text.
        /// </summary>
        private double length;
        /// <summary>
        /// Set to 0.01 / PRJ.UF, it scales bar diameters, gaps and depths to drawing units, e.g. UF
        /// 0.01 gives 1.0 and a diameter of 12 becomes 12.
        /// </summary>
        private double unitFactor;
        /// <summary>
        /// Bend radius used both for the hook arcs and for filleting the finished stirrup polyline.
        /// </summary>
        private double bendRadius;
        /// <summary>
        /// Shared run state: the bar data, the point spacing, the base-line id the balloon attaches
        /// to, and the balloon id.
        /// </summary>
        private PositionForm.DrawingState _state;

        /// <summary>
        /// Reads project settings once, so a drawer built before the project's UF or PasPay change
        /// keeps the old values. The starting BlockId comes from the last entity lookup, and
        /// CreateBaseLine later replaces it.
        /// </summary>
        internal ReinforcementDrawer()
        {
            _state = new PositionForm.DrawingState();
            unitFactor = 0.01 / GlobalState.PRJ.UF;
            double distance = GlobalState.PRJ.PasPay;
            _state.Distance = distance;
            bendRadius = 1.5 * PositionForm.GetBendRatio(419, 415);
            ObjectId blockId = BalloonPlacer.GetLastEntity(660, 648);
            _state.BlockId = blockId;
            ObjectId circleId = ObjectId.Null;
            _state.CircleId = circleId;
        }

        /// <summary>
        /// Runs the straight-bar command. Any canceled prompt returns false before anything is
        /// added to the drawing after that point. The order matters: SetBarDimensions needs the
        /// diameter from PromptBarData, and InsertBalloonEntity loads the balloon from the BlockId
        /// that CreateBaseLine sets.
        /// </summary>
        internal bool RunDrawStep()
        {
            if (!PickBasePoints())
            {
                return false;
            }
            // A fresh bar object per run, so nothing from the previous bar carries over into
            // PromptBarData.
            _state.Steel = new CDemir();
            if (!PromptBarData())
            {
                return false;
            }
            SetBarDimensions();
            CreateBaseLine();
            if (!PromptPlacement())
            {
                return false;
            }
            DrawBarSymbol();
            InsertBalloonEntity();
            return true;
        }

        /// <summary>
        /// Builds a closed rectangular stirrup from two picked corners and draws a linked gap bar
        /// along basePt to _state.Center.
        /// </summary>
        internal void DrawPolylineOutline()
        {
            if (!PickCorners())
            {
                return;
            }
            List<Point2d> rect = new List<Point2d>();
            BuildRectangle(rect);
            // A temporary outline stays on screen while the user answers the distance and bar
            // prompts. Each exit path after this point erases it first.
            ShowPreview(rect, false);
            if (!PromptDistance(ref _state.Distance))
            {
                ShowPreview(rect, true);
                return;
            }
            _state.Steel = new CDemir();
            if (!PromptBarData())
            {
                ShowPreview(rect, true);
                return;
            }
            // The preview is erased here, before any geometry is built, so later early returns
            // leave no stray vectors.
            ShowPreview(rect, true);
            SetStirrupData();
            List<Point2d> offsetPts = new List<Point2d>();
            if (!Utils.OffsetPoints(rect, _state.Distance, offsetPts, true))
            {
                return;
            }
            // BuildEndHook clears rect and refills it with the two end-hook points, so from here
            // rect no longer holds the rectangle. MergeOutline reads those hook points from it.
            BuildEndHook(offsetPts, rect);
            List<Point2d> startHook = new List<Point2d>();
            BuildStartHook(offsetPts, startHook);
            List<Point2d> outline = new List<Point2d>();
            MergeOutline(offsetPts, rect, startHook, outline);
            Braviro.Rebar.Donati donati = new Braviro.Rebar.Donati();
            GLine.CopyDonatiFromDemir(_state.Steel, ref donati, 952, 'Χ');
            Utils.PrepareDonati(ref donati, false);
            ObjectId plineId = Utils.addPline(Braviro.Acad.Dbase.Database, donati, outline, DrawHelpers.GetString(0L, 8L, 4, 325743078));
            // The fillet runs after the polyline is in the database, rounding the corners with the
            // same radius the hook geometry assumed.
            Utils.filletDonati(plineId, bendRadius);
            DrawGapBar(plineId);
        }

        /// <summary>
        /// Draws or erases the four edges of a quadrilateral as temporary editor vectors; only the
        /// first four points are used and at least four are required. The erase pass redraws the
        /// edges with color -1 and then regenerates, which clears the temporary graphics.
        /// </summary>
        private void ShowPreview(List<Point2d> points, bool erase = false)
        {
            List<Point3d> pts = new List<Point3d>();
            foreach (Point2d pt in points)
            {
                pts.Add(new Point3d(pt.X, pt.Y, 0.0));
            }
            Editor ed = Braviro.Acad.Dbase.Editor;
            int color;
            if (erase)
            {
                color = -1;
            }
            else
            {
                color = 1;
            }
            ed.DrawVector(pts[0], pts[1], color, false);
            ed.DrawVector(pts[1], pts[2], color, false);
            ed.DrawVector(pts[2], pts[3], color, false);
            ed.DrawVector(pts[3], pts[0], color, false);
            if (erase)
            {
                ed.Regen();
            }
        }

        /// <summary>
        /// Same stirrup build as DrawPolylineOutline, but from a picked point list instead of a
        /// rectangle, with no preview and no gap bar.
        /// </summary>
        internal void DrawAlternateOutline()
        {
            List<Point2d> points = new List<Point2d>();
            if (!PickPolylinePoints(points))
            {
                return;
            }
            if (!PromptDistance(ref _state.Distance))
            {
                return;
            }
            _state.Steel = new CDemir();
            if (!PromptBarData())
            {
                return;
            }
            SetStirrupData();
            List<Point2d> offsetPts = new List<Point2d>();
            if (!Utils.OffsetPoints(points, _state.Distance, offsetPts, true))
            {
                return;
            }
            // As in the rectangle path, points is overwritten with the end-hook pair before
            // MergeOutline reads it.
            BuildEndHook(offsetPts, points);
            List<Point2d> startHook = new List<Point2d>();
            BuildStartHook(offsetPts, startHook);
            List<Point2d> outline = new List<Point2d>();
            MergeOutline(offsetPts, points, startHook, outline);
            Braviro.Rebar.Donati donati = new Braviro.Rebar.Donati();
            GLine.CopyDonatiFromDemir(_state.Steel, ref donati, 80, 'O');
            Utils.PrepareDonati(ref donati, false);
            Utils.filletDonati(Utils.addPline(Braviro.Acad.Dbase.Database, donati, outline, DrawHelpers.GetString(8L, 5L, 0, 325743074)), bendRadius);
        }

        /// <summary>
        /// Turns the offset polygon into an open hooked path. The polygon is closed by repeating
        /// points[0], then the end hook is put in front and its tangent point replaces the first
        /// corner. The start hook's tangent point replaces the repeated corner, and its end point
        /// goes last. For four points p0..p3 this gives E0, E1, p1, p2, p3, S1, S0, which is seven
        /// vertices.
        /// </summary>
        private void MergeOutline(List<Point2d> points, List<Point2d> endHook, List<Point2d> startHook, List<Point2d> outline)
        {
            outline.Clear();
            outline.AddRange(points);
            outline.Add(points[0]);
            outline.Insert(0, endHook[0]);
            outline[1] = endHook[1];
            outline.Add(startHook[0]);
            outline[outline.Count - 2] = startHook[1];
        }

        /// <summary>
        /// Computes the start hook at corner points[0], on the edge toward the last point. The
        /// fillet tangent distance is r·tan((π − corner)/2); for a 90° corner and r = 3 that is 3.
        /// The arc point is taken at a fixed 225° from the arc center, and the hook leg leaves it
        /// at 315°. That line, cut with the corner edge, gives the trimmed tangent point, and the
        /// hook end lies one scaled diameter along the leg. Fewer than three points leaves hook
        /// unchanged.
        /// </summary>
        private void BuildStartHook(List<Point2d> points, List<Point2d> hook)
        {
            double radius = bendRadius;
            double dia = _state.Steel.Dia * unitFactor;
            int count = points.Count;
            if (count < 3)
            {
                return;
            }
            Vector2d toNext = points[1] - points[0];
            Vector2d toLast = points[count - 1] - points[0];
            double corner = toNext.GetAngleTo(toLast);
            double half = (Math.PI - corner) / 2.0;
            double tangent = radius * Math.Tan(half);
            Vector2d axis = Vector2d.XAxis;
            Vector2d dir = axis.RotateBy(toLast.Angle);
            Point2d tangentPt = points[0] + dir * tangent;
            // Rotating by 3π/2 (270°) turns the edge direction inward, toward where the arc center
            // lies.
            dir = dir.RotateBy(4.71238898038469);
            Point2d center = tangentPt + dir * radius;
            axis = Vector2d.XAxis;
            dir = axis.RotateBy(3.9269908169872414);
            Point2d arcPt = center + dir * radius;
            dir = dir.RotateBy(1.5707963267948966);
            // The 5.0 only fixes a second point for the leg's direction line; the real hook end is
            // set below from the diameter.
            Point2d endPt = arcPt + dir * 5.0;
            Line2d edge = new Line2d(points[0], tangentPt);
            Line2d tangentLine = new Line2d(arcPt, endPt);
            tangentPt = edge.IntersectWith(tangentLine)[0];
            endPt = arcPt + dir * dia;
            hook.Clear();
            hook.Add(endPt);
            hook.Add(tangentPt);
        }

        /// <summary>
        /// Mirror of BuildStartHook for the edge toward points[1]. It rotates +π/2 to the center,
        /// takes the arc point at a fixed 45°, and draws the leg at 135°. The end point is stepped
        /// back along the leg, so the two hooks point in opposite directions. The result list is
        /// cleared and gets [end point, trimmed tangent point].
        /// </summary>
        private void BuildEndHook(List<Point2d> points, List<Point2d> hook)
        {
            double radius = bendRadius;
            double dia = _state.Steel.Dia * unitFactor;
            int count = points.Count;
            if (count < 3)
            {
                return;
            }
            Vector2d toNext = points[1] - points[0];
            Vector2d toLast = points[count - 1] - points[0];
            double corner = toNext.GetAngleTo(toLast);
            double half = (Math.PI - corner) / 2.0;
            double tangent = radius * Math.Tan(half);
            Vector2d axis = Vector2d.XAxis;
            Vector2d dir = axis.RotateBy(toNext.Angle);
            Point2d tangentPt = points[0] + dir * tangent;
            dir = dir.RotateBy(1.5707963267948966);
            Point2d center = tangentPt + dir * radius;
            axis = Vector2d.XAxis;
            dir = axis.RotateBy(0.7853981633974483);
            Point2d arcPt = center + dir * radius;
            dir = dir.RotateBy(1.5707963267948966);
            Point2d endPt = arcPt + dir * 5.0;
            Line2d edge = new Line2d(points[0], tangentPt);
            Line2d tangentLine = new Line2d(arcPt, endPt);
            tangentPt = edge.IntersectWith(tangentLine)[0];
            endPt = arcPt - dir * dia;
            hook.Clear();
            hook.Add(endPt);
            hook.Add(tangentPt);
        }

        /// <summary>
        /// Appends the corners counterclockwise from the top-left, e.g. corners (5,1) and (2,4)
        /// give (2,4), (2,1), (5,1), (5,4). The list is not cleared first.
        /// </summary>
        private void BuildRectangle(List<Point2d> points)
        {
            double minX = Math.Min(corner1.X, corner2.X);
            double maxX = Math.Max(corner1.X, corner2.X);
            double minY = Math.Min(corner1.Y, corner2.Y);
            double maxY = Math.Max(corner1.Y, corner2.Y);
            points.Add(new Point2d(minX, maxY));
            points.Add(new Point2d(minX, minY));
            points.Add(new Point2d(maxX, minY));
            points.Add(new Point2d(maxX, maxY));
        }

        /// <summary>
        /// Builds the balloon from the base polyline in BlockId and lets the user drag it into
        /// place. It then adds it to the current space and links it to that polyline, writing a
        /// message and returning false if the link fails.
        /// </summary>
        internal bool InsertBalloonEntity()
        {
            Braviro.Rebar.Balon balloon = new Braviro.Rebar.Balon();
            Utils.LoadBalloon(_state.BlockId, ref balloon);
            Utils.PrepareBalloon(ref balloon, false);
            ShapeDrawer.SetBalonLabelType(balloon, 4u, 'Ǽ', 430);
            cmdMetraj.SetBalonFlags(balloon, false, 513, 'ɐ');
            cmdMetraj.SetBalonFlags(balloon, false, 799, '͍');
            DragBalloon(balloon);
            _state.CircleId = Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(balloon, Braviro.Acad.Dbase.Database);
            if (Utils.LinkEntities(_state.BlockId, _state.CircleId))
            {
                return true;
            }
            Braviro.Acad.Dbase.Editor.WriteMessage(GlobalState.Texts.LinkFailedMessage());
            return false;
        }

        /// <summary>
        /// Repeats the drag until the user accepts (true) or cancels (false). One keyword adds π/4
        /// to the rotation and the other adds π/2. An empty response toggles the jig's offset mode,
        /// and any other status simply prompts again.
        /// </summary>
        private bool DragBalloon(Braviro.Rebar.Balon balloon)
        {
            BalonJig jig = new BalonJig(balloon);
            while (true)
            {
                PromptResult res = Braviro.Acad.Dbase.Editor.Drag(jig);
                PromptStatus status = res.Status;
                if (status == PromptStatus.Keyword)
                {
                    string keyword = res.StringResult;
                    if (keyword == DrawHelpers.GetString(6L, 7L, 8, 325744068))
                    {
                        jig._bal.Rotation = jig._bal.Rotation + 0.7853981633974483;
                    }
                    else if (keyword == DrawHelpers.GetString(6L, 3L, 6, 325744053))
                    {
                        jig._bal.Rotation += 1.5707963267948966;
                    }
                }
                else if (status == PromptStatus.Cancel)
                {
                    return false;
                }
                else if (status == PromptStatus.None)
                {
                    jig.useOffset = !jig.useOffset;
                }
                else if (status == PromptStatus.OK)
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Draws a four-vertex symbol along basePt to _state.Center. It has a short leg of dia +
        /// width to the right of the direction, the long leg of length + offset, and a 135° closing
        /// leg. Width is a quarter of the unscaled diameter and offset is width·√2. For Dia 12 and
        /// unitFactor 0.01 that gives dia 0.12, width 3 and offset ≈ 4.243.
        /// </summary>
        private bool DrawBarSymbol()
        {
            Point2d start = new Point2d(basePt.X, basePt.Y);
            Vector2d dir = new Point2d(_state.Center.X, _state.Center.Y) - start;
            double angle = dir.Angle;
            double dia = _state.Steel.Dia * unitFactor;
            double width = _state.Steel.Dia / 4;
            double offset = width / Math.Cos(0.7853981633974483);
            Point2dCollection points = new Point2dCollection();
            Vector2d vec = Vector2d.XAxis;
            vec = vec * (dia + width);
            vec = vec.RotateBy(angle - 1.5707963267948966);
            Point2d pt = start + vec;
            points.Add(pt);
            points.Add(start);
            vec = Vector2d.XAxis;
            vec = vec * (length + offset);
            vec = vec.RotateBy(angle);
            pt = start + vec;
            points.Add(pt);
            double diagonal = width + offset + dia;
            vec = Vector2d.XAxis;
            vec *= diagonal;
            vec = vec.RotateBy(angle - 2.356194490192345);
            pt += vec;
            points.Add(pt);
            AddPolyline(points, GlobalState.LAYS[LayName.Donati], false, width);
            AddDimensionTexts(points, start, offset);
            return true;
        }

        /// <summary>
        /// Places two diameter labels, at the first leg's midpoint or near the start and at the
        /// last vertex, plus the length label beside the long leg's middle. Attachment points and
        /// small gap shifts are chosen per direction, so the texts sit off the line. A quadrant of
        /// 5 matches no case, so no text is added.
        /// </summary>
        private bool AddDimensionTexts(Point2dCollection points, Point2d start, double offset)
        {
            Vector2d dir = points[2] - points[1];
            double angle = dir.Angle;
            int quadrant = GetQuadrant(angle);
            double gap = 1.0 * unitFactor;
            double height = GlobalState.PRJ.BkmTxtHt - 2.0 * unitFactor;
            string layer = GlobalState.LAYS[LayName.DonatiBukum];
            string style = DrawHelpers.GetString(5L, 12L, 0, 325744054);
            double dia = _state.Steel.Dia * unitFactor;
            Point2d pos;
            switch (quadrant)
            {
                case 1:
                    pos = new Point2d((points[0].X + points[1].X) / 2.0, (points[0].Y + points[1].Y) / 2.0);
                    Utils.addTxt(dia.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.BottomCenter);
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(start, length / 2.0, angle);
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(pos, gap, angle - 1.5707963267948966);
                    Utils.addTxt(length.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.MiddleLeft);
                    pos = points[3];
                    Utils.addTxt(dia.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.TopLeft);
                    break;
                case 2:
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(start, dia / 2.0, angle - 1.5707963267948966);
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(pos, gap, angle);
                    Utils.addTxt(dia.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.BaseRight);
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(start, length / 2.0, angle);
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(pos, gap, angle - 1.5707963267948966);
                    Utils.addTxt(length.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.BaseCenter);
                    pos = points[3];
                    Utils.addTxt(dia.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.BottomLeft);
                    break;
                case 3:
                    pos = new Point2d((points[0].X + points[1].X) / 2.0, (points[0].Y + points[1].Y) / 2.0);
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(pos, height + gap, angle);
                    Utils.addTxt(dia.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.BaseCenter);
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(start, length / 2.0, angle);
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(pos, gap, angle - 1.5707963267948966);
                    Utils.addTxt(length.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.MiddleRight);
                    pos = points[3];
                    Utils.addTxt(dia.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.BottomRight);
                    break;
                case 4:
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(start, dia / 2.0, angle - 1.5707963267948966);
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(pos, gap, angle);
                    Utils.addTxt(dia.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.TopLeft);
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(start, length / 2.0, angle);
                    pos = Braviro.Acad.GeometryExtensions.acutPolar(pos, height + gap, angle - 1.5707963267948966);
                    Utils.addTxt(length.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.BaseCenter);
                    pos = points[3];
                    Utils.addTxt(dia.ToString(), layer, style, height, 0.7, 0.0, new Point3d(pos.X, pos.Y, 0.0), AttachmentPoint.TopRight);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Returns 1, 2, 3 or 4 when the angle is within 10° of 90°, 180°, 270° or 0°, and 5
        /// otherwise. For example, a vector (0, 5) has angle π/2, i.e. 90°, and gives 1. The input
        /// is in radians, as Vector2d.Angle returns in 0 to 2π.
        /// </summary>
        private int GetQuadrant(double angle)
        {
            double degrees = angle * 57.29577951308232;
            if (degrees >= 80.0 && degrees <= 100.0)
            {
                return 1;
            }
            if (degrees >= 170.0 && degrees <= 190.0)
            {
                return 2;
            }
            if (degrees >= 260.0 && degrees <= 280.0)
            {
                return 3;
            }
            if (degrees <= 10.0 || degrees >= 350.0)
            {
                return 4;
            }
            return 5;
        }

        /// <summary>
        /// Adds straight vertices with zero bulge and zero widths, then adds the polyline to the
        /// current space and returns its id.
        /// </summary>
        private ObjectId AddPolyline(Point2dCollection points, string layer, bool closed = false, double width = 0.0)
        {
            Polyline polyline = new Polyline();
            polyline.Layer = layer;
            for (int i = 0; i < points.Count; i++)
            {
                polyline.AddVertexAt(i, points[i], 0.0, 0.0, 0.0);
            }
            polyline.Closed = closed;
            return Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(polyline, Braviro.Acad.Dbase.Database);
        }

        /// <summary>
        /// Draws the gap bar along basePt to _state.Center and links it to the stirrup polyline.
        /// The flags are switched from stirrup to gap bar with no balloon before drawing, and the
        /// link is made only if DrawBentBar reports success.
        /// </summary>
        private void DrawGapBar(ObjectId plineId)
        {
            ObjectId barId = BalloonPlacer.GetLastEntity(171, 183);
            double gap = DrawHelpers.GetGapValue(ref _state.Steel.GapEx, 306, 365);
            _state.Steel.IsGap = true;
            _state.Steel.IsEtriye = false;
            _state.Steel.UseBalon = false;
            if (ShapeDrawer.DrawBentBar(gap, basePt, _state.Center, _state.Steel, ref barId, false))
            {
                Utils.LinkEntities(barId, plineId);
            }
        }

        /// <summary>
        /// Draws the base line from basePt to _state.Center on the spacing layer, with depth
        /// unitFactor · POF. It first sets that depth and the project DIMLFAC on the dimension
        /// styles the line relies on. The returned id becomes BlockId, which the balloon attaches
        /// to.
        /// </summary>
        private bool CreateBaseLine()
        {
            Point2dCollection pcoll = new Point2dCollection();
            pcoll.Add(new Point2d(basePt.X, basePt.Y));
            pcoll.Add(new Point2d(_state.Center.X, _state.Center.Y));
            string layername = GlobalState.LAYS[LayName.AralikOk];
            double depth = unitFactor * GlobalState.PRJ.POF;
            DrawHelpers.SetDimStyleValue(Braviro.Acad.Dbase.Database, DrawHelpers.GetString(0L, 14L, 5, 325743013), depth, 'Ɯ', 449);
            DrawHelpers.SetDimStyleValue(Braviro.Acad.Dbase.Database, DrawHelpers.GetString(15L, 1L, 1, 325744034), depth, '×', 138);
            Braviro.Acad.SymTbl.dimStyleSetDIMLFAC(Braviro.Acad.Dbase.Database, DrawHelpers.GetString(7L, 13L, 5, 325743013), GlobalState.PRJ.DIMLFAC);
            Braviro.Acad.SymTbl.dimStyleSetDIMLFAC(Braviro.Acad.Dbase.Database, DrawHelpers.GetString(11L, 4L, 3, 325744032), GlobalState.PRJ.DIMLFAC);
            _state.BlockId = Utils.addPlineEx(_state.Steel, pcoll, layername, depth, false, false, StructuralRole.Other, true);
            return true;
        }

        /// <summary>
        /// Fixes legs A and C to the scaled diameter and leg B to length, each with Min equal to
        /// Max. For example, Dia 12 with unitFactor 0.01 gives A = C = 0.12. calcLen runs last
        /// because it reads these leg values.
        /// </summary>
        private void SetBarDimensions()
        {
            _state.Steel.A.F = 1;
            _state.Steel.A.Min = _state.Steel.A.Max = _state.Steel.Dia * unitFactor;
            _state.Steel.At = _state.Steel.A.toText();
            _state.Steel.B.F = 1;
            _state.Steel.B.Min = _state.Steel.B.Max = length;
            _state.Steel.Bt = _state.Steel.B.toText();
            _state.Steel.C.F = 1;
            _state.Steel.C.Min = _state.Steel.C.Max = _state.Steel.Dia * unitFactor;
            _state.Steel.Ct = _state.Steel.C.toText();
            _state.Steel.DTip = DemirTipi.Duz;
            _state.Steel.Formula = FormulaType.Metraj;
            _state.Steel.IncludeBOM = true;
            _state.Steel.Mult = 1.0;
            _state.Steel.GrpAdet = 1;
            _state.Steel.Note = DrawHelpers.GetString(14L, 8L, 0, 325742996);
            _state.Steel.PozType = DrawHelpers.GetString(4L, 6L, 3, 325743038);
            _state.Steel.ShowTotal = false;
            _state.Steel.IsGap = true;
            PozCalculator.calcLen(ref _state.Steel);
        }

        /// <summary>
        /// Marks the bar as a labelled stirrup counted in the bill of materials, with one piece per
        /// group. IsGap is cleared here; DrawGapBar switches the flags back for the gap bar.
        /// </summary>
        private bool SetStirrupData()
        {
            _state.Steel.IsEtriye = true;
            _state.Steel.DTip = DemirTipi.Demir;
            _state.Steel.Formula = FormulaType.Metraj;
            _state.Steel.IncludeBOM = true;
            _state.Steel.Mult = 1.0;
            _state.Steel.GrpAdet = 1;
            _state.Steel.Note = "...";
            _state.Steel.PozType = "500";
            _state.Steel.IsGap = false;
            _state.Steel.ShowTotal = false;
            _state.Steel.Pozs = EtiketTipi.etiket;
            _state.Steel.PozLblLev = 1U;
            _state.Steel.UseBalon = true;
            _state.Steel.UseDbText = true;
            _state.Steel.UseDemIsmi = false;
            _state.Steel.StrRole = StructuralRole.Other;
            return true;
        }

        /// <summary>
        /// Turns a distance-prompt result into a fixed gap. A keyword answer is parsed as text, a
        /// number sets Min and Max to the value, and any other status returns false.
        /// </summary>
        private bool ReadGap(PromptDoubleResult gapRes, ref CDemir demir)
        {
            PromptStatus status = gapRes.Status;
            if (status == PromptStatus.Keyword)
            {
                _state.Steel.GapEx.F = 1;
                return Utils.evalGapText(gapRes.StringResult, ref demir.GapEx);
            }
            if (status != PromptStatus.OK)
            {
                return false;
            }
            demir.GapEx.F = 1;
            demir.GapEx.Min = demir.GapEx.Max = gapRes.Value;
            return true;
        }
    }
}
