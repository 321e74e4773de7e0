// Part of the stand-in for the AutoCAD .NET API written for this project: dimensions and leaders.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Dimension variables of an entity: a value set on it wins, else its dimension style's (the drawing's current one when none is set).</summary>
    sealed class DimVars
    {
        readonly Entity owner;
        double? dimscale;

        public DimVars(Entity owner) { this.owner = owner; }

        public ObjectId StyleId;

        public DimStyleTableRecord Style
        {
            get
            {
                var s = StyleId.Object as DimStyleTableRecord;
                var db = owner.Database ?? HostApplicationServices.WorkingDatabase;
                return s ?? (db == null ? null : db.Dimstyle.Object as DimStyleTableRecord);
            }
        }

        public double Dimscale { get { var s = Style; return dimscale ?? (s == null ? 1 : s.Dimscale); } set { dimscale = value; } }

        public static double SegmentDistance(Point3d p, Point3d a, Point3d b) { return new Line(a, b).GetClosestPointTo(p, false).DistanceTo(p); }
    }

    public abstract class Dimension : Entity
    {
        internal readonly DimVars Vars;

        protected Dimension() { Vars = new DimVars(this); }

        /// <summary>The text override: "" shows the measurement, "&lt;&gt;" inside the text stands for it.</summary>
        public string DimensionText { get; set; } = "";
        public ObjectId DimensionStyle { get { return Vars.StyleId; } set { Vars.StyleId = value; } }
        public double Dimscale { get { return Vars.Dimscale; } set { Vars.Dimscale = value; } }
    }

    /// <summary>A linear dimension measuring along Rotation between the two extension line points; its dimension line passes through DimLinePoint.</summary>
    public class RotatedDimension : Dimension
    {
        public RotatedDimension() { }

        public Point3d XLine1Point { get; set; }
        public Point3d XLine2Point { get; set; }
        public Point3d DimLinePoint { get; set; }
        public double Rotation { get; set; }

        Vector3d Direction { get { return new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0); } }

        Point3d OnDimLine(Point3d p) { return DimLinePoint + Direction * (p - DimLinePoint).DotProduct(Direction); }

        public override void TransformBy(Matrix3d m)
        {
            var dir = Direction.TransformBy(m);
            XLine1Point = XLine1Point.TransformBy(m);
            XLine2Point = XLine2Point.TransformBy(m);
            DimLinePoint = DimLinePoint.TransformBy(m);
            Rotation = new Vector2d(dir.X, dir.Y).Angle;
        }

        public override Extents3d GeometricExtents
        {
            get { return Extents3d.Of(new[] { XLine1Point, XLine2Point, OnDimLine(XLine1Point), OnDimLine(XLine2Point) }); }
        }

        /// <summary>The nearest of the two extension lines and the dimension line.</summary>
        internal override double PickDistance(Point3d p)
        {
            Point3d d1 = OnDimLine(XLine1Point), d2 = OnDimLine(XLine2Point);
            return Math.Min(DimVars.SegmentDistance(p, d1, d2), Math.Min(DimVars.SegmentDistance(p, XLine1Point, d1), DimVars.SegmentDistance(p, XLine2Point, d2)));
        }
    }

    /// <summary>A leader: a polyline of vertices from its arrow head (the first vertex) to its last vertex.</summary>
    public class Leader : Curve
    {
        readonly List<Point3d> vertices = new List<Point3d>();
        readonly DimVars vars;

        public Leader() { vars = new DimVars(this); }

        public double Dimscale { get { return vars.Dimscale; } set { vars.Dimscale = value; } }

        public bool AppendVertex(Point3d vertex) { vertices.Add(vertex); return true; }

        public override Point3d StartPoint
        {
            get { return vertices.Count == 0 ? Point3d.Origin : vertices[0]; }
            set { if (vertices.Count > 0) vertices[0] = value; }
        }

        public override Point3d EndPoint
        {
            get { return vertices.Count == 0 ? Point3d.Origin : vertices[vertices.Count - 1]; }
            set { if (vertices.Count > 0) vertices[vertices.Count - 1] = value; }
        }

        public override void TransformBy(Matrix3d m)
        {
            for (int i = 0; i < vertices.Count; i++) vertices[i] = vertices[i].TransformBy(m);
        }

        public override Extents3d GeometricExtents
        {
            get
            {
                if (vertices.Count == 0) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidExtents");
                return Extents3d.Of(vertices);
            }
        }

        public override Point3d GetClosestPointTo(Point3d p, bool extend)
        {
            if (vertices.Count < 2) return StartPoint;
            var best = vertices[0];
            for (int i = 0; i + 1 < vertices.Count; i++)
            {
                var q = new Line(vertices[i], vertices[i + 1]).GetClosestPointTo(p, false);
                if (q.DistanceTo(p) < best.DistanceTo(p)) best = q;
            }
            return best;
        }

        internal override double PickDistance(Point3d p) { return vertices.Count == 0 ? double.MaxValue : base.PickDistance(p); }
    }
}
