/*
 * Sets default column-section sizes, all scaled by model.Rotation, and then draws the section:
 * guides, dimensions, the column body, its outline and blocks, and the geometry for each tie or
 * bar entry in Columns. Drawing goes ahead only if TryInsertBlock succeeds. Most coordinates are
 * offsets read through Resources2.GetCoordinate from EndPoint or AnchorPoint, plus the section
 * sizes A and B. ProcessLayouts widens model.MinX and model.MaxX by BaseWidth for each matched
 * layout, and DrawBarLines later reads model.MinX to place its leader.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using LANTAVO.Main;
using System.Linq;
using System.Windows.Forms;
using Properties;

namespace LANTAVO.Kolon
{
    public partial class fKolon : Form
    {
        /// <summary>
        /// Each length is a base value times model.Rotation, so Rotation works as the drawing
        /// scale; with Rotation 2, model.Gap is 100 and BaseHeight is 250.
        /// </summary>
        private void SetDefaultDimensions()
        {
            model.Gap = 50 * model.Rotation;
            model.Left = 25 * model.Rotation;
            Margin = 5 * model.Rotation;
            Gap = 10 * model.Rotation;

            BaseWidth = 15 * model.Rotation;
            model.Right = 20 * model.Rotation;
            model.Bottom = 25 * model.Rotation;
            model.Radius = 50 * model.Rotation;

            BaseHeight = 125 * model.Rotation;
            CoverOffset = 25 * model.Rotation;
            MaxValue = 15 * model.Rotation;
            // MinX and MaxX start at BaseWidth, and ProcessLayouts adds BaseWidth to one of them
            // for each layout it handles.
            model.MinX = BaseWidth;
            model.MaxX = BaseWidth;
            model.Flags = 1;

            Offset = 0;
            BarLength = ComputeBarLength();
            ReinforcementArea = Utils.ScaleByFactor(model.ProjectIndex.BarDia);

            // Counts the bars on the perimeter of a BarXRep by BarYRep grid, with each corner
            // counted once; for a 3 by 4 grid, (3 + 4 - 2) * 2 = 10.
            model.Count = (model.ProjectIndex.BarXRep + model.ProjectIndex.BarYRep - 2) * 2;
            // On failure this returns before HookLength is set and before anything is drawn.
            if (TryInsertBlock() == false)
                return;
            // HookLength is the anchor coordinate plus two gaps, the section width A and 100 *
            // Rotation.
            HookLength = Resources2.GetCoordinate(ref AnchorPoint, 1011, 926) +
                model.Gap * 2 + model.ProjectIndex.A + 100 * model.Rotation;
            DrawGuides();
            DrawDimensions();
            DrawElevationSymbols();
            CreateColumn();
            UpdateLayout();
            ClearLists();
            DrawDimensions2();
            RenderColumn();
        }

        //зарисовка сечения
        #region prSection
        private void RenderColumn()
        {
            // ProcessLayouts runs before DrawLines, so model.MinX already holds every BaseWidth
            // increment when DrawBarLines uses it.
            BuildOutline();
            DrawBlocks();
            DrawStirrupDimensions();
            ProcessColumnElements();
            ProcessLayouts();
            DrawLines();
        }

        private void ProcessColumnElements()
        {
            DrawBarArrangement();
            // Each entry is cast to CColEtr, and the cast throws if an entry is of another type;
            // entries whose Tip matches none of the three cases are skipped.
            foreach (object y in Columns)
                switch (((CColEtr)y).Tip)
                {
                    case ColEtrType.Ciroz:
                        {
                            DrawBarSpacing(y as CColEtr);
                            break;
                        }
                    case ColEtrType.Etriye:
                        {
                            DrawDonatiOutline((CColEtr)y);
                            break;
                        }
                    case ColEtrType.Karo:
                        {
                            DrawPolygonOutline();
                            break;
                        }
                }

        }

        /// <summary>
        /// Draws a tie spanning bar positions from the lowest to the highest No in x.Dnts, along
        /// whichever facet the first entry lies on.
        /// </summary>
        private bool DrawDonatiOutline(CColEtr x)
        {
            string layer = ProjectGlobals.LAYS[LayName.Donati];
            double y = model.Scale, A;
            double F = model.ProjectIndex.EtrDia * model.Rotation / 5;
            double F1, X1, Y1, B;
            int F6, F5;
            F1 = 2 * model.Rotation; X1 = 0; Y1 = 0;
            double Y2, X2;
            Y2 = 0; X2 = 0;
            // F5 and F6 are the first and last bar positions the tie covers; an empty Dnts makes
            // Min throw.
            F5 = x.Dnts.Min(r => r.No);
            F6 = x.Dnts.Max(r => r.No);

            // Only the first Dnts entry decides the direction; if it is neither horizontal nor
            // vertical, all four coordinates stay 0.
            if (AssemblyResolver.AssemblyResolver2.GetTieDirection(x.Dnts[0], 318, 371) == ColBarPos.Horizontal)
            {
                // B is the spacing between bars along side B: the clear width inside twice (Scale
                // + Rotation), split into BarYRep - 1 gaps; for B 400, Scale 30, Rotation 1 and 4
                // bars, this gives (400 - 62) / 3 ≈ 112.7. A single bar makes the divisor zero.
                B = (model.ProjectIndex.B - 2 * (y + model.Rotation)) / (model.ProjectIndex.BarYRep - 1);
                X1 = Resources2.GetCoordinate(ref EndPoint, 65, 44) + y;
                X2 = Resources2.GetCoordinate(ref EndPoint, 329, 292) + model.ProjectIndex.A - y;
                Y1 = Resources2.GetCoordinate(ref EndPoint, 785, 895) + y + B * F5;
                // F1 (2 * Rotation) lifts the far edge slightly past the last bar position.
                Y2 = Resources2.GetCoordinate(ref EndPoint, 321, 303) + y + B * F6 + F1;
            }
            else if (AssemblyResolver.AssemblyResolver2.GetTieDirection(x.Dnts[0], 759, 698) == ColBarPos.Vertical)
            {
                A = (model.ProjectIndex.A - 2 * (y + model.Rotation)) / (model.ProjectIndex.BarXRep - 1);
                Y1 = Resources2.GetCoordinate(ref EndPoint, 959, 977) + y;
                Y2 = Resources2.GetCoordinate(ref EndPoint, 609, 527) + model.ProjectIndex.B - y;
                X1 = Resources2.GetCoordinate(ref EndPoint, 266, 359) + y + A * F5;
                X2 = Resources2.GetCoordinate(ref EndPoint, 713, 676) + y + A * F6 + F1;
            }

            List<Point2d> l4 = new List<Point2d>();

            // The four points trace three sides of the rectangle, starting and ending on the Y2
            // edge, so the shape is left open there.
            l4.Add(new Point2d(X1, Y2));
            l4.Add(new Point2d(X1, Y1));
            l4.Add(new Point2d(X2, Y1));
            l4.Add(new Point2d(X2, Y2));

            List<Point2d> P1 = new List<Point2d>();
            List<Point2d> P2 = new List<Point2d>();

            // Corner points for bends of bar diameter EtrDia with size F go into P1 and P2, which
            // are merged back with l4 into l3, with P2 passed before P1.
            Utils.AddRoundedCornerPoints(l4, P1, P2, model.ProjectIndex.EtrDia, F);

            List<Point2d> l3 = new List<Point2d>();

            Utils.RebuildPolylinePoints(l4, P2, P1, l3);

            // The polyline goes into the active database on the tie layer and its corners are then
            // filleted with F.
            Utils.filletDonati(Utils.addPline(Braviro.Acad.Dbase.Database, l3, layer, false), F);

            return true;
        }

        private void DrawLines()
        {
            // Bar leaders are drawn only when the model already has entity ids.
            if (model.EntityIds.Count > 0) DrawBarLines();
        }

        private void ProcessLayouts()
        {
            if (model.ColumnsByName.Count == 0) return;
            foreach (var item in model.ColumnsByName)
            {
                var value = item.Value;
                // Each layout's text is compared with two fixed strings; the first match builds a
                // column layout and widens MinX, the second draws layout symbols and widens MaxX,
                // and a layout matching neither is ignored.
                if (AssemblyResolver.TextMatches(Resources2.GetLayoutText(value, 653, '˗'),
                    AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 3, 219060829), 664, 'ʇ'))
                {
                    BuildColumnLayout(value);
                    model.MinX = model.MinX + BaseWidth;
                }
                else if (AssemblyResolver.TextMatches(Resources2.GetLayoutText(value, 985, '\u0383'),
                    AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219060818), 502, 'ǩ'))
                {
                    DrawLayoutSymbols(value);
                    model.MaxX = model.MaxX + BaseWidth;
                }
            }
        }
        #endregion
        
        #region prFluxSketches
        /// <summary>
        /// For every column whose texts match x, draws a vertical tick at the middle of the bar
        /// span it covers, then a leader down from the first tick and across to the right of the
        /// section, ending in balloons for the ids stored under the key built from x's Layout and
        /// SymbolicSize.
        /// </summary>
        private bool DrawLayoutSymbols(CColEtr x)
        {
            TextMatcher matcher = new TextMatcher();
            string layer = ProjectGlobals.LAYS[LayName.DonatiTnm];
            double y = model.Scale, A;
            double F1, X1, X2, X3, Y1;
            int F2, F3;
            Point3d P1, P2;
            F1 = 2 * model.Rotation;
            X1 = 0;
            X2 = 0;
            X3 = 0;
            Y1 = 0;

            matcher.KeyText = Resources2.GetLayoutText(x, 323, 'ę');
            matcher.ExpectedText = Resources2.GetLayoutText(x, 766, 'ʧ');
            List<CColEtr> columns = Columns.Where(matcher.MatchesText).ToList();
            // A is the bar spacing along side A, computed in the same way as in DrawDonatiOutline.
            A = (model.ProjectIndex.A - 2 * (y + model.Rotation)) / (model.ProjectIndex.BarXRep - 1);
            for (int i = 0; i < columns.Count; i++)
            {
                F2 = columns[i].Dnts.Min(z => z.No);
                F3 = columns[i].Dnts.Max(z => z.No);
                X1 = Resources2.GetCoordinate(ref EndPoint, 375, 282) + y + A * F2;
                // X2 is the midpoint between the tie start X1 and its end; for F2 0, F3 2 and A
                // 100, the end lies 200 + F1 past the start, so the tick sits 100 + F1 / 2 in from
                // X1.
                X2 = (Resources2.GetCoordinate(ref EndPoint, 808, 837) + y + A * F3 + F1 + X1) / 2;
                Y1 = Resources2.GetCoordinate(ref EndPoint, 895, 785) + y + Margin;
                // X3 keeps the first tick's position so the shared leader drops from there.
                if (i == 0)
                    X3 = X2;
                P1 = new Point3d(X2, Y1, 0);
                Y1 = Resources2.GetCoordinate(ref EndPoint, 715, 677) - Margin;
                P2 = new Point3d(X2, Y1, 0);
                AssemblyResolver.AssemblyResolver2.AddLineBetween(P1, P2, layer, 's', 54);
            }
            P1 = new Point3d(X3, Y1, 0);
            Y1 = Resources2.GetCoordinate(ref EndPoint, 17, 127) - Margin;
            P2 = new Point3d(X3, Y1, 0);
            AssemblyResolver.AssemblyResolver2.AddLineBetween(P1, P2, layer, 'ư', 501);
            // The horizontal leader ends BaseWidth past the right face of the section.
            X2 = Resources2.GetCoordinate(ref EndPoint, 815, 834) + model.ProjectIndex.A + BaseWidth;
            P1 = new Point3d(X2, Y1, 0);
            AssemblyResolver.AssemblyResolver2.AddLineBetween(P2, P1, layer, '=', 120);

            string key = string.Format(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 2, 219060053),
                x.Layout, x.SymbolicSize);
            List<ObjectId> ids = model.IdsByLayer[key].Cast<ObjectId>().ToList();
            // Balloons begin Gap beyond the end of the leader.
            P1 = new Point3d(X2 + Gap, Y1, 0);
            Utils.InsertBalloonsFromIds(P1, ids);
            return true;
        }

        private bool DrawBarLines()
        {
            string layer = ProjectGlobals.LAYS[LayName.DonatiTnm];
            double X = model.Scale, F = 2 * model.Rotation;
            double X1, X2, X3, Y1, Y2, Y3, B;
            int n;
            Point3d P1, P2;
            Y1 = 0;
            Y3 = 0;
            var columns = Columns.Where(BarFilters.Instance.MatchesTextKey).ToList();
            if (columns is List<CColEtr>)
            {
                // B is the bar spacing along side B, computed the same way as in
                // DrawDonatiOutline.
                B = (model.ProjectIndex.B - 2 * (X + model.Rotation)) / (model.ProjectIndex.BarYRep - 1);
                X2 = Resources2.GetCoordinate(ref EndPoint, 195, 174) + model.ProjectIndex.A / 2;
                X3 = Resources2.GetCoordinate(ref EndPoint, 19, 126) + model.ProjectIndex.A + Margin;

                for (int i = 0; i < columns.Count; i++)
                {
                    // The row of each bar comes from its first Dnts entry.
                    n = columns[i].Dnts[0].No;
                    // Each bar gets a short vertical tick between Margin / 2 and Margin below its
                    // row height at mid-width, then a horizontal line out to X3, Margin right of
                    // the section.
                    Y2 = Resources2.GetCoordinate(ref EndPoint, 604, 562) + X + B * n + F - Margin / 2;
                    P1 = new Point3d(X2, Y2, 0);
                    Y2 = Resources2.GetCoordinate(ref EndPoint, 714, 676) + X + B * n + F - Margin;
                    P2 = new Point3d(X2, Y2, 0);
                    AssemblyResolver.AssemblyResolver2.AddLineBetween(P1, P2, layer, 'Ȼ', 638);
                    P1 = P2;
                    P2 = new Point3d(X3, Y2, 0);
                    AssemblyResolver.AssemblyResolver2.AddLineBetween(P1, P2, layer, 'ķ', 370);
                    // Y1 keeps the first bar's height and Y3 the latest one.
                    if (i == 0)
                        Y1 = Y2;
                    Y3 = Y2;
                }
                // Y2 is the height of the outgoing leader: below the top of side B by Gap plus the
                // accumulated MinX.
                Y2 = Resources2.GetCoordinate(ref EndPoint, 70, 40) + model.ProjectIndex.B - Gap - model.MinX;
                // The vertical collector at X3 runs from the bars to Y2 when Y2 lies outside the
                // first-to-last range, and otherwise just joins the first and last bars.
                if (Y2 >= Y1)
                {
                    P1 = new Point3d(X3, Y3, 0);
                    P2 = new Point3d(X3, Y2, 0);
                }
                else if (Y2 <= Y3)
                {
                    P1 = new Point3d(X3, Y2, 0);
                    P2 = new Point3d(X3, Y1, 0);
                }
                else
                {
                    P1 = new Point3d(X3, Y3, 0);
                    P2 = new Point3d(X3, Y1, 0);
                }
                AssemblyResolver.AssemblyResolver2.AddLineBetween(P1, P2, layer, '¼', 249);
                X1 = X3;
                // The final horizontal leader runs at height Y2 from X3 to BaseWidth past the
                // right face of the section.
                X3 = Resources2.GetCoordinate(ref EndPoint, 945, 988) + model.ProjectIndex.A + BaseWidth;
                P1 = new Point3d(X1, Y2, 0);
                P2 = new Point3d(X3, Y2, 0);
                Utils.addLine(P1, P2, layer);
                return true;
            }
            return false;
        }
        #endregion

    }
}
