/*
 * Draws a column's vertical reinforcement for the fKolon form: DrawLabels lays evenly spaced bar
 * lines across the column width, and CreateColumn builds bar shapes as point chains that become
 * polylines. CreateColumn chooses shapes from how the column sits below (Alt) and continues above
 * (Ust), and for the Boyut case hands over to BuildProfile. BuildProfile walks the faces in the
 * order left, right, top, bottom. It ends each face's bars with AddTopEdge, AddCorner or
 * AddRightSide, and merges neighbouring faces whose end geometry matches into one shape with a
 * summed count. AddTopEdge and AddBottomEdge also append reference points to model.Points.
 */
using System;
using System.Windows.Forms;
using LANTAVO.Main;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Properties;
namespace LANTAVO.Kolon
{
    public partial class fKolon : Form
    {
        /// <summary>
        /// Draws one vertical line per bar along the X direction, from the top of the foundation
        /// height up past the column height, the next-storey length and BarLength.
        /// </summary>
        private void DrawLabels()
        {
            int barCount = this.model.ProjectIndex.BarXRep;
            object LayBar = ProjectGlobals.LAYS[LayName.DonatiGorunus];
            // Spreads the bars over width A with Scale left clear at each side, e.g. A = 40, Scale
            // = 2.5 and 4 bars give U = 35 / 3 ≈ 11.67 between lines.
            double U = (this.model.ProjectIndex.A - 2d * this.model.Scale) / (barCount - 1);
            // Starting Scale in from the gap edge, the last bar lands at start + A − 2·Scale, so
            // both outer bars sit Scale inside the width.
            double xBar = Resources2.GetCoordinate(ref this.AnchorPoint, 565, 600) + this.model.Gap + this.model.Scale;
            double yBottom = Resources2.GetCoordinate(ref this.AnchorPoint, 702, 720) + this.model.ProjectIndex.TemelYuk;
            double yTop = yBottom + (this.model.ProjectIndex.H + this.model.ProjectIndex.BindNext + this.BarLength);
            for (int i = 0; i < barCount; i++)
            {
                Point3d p1 = new Point3d(xBar + i * U, yBottom, 0d);
                Point3d p2 = new Point3d(xBar + i * U, yTop, 0d);
                AssemblyResolver.AssemblyResolver2.AddLineBetween(p1, p2, LayBar as string, '\u0004', 65);
            }
        }

        /// <summary>
        /// Sets up one bar record with defaults and model.Count as its quantity, then draws the
        /// foundation bar and/or the continuing bar depending on the column's bottom and top
        /// conditions.
        /// </summary>
        private void CreateColumn()
        {
            Point2dCollection tPoints = new Point2dCollection();
            CDemir dmr = new CDemir();
            this.ApplyBarDefaults(ref dmr);
            cmdKolon.ResourceResolver.SetQuantity(dmr, this.model.Count, 294, '\u0121');
            if (this.model.ProjectIndex.Alt == KolonOturma.Temel)
            {
                this.AddBottomEdge(tPoints);
                Poz.FillDimensionsFromPoints(tPoints, ref dmr);
                dmr.Pozs = EtiketTipi.Normal;
                // On a foundation the L-shaped starter bar from AddBottomEdge is drawn first; its
                // points stay in tPoints until the next AddTopEdge clears them.
                AssemblyResolver.AddPolyline(dmr, tPoints, this.LayerName, this.model.Rotation, this.model.IsLocked, false,
                    StructuralRole.Kolon, true, 603, 626);
            }
            if (this.model.ProjectIndex.Ust == KolonOturma.Arakat)
            {
                this.AddTopEdge(tPoints);
                Poz.FillDimensionsFromPoints(tPoints, ref dmr);
                dmr.Pozs = EtiketTipi.Normal;
                // Only the continuing bar's polyline id is kept in model.EntityId; the foundation
                // polyline's id is discarded.
                this.model.EntityId = AssemblyResolver.AddPolyline(dmr, tPoints, this.LayerName, this.model.Rotation, this.model.IsLocked, false,
                    StructuralRole.Kolon, true, 962, 1003);
            }
            // A Boyut top is handled entirely by BuildProfile, which uses its own bar record and
            // point list rather than dmr and tPoints from here.
            if (this.model.ProjectIndex.Ust == KolonOturma.Boyut)
            {
                this.BuildProfile();
            }
        }

