/*
 * Draws reinforcement details of a column cross-section into the AutoCAD database: tie polylines
 * (rectangular, diamond-shaped or a single straight tie) with filleted corners, and horizontal
 * leader lines that end in balloons. Positions are measured from coordinates read off the shared
 * EndPoint field. Sizes come from model.ProjectIndex (A, B, EtrDia, bar repeat counts), and
 * model.Scale serves as the cover offset. DrawBarArrangement and DrawPolygonOutline each build
 * their tie and then call that tie's leader routine (DrawLeftDimensions or DrawCornerBar). Leaders
 * go on the DonatiTnm layer and tie outlines on the Donati layer.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using Braviro.Acad;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANTAVO.Kolon
{
    public partial class fKolon : Form
    {
        /// <summary>
        /// Draws one horizontal leader per column whose label matches, then a further leader
        /// carrying balloons, then a vertical line joining them, and returns true once done. Each
        /// column leader sits halfway between the lowest and highest bar rows that column uses.
        /// </summary>
        private bool BuildColumnLayout(CColEtr x)
        {
            var matcher = new LabelMatcher();
            string layer = ProjectGlobals.LAYS[LayName.DonatiTnm];
            double cover = model.Scale;
            double sp = 2 * model.Rotation;
            double nl = 0;
            double nup = 0;
            double firstY = 0;
            double lastY = 0;
            matcher.LabelKey = global::Properties.Resources2.GetLayoutText(x, 321, 'ě');
            matcher.ExpectedLabel = global::Properties.Resources2.GetLayoutText(x, 662, 'ˏ');
            var cols = Columns.Where(matcher.MatchesLabel).ToList();
            // Spacing between adjacent bar rows is the height B less cover and one Rotation on
            // each side, divided over BarYRep-1 gaps. Example: B 50, Scale 2.5, Rotation 1 and
            // BarYRep 4 give (50 - 7) / 3 ≈ 14.33.
            double step = (model.ProjectIndex.B - 2 * (cover + model.Rotation)) / (model.ProjectIndex.BarYRep - 1);

            int i;
            for (i = 0; i < cols.Count; i++)
            {
                // These are the lowest and highest row indices among this column's Dnts entries,
                // so the leader is centred between those rows.
                int minNo = cols[i].Dnts.Min(BarFilters.Instance.GetNoThird);
                int maxNo = cols[i].Dnts.Max(BarFilters.Instance.GetNoFourth);
                double bottom = global::Properties.Resources2.GetCoordinate(ref EndPoint, 201, 167) + cover + step * minNo;
                // The top row gets an extra sp (twice Rotation) before averaging. Example, offsets
                // past the coordinate terms with step 14.33, cover 2.5, Rotation 1 and rows 0 to
                // 3: bottom 2.5, top 2.5 + 43 + 2 = 47.5, nup 25.
                double top = global::Properties.Resources2.GetCoordinate(ref EndPoint, 227, 141) + cover + step * maxNo + sp;
                nl = global::Properties.Resources2.GetCoordinate(ref EndPoint, 515, 622) + model.ProjectIndex.A - cover - Margin;
                nup = (top + bottom) / 2;
                // firstY keeps the first leader's height; it is one end of the vertical connector
                // drawn after the loop.
                if (i == 0) firstY = nup;
                Point3d p3 = new Point3d(nl, nup, 0);
                nl = global::Properties.Resources2.GetCoordinate(ref EndPoint, 809, 836) + model.ProjectIndex.A + Margin;
                Point3d p4 = new Point3d(nl, nup, 0);
                AssemblyResolver.AssemblyResolver2.AddLineBetween(p3, p4, layer, 'Ɨ', 466);
            }

            // After the loop nup still holds the last leader's height (0 if nothing matched), and
            // i equals the number of matched columns. lastY must be taken here because nup is
            // reused on the next line.
            lastY = nup;
            nup = global::Properties.Resources2.GetCoordinate(ref EndPoint, 444, 466) + model.ProjectIndex.B - Gap - model.MinX;
            Point3d p5 = new Point3d(nl, nup, 0);
            // Only this leader gets balloons; nl now marks its right end, and the balloons start
            // Gap further right.
            nl = global::Properties.Resources2.GetCoordinate(ref EndPoint, 580, 553) + model.ProjectIndex.A + BaseWidth;
            Point3d p6 = new Point3d(nl, nup, 0);
            AssemblyResolver.AssemblyResolver2.AddLineBetween(p5, p6, layer, 'Ê', 143);

            string key = AssemblyResolver.FormatText<object, object, string>(
                AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 8, 219060063),
                global::Properties.Resources2.GetLayoutText(x, 80, '\n'),
                global::Properties.Resources2.GetLayoutText(x, 758, 'ʯ'),
                '\u0319', 872);
            // Each element stored under the composed key is cast to ObjectId; an element of
            // another type throws InvalidCastException.
            var ids = ((System.Collections.IEnumerable)model.IdsByLayer[key]).Cast<ObjectId>().ToList();
            Utils.InsertBalloonsFromIds(new Point3d(nl + Gap, nup, 0), ids);

            nl = global::Properties.Resources2.GetCoordinate(ref EndPoint, 163, 206) + model.ProjectIndex.A + Margin;
            // With exactly one matched column, the connector runs from the balloon leader to that
            // column's leader. Otherwise it starts at whichever of lastY and the balloon leader
            // height is larger.
            if (i == 1)
            {
                Utils.addLine(new Point3d(nl, nup, 0), new Point3d(nl, firstY, 0), layer);
            }
            else
            {
                lastY = lastY > nup ? lastY : nup;
                Utils.addLine(new Point3d(nl, lastY, 0), new Point3d(nl, firstY, 0), layer);
            }

            return true;
        }
        /// <summary>
        /// Draws the rectangular tie's leader at height B - Gap, from Scale left of A to BaseWidth
        /// past it. Balloons for model.SelectedIds go Gap beyond its end, and the method returns
        /// true.
        /// </summary>
        private bool DrawLeftDimensions()
        {
            string x = ProjectGlobals.LAYS[LayName.DonatiTnm];
            double rl = global::Properties.Resources2.GetCoordinate(ref EndPoint, 78, 35) + model.ProjectIndex.A - model.Scale;
            double rr = global::Properties.Resources2.GetCoordinate(ref EndPoint, 255, 146) + model.ProjectIndex.A + BaseWidth;
            double nU = global::Properties.Resources2.GetCoordinate(ref EndPoint, 742, 648) + model.ProjectIndex.B - Gap;
            Point3d p3 = new Point3d(rl, nU, 0);
            Point3d p4 = new Point3d(rr, nU, 0);
            AssemblyResolver.AssemblyResolver2.AddLineBetween(p3, p4, x, '˺', 703);
            rr += Gap;
            Utils.InsertBalloonsFromIds(new Point3d(rr, nU, 0), model.SelectedIds);
            return true;
        }
        /// <summary>
        /// Draws a single straight tie through bar row or column number Dnts[0].No, with end points
        /// expanded by AddCornerPoints and corners filleted. A message reporting the count is
        /// written to the editor when the column does not have exactly two Dnts entries.
        /// </summary>
        private bool DrawBarSpacing(CColEtr x)
        {
            Point2d p1;
            Point2d p2;
            double nl;
            double nr;
            double yPos;
            double step;
            string layer = ProjectGlobals.LAYS[LayName.Donati];
            // The cover here includes one Rotation, so the step below equals the row spacing
            // computed in BuildColumnLayout.
            double cover = model.Scale + model.Rotation;
            double sp = 1 * model.Rotation;
            // The fillet radius is a fifth of EtrDia*Rotation; for example, EtrDia 0.8 and
            // Rotation 1 give 0.16.
            double radius = model.ProjectIndex.EtrDia * model.Rotation / 5;
            if (x.Dnts.Count != 2)
            {
                cmdKolon.ResourceResolver.WriteEditorMessage<Editor, string>(
                    AssemblyResolver.AssemblyResolver2.GetEditor(243, '\u009A'),
                    AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 5, 219060137),
                    new object[] { x.Dnts.Count }, 598, 563);
            }
            int no = x.Dnts[0].No;
            // A horizontal tie spans the width between the cover lines at the height of row no.
            // Otherwise a vertical tie spans the height at the x of column no, using A and
            // BarXRep.
            if (AssemblyResolver.AssemblyResolver2.GetTieDirection(x.Dnts[0], 596, 537) == ColBarPos.Horizontal)
            {
                step = (model.ProjectIndex.B - 2 * cover) / (model.ProjectIndex.BarYRep - 1);
                nl = global::Properties.Resources2.GetCoordinate(ref EndPoint, 398, 483) + model.Scale;
                nr = global::Properties.Resources2.GetCoordinate(ref EndPoint, 729, 692) + model.ProjectIndex.A - model.Scale;
                // The horizontal tie sits sp below the row line. For example, cover 3.5, sp 1, no
                // 2 and step 14.33 put it 31.17 above the coordinate term.
                yPos = global::Properties.Resources2.GetCoordinate(ref EndPoint, 164, 202) + cover - sp + no * step;
                p1 = new Point2d(nl, yPos);
                p2 = new Point2d(nr, yPos);
            }
            else
            {
                step = (model.ProjectIndex.A - 2 * cover) / (model.ProjectIndex.BarXRep - 1);
                double bottom = global::Properties.Resources2.GetCoordinate(ref EndPoint, 545, 591) + model.Scale;
                double top = global::Properties.Resources2.GetCoordinate(ref EndPoint, 242, 156) + model.ProjectIndex.B - model.Scale;
                // The vertical tie is shifted by +sp, the opposite sign to the horizontal case.
                double xPos = global::Properties.Resources2.GetCoordinate(ref EndPoint, 382, 275) + cover + sp + no * step;
                p1 = new Point2d(xPos, bottom);
                p2 = new Point2d(xPos, top);
            }
            var pts = new List<Point2d>();
            Utils.AddCornerPoints(p1, p2, model.ProjectIndex.EtrDia, pts);
            Utils.filletDonati(Utils.addPline(Braviro.Acad.Dbase.Database, pts, layer, false), radius);
            return true;
        }
        /// <summary>
        /// Draws a diamond tie whose corners lie at the middles of the section's four sides, offset
        /// inward, hooked and filleted, followed by its leader. Nothing is drawn if
        /// CollectOffsetPolylines returns false.
        /// </summary>
        private void DrawPolygonOutline()
        {
            string layer = ProjectGlobals.LAYS[LayName.Donati];
            double smallRadius = model.ProjectIndex.EtrDia * model.Rotation / 10;
            // Narrow sections (A under 25 Rotation units) get half the radius. With Rotation 1 and
            // EtrDia 0.8, A 20 gives 0.08 and A 30 gives 0.16.
            double radius = model.ProjectIndex.A < 25 * model.Rotation
                ? smallRadius
                : model.ProjectIndex.EtrDia * model.Rotation / 5;
            double width = model.ProjectIndex.A;
            double height = model.ProjectIndex.B;
            double left = global::Properties.Resources2.GetCoordinate(ref EndPoint, 0, 109);
            double bottom = global::Properties.Resources2.GetCoordinate(ref EndPoint, 72, 38);
            List<Point2d> corners = new List<Point2d>();
            // The vertices are ordered top, left, bottom, right.
            corners.Add(new Point2d(left + width / 2, bottom + height));
            corners.Add(new Point2d(left, bottom + height / 2));
            corners.Add(new Point2d(left + width / 2, bottom));
            corners.Add(new Point2d(left + width, bottom + height / 2));
            // This point is taken before corners is cleared and refilled, so it comes from the
            // outer diamond's bottom and right vertices, not from the rebuilt polyline.
            Point2d mid = AssemblyResolver.AssemblyResolver2.GetMidpoint(corners[2], corners[3], 'ɤ', 578);
            double reduction = radius * global::Properties.Resources2.ApplyMathFunction(0.39269908169872414, 5, '[')
                                      * global::Properties.Resources2.ApplyMathFunction(0.7853981633974483, 808, 'ͷ');
            // The inward offset is model.Scale times an ApplyMathFunction factor, minus a term
            // proportional to the fillet radius.
            double offset = model.Scale * global::Properties.Resources2.ApplyMathFunction(0.7853981633974483, 179, 'ì') - reduction;
            List<Point2d> inner = new List<Point2d>();
            if (Utils.CollectOffsetPolylines(corners, offset, inner, true))
            {
                List<Point2d> endHook = new List<Point2d>();
                List<Point2d> startHook = new List<Point2d>();
                Utils.AddRoundedCornerPoints(inner, endHook, startHook, model.ProjectIndex.EtrDia, radius);
                // corners is reused as the output list that RebuildPolylinePoints fills from inner
                // and both hook lists.
                corners.Clear();
                Utils.RebuildPolylinePoints(inner, startHook, endHook, corners);
                Utils.filletDonati(Utils.addPline(Braviro.Acad.Dbase.Database, corners, layer, false), radius);
                DrawCornerBar(mid);
            }
        }
        /// <summary>
        /// Draws the diamond tie's leader from the given point to BaseWidth past A, at a height
        /// read from that point. Balloons for model.HiddenIds go Gap beyond its end.
        /// </summary>
        private void DrawCornerBar(Point2d x)
        {
            string layer = ProjectGlobals.LAYS[LayName.DonatiTnm];
            Point3d start = new Point3d(AssemblyResolver.AssemblyResolver2.GetPointLength(ref x, 430, 'ƭ'),
                                        AssemblyResolver.AssemblyResolver2.GetPointLength(ref x, 456, 'ǌ'), 0);
            double right = global::Properties.Resources2.GetCoordinate(ref EndPoint, 435, 478) + model.ProjectIndex.A + BaseWidth;
            double yPos = AssemblyResolver.AssemblyResolver2.GetPointLength(ref x, 509, 'ǹ');
            Point3d end = new Point3d(right, yPos, 0);
            AssemblyResolver.AssemblyResolver2.AddLineBetween(start, end, layer, 'Ő', 277);
            Utils.InsertBalloonsFromIds(new Point3d(right + Gap, yPos, 0), model.HiddenIds);
        }
        /// <summary>
        /// Draws the rectangular tie: the section outline offset inward by model.Scale, with hook
        /// points from BuildFilletPoints and FilletPolyline, filleted, then given its leader
        /// through DrawLeftDimensions. The radius rule matches DrawPolygonOutline, and nothing is
        /// drawn if the offset fails.
        /// </summary>
        private void DrawBarArrangement()
        {
            double smallRadius = model.ProjectIndex.EtrDia * model.Rotation / 10;
            double radius = model.ProjectIndex.A < 25 * model.Rotation
                ? smallRadius
                : model.ProjectIndex.EtrDia * model.Rotation / 5;
            string layer = ProjectGlobals.LAYS[LayName.Donati];
            double left = global::Properties.Resources2.GetCoordinate(ref EndPoint, 927, 1010);
            double bottom = global::Properties.Resources2.GetCoordinate(ref EndPoint, 941, 963);
            double right = left + model.ProjectIndex.A;
            double top = bottom + model.ProjectIndex.B;
            List<Point2d> corners = new System.Collections.Generic.List<Point2d>();
            // The corners run top-left, bottom-left, bottom-right, top-right.
            corners.Add(new Point2d(left, top));
            corners.Add(new Point2d(left, bottom));
            corners.Add(new Point2d(right, bottom));
            corners.Add(new Point2d(right, top));
            List<Point2d> inner = new System.Collections.Generic.List<Point2d>();
            if (Utils.CollectOffsetPolylines(corners, model.Scale, inner, true))
            {
                List<Point2d> startHook = new System.Collections.Generic.List<Point2d>();
                Utils.BuildFilletPoints(inner, startHook, model.ProjectIndex.EtrDia, radius);
                List<Point2d> endHook = new System.Collections.Generic.List<Point2d>();
                Utils.FilletPolyline(inner, endHook, model.ProjectIndex.EtrDia, radius);
                corners.Clear();
                Utils.RebuildPolylinePoints(inner, startHook, endHook, corners);
                Utils.filletDonati(Utils.addPline(cmdKolon.ResourceResolver.GetDatabase(99, '}'), corners, layer, false), radius);
                DrawLeftDimensions();
            }
        }
        private void DrawStirrupDimensions()
        {
            // Bar marks are drawn only for a column continuing above (Arakat). Any other value draws nothing.
            if (model.ProjectIndex.Ust == KolonOturma.Arakat)
            {
                DrawBarMarks();
            }
        }
    }
}