        /// <summary>
        /// Builds the bar shapes for a column whose top ends against beams, checking one face at a
        /// time and drawing a polyline whenever the next face's end geometry differs from the
        /// pending one.
        /// </summary>
        private void BuildProfile()
        {
            Point2dCollection tPoints = new Point2dCollection();
            double offset = 0d;
            CDemir dmr = new CDemir();
            this.ApplyBarDefaults(ref dmr);
            CKolon column = this.model.ProjectIndex;
            dmr.Pozs = EtiketTipi.Normal;
            // Running count of the pending shape. It starts with the BarYRep bars of the first
            // face and grows while the following faces keep matching. The left and right faces
            // hold the corner bars, so the top and bottom faces add BarXRep - 2.
            int barAdet = column.BarYRep;
            // Each face takes one of three ends: a straight bar when its layout value is zero, a
            // bend across the column when the value relative to the beam height exceeds 1/6, and
            // otherwise a cranked bar from AddRightSide.
            if (AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 657, 679) == 0d)
            {
                this.AddTopEdge(tPoints);
            }
            else if (Resources2.ApplyMathFunction(AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 189, 139) / column.KirL.H, 957, '\u03DC') > 1d / 6d)
            {
                this.AddCorner(tPoints, column.A, column.KirL, column.KirR, offset);
            }
            else
            {
                this.AddRightSide(tPoints, AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 737, 727), column.KirL,
                    AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 1009, 966), offset);
            }

            // Example: BarYRep = 3 and BarXRep = 4 with all four faces matching gives one shape of
            // 3 + 3 + 2 + 2 = 10 bars; if only left and right differ, the left shape gets 3 and
            // the rest 3 + 2 + 2 = 7.
            if (this.AreDimensionsEqual(AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 925, 939),
                AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 869, 861), column.KirL, column.KirR))
            {
                barAdet += column.BarYRep;
            }
            else
            {
                // Flushing the pending shape writes its count and dimensions into dmr, draws it,
                // and empties the point list so the next face starts a new chain.
                cmdKolon.ResourceResolver.SetQuantity(dmr, barAdet, 556, '\u022B');
                Poz.FillDimensionsFromPoints(tPoints, ref dmr);
                AssemblyResolver.AddPolyline(dmr, tPoints, this.LayerName, this.model.Rotation, this.model.IsLocked, false,
                    StructuralRole.Kolon, true, 206, 231);
                cmdKolon.ResourceResolver.ResetPoints(tPoints, 550, '\u0208');
                barAdet = column.BarYRep;
                // Each new shape moves a further model.Right to the left, because AddCorner and
                // AddRightSide subtract the offset from x.
                offset += this.model.Right;
                if (AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 538, 546) == 0d)
                {
                    this.AddTopEdge(tPoints);
                }
                else if (Resources2.ApplyMathFunction(AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 642, 698) / column.KirR.H, 701, '\u02DC') > 1d / 6d)
                {
                    this.AddCorner(tPoints, column.A, column.KirR, column.KirL, offset);
                }
                else
                {
                    this.AddRightSide(tPoints, AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 459, 499), column.KirR,
                        AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 290, 283), offset);
                }
            }

            if (this.AreDimensionsEqual(AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 162, 154),
                AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 864, 858), column.KirR, column.KirT))
            {
                barAdet += column.BarXRep - 2;
            }
            else
            {
                cmdKolon.ResourceResolver.SetQuantity(dmr, barAdet, 840, '\u034F');
                Poz.FillDimensionsFromPoints(tPoints, ref dmr);
                AssemblyResolver.AddPolyline(dmr, tPoints, this.LayerName, this.model.Rotation, this.model.IsLocked, false,
                    StructuralRole.Kolon, true, 735, 758);
                cmdKolon.ResourceResolver.ResetPoints(tPoints, 13, '#');
                barAdet = column.BarXRep - 2;
                offset += this.model.Right;
                if (AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 556, 534) == 0d)
                {
                    this.AddTopEdge(tPoints);
                }
                else if (Resources2.ApplyMathFunction(AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 141, 183) / column.KirT.H, 786, '\u0373') > 1d / 6d)
                {
                    this.AddCorner(tPoints, column.B, column.KirT, column.KirB, offset);
                }
                else
                {
                    this.AddRightSide(tPoints, AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 339, 361), column.KirT,
                        AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 110, 85), offset);
                }
            }

            if (this.AreDimensionsEqual(AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 677, 671),
                AssemblyResolver.AssemblyResolver2.GetLayoutValue(column, 646, 698), column.KirT, column.KirB))
            {
                barAdet += column.BarXRep - 2;
            }
            else
            {
                cmdKolon.ResourceResolver.SetQuantity(dmr, barAdet, 44, '+');
                Poz.FillDimensionsFromPoints(tPoints, ref dmr);
                // When BarXRep is 2 the top face adds no bars, so a flushed top-face shape can
                // have a count of 0 and is then not drawn.
                if (barAdet > 0) AssemblyResolver.AddPolyline(dmr, tPoints, this.LayerName, this.model.Rotation, this.model.IsLocked, false,
                    StructuralRole.Kolon, true, 806, 783);
                cmdKolon.ResourceResolver.ResetPoints(tPoints, 698, '\u0294');
                barAdet = column.BarXRep - 2;
                offset += this.model.Right;
                // The bottom face reads its gap and length straight from the column fields GapB
                // and LnB, and compares GapB against its beam height with Math.Abs.
                if (column.GapB == 0d)
                {
                    this.AddTopEdge(tPoints);
                }
                else if (Math.Abs(column.GapB / column.KirB.H) > 1d / 6d)
                {
                    this.AddCorner(tPoints, column.B, column.KirB, column.KirT, offset);
                }
                else
                {
                    this.AddRightSide(tPoints, column.GapB, column.KirB, column.LnB, offset);
                }
            }

            // The last pending shape is never flushed inside the chain, so it is drawn here with its
            // accumulated count (none when only the bare top and bottom faces of two bars are left).
            dmr.Qty = barAdet;
            Poz.FillDimensionsFromPoints(tPoints, ref dmr);
            if (barAdet > 0) Utils.addPlineEx(dmr, tPoints, this.LayerName, this.model.Rotation, this.model.IsLocked, false, StructuralRole.Kolon, true);
        }

        /// <summary>
        /// Two faces count as matching only when both layout values are equal and the two beam
        /// dimensions have the same elevation and height, all compared with exact equality, so even
        /// tiny differences split the shapes.
        /// </summary>
        private bool AreDimensionsEqual(double first, double second, SKirDim s, SKirDim n)
        {
            if (first != second)
            {
                return false;
            }
            if (s.Elev != n.Elev)
            {
                return false;
            }
            if (s.H != n.H)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a four-point cranked bar: up by length from the base, a slanted step left by gap
        /// while rising the beam height, then straight up by BarLength.
        /// </summary>
        private void AddRightSide(Point2dCollection p2dCol, double gap, SKirDim s, double length, double dmrOff)
        {
            double x = this.HookLength + this.Margin - dmrOff;
            double y = Resources2.GetCoordinate(ref this.AnchorPoint, 842, 804);
            if (this.model.ProjectIndex.Alt == KolonOturma.Temel)
            {
                y += this.model.ProjectIndex.TemelYuk;
            }
            AssemblyResolver.AddPoint(p2dCol, new Point2d(x, y), 259, '\u0172');
            // Example: length 300, gap 5, beam height 50 and BarLength 60 give points at base,
            // base + 300, (x − 5, base + 350) and (x − 5, base + 410).
            y += length;
            AssemblyResolver.AddPoint(p2dCol, new Point2d(x, y), 26, 'k');
            x -= gap;
            y += s.H;
            AssemblyResolver.AddPoint(p2dCol, new Point2d(x, y), 44, ']');
            y += this.BarLength;
            p2dCol.Add(new Point2d(x, y));
        }

        /// <summary>
        /// Builds a bar that rises to just under the beam s and turns horizontally across the
        /// column width blok, with an optional downward hook, keeping the part past the bend within
        /// BarLength.
        /// </summary>
        private void AddCorner(Point2dCollection p2dCol, double blok, SKirDim s, SKirDim n, double dmrOff)
        {
            double x = this.HookLength + this.Margin - dmrOff;
            double y = Resources2.GetCoordinate(ref this.AnchorPoint, 687, 705);
            if (this.model.ProjectIndex.Alt == KolonOturma.Temel)
            {
                y += this.model.ProjectIndex.TemelYuk;
            }
            AssemblyResolver.AddPoint(p2dCol, new Point2d(x, y), 655, '\u02FE');
            // The beam's elevation above the column's elevation is scaled by 100 and divided by
            // model.Rotation to get the drawing rise.
            double Elev = (s.Elev - this.model.ProjectIndex.Elev) * 100d / this.model.Rotation;
            y += Elev - this.model.Scale;
            AssemblyResolver.AddPoint(p2dCol, new Point2d(x, y), 726, '\u02A7');
            double vertical = s.H - this.model.Scale;
            double horizontal = blok - 2d * this.model.Scale;
            // When the beam depth plus the width across already exceed BarLength, the bar ends
            // after the full horizontal run with no hook.
            if (vertical + horizontal > this.BarLength)
            {
                x -= horizontal;
                AssemblyResolver.AddPoint(p2dCol, new Point2d(x, y), 568, '\u0249');
                return;
            }
            // If the opposite beam has depth and this beam is not higher, the horizontal run is
            // cut to what is left of BarLength after the vertical part.
            if (n.H > 0d && s.Elev <= n.Elev)
            {
                horizontal = this.BarLength - vertical;
                x -= horizontal;
                AssemblyResolver.AddPoint(p2dCol, new Point2d(x, y), 721, '\u02A0');
                return;
            }
            // Otherwise the remaining length becomes a downward hook, never shorter than
            // ReinforcementArea; e.g. BarLength 100, vertical 45, horizontal 35 give 20, raised to
            // 25 if ReinforcementArea is 25.
            double hook = this.BarLength - (vertical + horizontal);
            if (hook < this.ReinforcementArea)
            {
                hook = this.ReinforcementArea;
            }
            x -= horizontal;
            p2dCol.Add(new Point2d(x, y));
            y -= hook;
            p2dCol.Add(new Point2d(x, y));
        }

        /// <summary>
        /// Builds a straight two-point bar from the base up through the column height, the
        /// next-storey length and BarLength; it ignores any face offset.
        /// </summary>
        private void AddTopEdge(Point2dCollection col)
        {
            // In CreateColumn this clear also removes the foundation points added just before, so
            // the continuing bar is built on its own.
            cmdKolon.ResourceResolver.ResetPoints(col, 408, '\u01B6');
            double X = this.HookLength + this.Margin;
            double Y = Resources2.GetCoordinate(ref this.AnchorPoint, 197, 171);
            if (this.model.ProjectIndex.Alt == KolonOturma.Temel)
            {
                Y += this.model.ProjectIndex.TemelYuk;
            }
            AssemblyResolver.AddPoint(col, new Point2d(X, Y), 637, '\u020C');
            Y += this.model.ProjectIndex.H + this.model.ProjectIndex.BindNext + this.BarLength;
            AssemblyResolver.AddPoint(col, new Point2d(X, Y), 858, '\u032B');
            // The top end and the point BarLength below it are kept in model.Points in addition to
            // the polyline.
            this.model.Points.Add(new Point3d(X, Y, 0d));
            Y -= this.BarLength;
            this.model.Points.Add(new Point3d(X, Y, 0d));
        }

        /// <summary>
        /// Builds a three-point L-shaped foundation bar: a foot of length ReinforcementArea, then a
        /// vertical leg rising to the foundation height plus BarLength.
        /// </summary>
        private void AddBottomEdge(Point2dCollection col)
        {
            double X = this.HookLength - this.ReinforcementArea;
            // The foot sits PasPayKolAlt above its coordinate, which comes from the current
            // project rather than from the column.
            double Y = Resources2.GetCoordinate(ref this.AnchorPoint, 281, 375) + ProjectGlobals.CurrentProject.PasPayKolAlt;
            AssemblyResolver.AddPoint(col, new Point2d(X, Y), 276, '\u0165');
            X += this.ReinforcementArea;
            AssemblyResolver.AddPoint(col, new Point2d(X, Y), 192, '\u00B1');
            Y = Resources2.GetCoordinate(ref this.AnchorPoint, 752, 670) + this.model.ProjectIndex.TemelYuk + this.BarLength;
            AssemblyResolver.AddPoint(col, new Point2d(X, Y), 1003, '\u039A');
            // The reference points use x = HookLength + Margin, not the leg's x of HookLength, so
            // they line up with the bars built by AddTopEdge.
            X = this.HookLength + this.Margin;
            this.model.Points.Add(new Point3d(X, Y, 0d));
            Y -= this.BarLength;
            this.model.Points.Add(new Point3d(X, Y, 0d));
        }
    }
}
