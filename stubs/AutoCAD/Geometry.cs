// Stand-in for the AutoCAD Geometry API (Autodesk.AutoCAD.Geometry), written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Tolerance
    {
        double equalPoint;

        /// <summary>
        /// The equalVector argument is ignored in this stub, unlike the AutoCAD Tolerance, which
        /// keeps it and returns it as EqualVector. Only EqualPoint can be read here.
        /// </summary>
        public Tolerance(double equalVector, double equalPoint) { this.equalPoint = equalPoint; }

        public static Tolerance Global { get { return new Tolerance(1e-10, 1e-10); } }
        public double EqualPoint { get { return equalPoint; } }
    }

    public enum OffsetCurveExtensionType { Fillet, Chamfer }

    static class Num
    {
        public const double TwoPi = 2 * Math.PI;
        public static string S(double d) { return d.ToString(CultureInfo.InvariantCulture); }
        public static double Angle0To2Pi(double a)
        {
            a %= TwoPi;
            return a < 0 ? a + TwoPi : a;
        }
        public static int Hash(double a, double b, double c = 0)
        {
            unchecked { return (a.GetHashCode() * 397 ^ b.GetHashCode()) * 397 ^ c.GetHashCode(); }
        }
    }

    public struct Point2d
    {
        double x, y;

        public Point2d(double x, double y) { this.x = x; this.y = y; }

        public double X { get { return x; } }
        public double Y { get { return y; } }
        public static Point2d Origin { get { return new Point2d(0, 0); } }

        public double GetDistanceTo(Point2d p) { return GetVectorTo(p).Length; }
        public Vector2d GetVectorTo(Point2d p) { return new Vector2d(p.x - x, p.y - y); }
        public Point2d RotateBy(double angle, Point2d center) { return center + center.GetVectorTo(this).RotateBy(angle); }
        public bool IsEqualTo(Point2d p) { return IsEqualTo(p, Tolerance.Global); }
        public bool IsEqualTo(Point2d p, Tolerance tol) { return GetDistanceTo(p) <= tol.EqualPoint; }

        public static Point2d operator +(Point2d p, Vector2d v) { return new Point2d(p.x + v.X, p.y + v.Y); }
        public static Point2d operator -(Point2d p, Vector2d v) { return new Point2d(p.x - v.X, p.y - v.Y); }
        public static Vector2d operator -(Point2d a, Point2d b) { return new Vector2d(a.x - b.x, a.y - b.y); }
        public static bool operator ==(Point2d a, Point2d b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(Point2d a, Point2d b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Point2d && this == (Point2d)obj; }
        public override int GetHashCode() { return Num.Hash(x, y); }
        public override string ToString() { return "(" + Num.S(x) + "," + Num.S(y) + ")"; }
    }

    public struct Point3d
    {
        double x, y, z;

        public Point3d(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }

        public double X { get { return x; } }
        public double Y { get { return y; } }
        public double Z { get { return z; } }
        public static Point3d Origin { get { return new Point3d(0, 0, 0); } }

        public double GetDistanceTo(Point3d p) { return GetVectorTo(p).Length; }
        public double DistanceTo(Point3d p) { return GetDistanceTo(p); }
        public Vector3d GetVectorTo(Point3d p) { return new Vector3d(p.x - x, p.y - y, p.z - z); }
        public bool IsEqualTo(Point3d p) { return IsEqualTo(p, Tolerance.Global); }
        public bool IsEqualTo(Point3d p, Tolerance tol) { return GetDistanceTo(p) <= tol.EqualPoint; }
        public Point3d TransformBy(Matrix3d m) { return m.Apply(x, y, z, 1); }

        public double[] ToArray() { return new[] { x, y, z }; }
        public Vector3d GetAsVector() { return new Vector3d(x, y, z); }

        public static Point3d operator +(Point3d p, Vector3d v) { return new Point3d(p.x + v.X, p.y + v.Y, p.z + v.Z); }
        public static Point3d operator -(Point3d p, Vector3d v) { return new Point3d(p.x - v.X, p.y - v.Y, p.z - v.Z); }
        public static Vector3d operator -(Point3d a, Point3d b) { return new Vector3d(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static bool operator ==(Point3d a, Point3d b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Point3d a, Point3d b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Point3d && this == (Point3d)obj; }
        public override int GetHashCode() { return Num.Hash(x, y, z); }
        public override string ToString() { return "(" + Num.S(x) + "," + Num.S(y) + "," + Num.S(z) + ")"; }
    }

    public struct Vector2d
    {
        double x, y;

        public Vector2d(double x, double y) { this.x = x; this.y = y; }

        public double X { get { return x; } }
        public double Y { get { return y; } }
        public double Length { get { return Math.Sqrt(x * x + y * y); } }
        public double Angle { get { return Num.Angle0To2Pi(Math.Atan2(y, x)); } }
        public static Vector2d XAxis { get { return new Vector2d(1, 0); } }

        public double GetAngleTo(Vector2d v)
        {
            double l = Length * v.Length;
            return l == 0 ? 0 : Math.Acos(Math.Max(-1, Math.Min(1, (x * v.x + y * v.y) / l)));
        }

        public Vector2d RotateBy(double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            return new Vector2d(x * c - y * s, x * s + y * c);
        }

        public Vector2d GetNormal() { double l = Length; return l == 0 ? this : new Vector2d(x / l, y / l); }
        public double DotProduct(Vector2d v) { return x * v.x + y * v.y; }

        public static Vector2d operator *(Vector2d v, double d) { return new Vector2d(v.x * d, v.y * d); }
        public static Vector2d operator *(double d, Vector2d v) { return v * d; }
        public static bool operator ==(Vector2d a, Vector2d b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(Vector2d a, Vector2d b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Vector2d && this == (Vector2d)obj; }
        public override int GetHashCode() { return Num.Hash(x, y); }
        public override string ToString() { return "(" + Num.S(x) + "," + Num.S(y) + ")"; }
    }

    public struct Vector3d
    {
        double x, y, z;

        public Vector3d(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }

        public double X { get { return x; } }
        public double Y { get { return y; } }
        public double Z { get { return z; } }
        public double Length { get { return Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3d XAxis { get { return new Vector3d(1, 0, 0); } }
        public static Vector3d YAxis { get { return new Vector3d(0, 1, 0); } }
        public static Vector3d ZAxis { get { return new Vector3d(0, 0, 1); } }

        public Vector3d GetNormal() { double l = Length; return l == 0 ? this : this / l; }
        public double DotProduct(Vector3d v) { return x * v.x + y * v.y + z * v.z; }
        public Vector3d CrossProduct(Vector3d v) { return new Vector3d(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x); }

        // Counter-clockwise (seen from the normal's tip) angle from the plane's X axis, in [0, 2*pi).
        public double AngleOnPlane(PlanarEntity plane)
        {
            return Num.Angle0To2Pi(Math.Atan2(DotProduct(plane.YAxis), DotProduct(plane.XAxis)));
        }

        public Vector3d RotateBy(double angle, Vector3d axis)
        {
            Vector3d k = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle);
            return this * c + k.CrossProduct(this) * s + k * (k.DotProduct(this) * (1 - c));
        }

        public Vector3d TransformBy(Matrix3d m) { Point3d p = m.Apply(x, y, z, 0); return new Vector3d(p.X, p.Y, p.Z); }

        public static Vector3d operator *(Vector3d v, double d) { return new Vector3d(v.x * d, v.y * d, v.z * d); }
        public static Vector3d operator *(double d, Vector3d v) { return v * d; }
        public static Vector3d operator /(Vector3d v, double d) { return new Vector3d(v.x / d, v.y / d, v.z / d); }
        public static Vector3d operator +(Vector3d a, Vector3d b) { return new Vector3d(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static bool operator ==(Vector3d a, Vector3d b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3d a, Vector3d b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Vector3d && this == (Vector3d)obj; }
        public override int GetHashCode() { return Num.Hash(x, y, z); }
        public override string ToString() { return "(" + Num.S(x) + "," + Num.S(y) + "," + Num.S(z) + ")"; }
    }

    public struct Matrix3d
    {
        double[,] m; // null means identity, so default(Matrix3d) is the identity

        Matrix3d(double[,] m) { this.m = m; }

        /// <summary>The 16 elements row by row; the translation is in the last column.</summary>
        public Matrix3d(double[] data)
        {
            if (data == null || data.Length != 16) throw new ArgumentException("Sixteen elements expected.", "data");
            m = new double[4, 4];
            for (int i = 0; i < 16; i++) m[i / 4, i % 4] = data[i];
        }

        public static Matrix3d Identity { get { return new Matrix3d(); } }

        public double this[int row, int column] { get { return m == null ? (row == column ? 1 : 0) : m[row, column]; } }

        static double[,] Id()
        {
            var a = new double[4, 4];
            for (int i = 0; i < 4; i++) a[i, i] = 1;
            return a;
        }

        // Linear part r (3x3) plus the translation that keeps 'fixedPoint' where it is.
        static Matrix3d About(double[,] r, Point3d fixedPoint)
        {
            var a = Id();
            double[] c = fixedPoint.ToArray();
            for (int i = 0; i < 3; i++)
            {
                a[i, 3] = c[i];
                for (int j = 0; j < 3; j++) { a[i, j] = r[i, j]; a[i, 3] -= r[i, j] * c[j]; }
            }
            return new Matrix3d(a);
        }

        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            Vector3d[] cols = { Vector3d.XAxis.RotateBy(angle, axis), Vector3d.YAxis.RotateBy(angle, axis), Vector3d.ZAxis.RotateBy(angle, axis) };
            var r = new double[3, 3];
            for (int j = 0; j < 3; j++) { r[0, j] = cols[j].X; r[1, j] = cols[j].Y; r[2, j] = cols[j].Z; }
            return About(r, center);
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            var r = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++) r[i, j] += a[i, k] * b[k, j];
            return new Matrix3d(r);
        }

        internal Point3d Apply(double x, double y, double z, double w)
        {
            double[] r = new double[4];
            for (int i = 0; i < 4; i++) r[i] = this[i, 0] * x + this[i, 1] * y + this[i, 2] * z + this[i, 3] * w;
            return w != 0 && r[3] != 1 && r[3] != 0 ? new Point3d(r[0] / r[3], r[1] / r[3], r[2] / r[3]) : new Point3d(r[0], r[1], r[2]);
        }
    }

    public struct Scale3d
    {
        double x, y, z;

        public Scale3d(double factor) : this(factor, factor, factor) { }
        public Scale3d(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }

        public double X { get { return x; } }
        public double Y { get { return y; } }
        public double Z { get { return z; } }
    }

    public class Point2dCollection : Autodesk.AutoCAD.Runtime.DisposableWrapper, IEnumerable<Point2d>
    {
        readonly List<Point2d> items = new List<Point2d>();

        public Point2dCollection() { }

        public int Count { get { return items.Count; } }
        public Point2d this[int index] { get { return items[index]; } set { items[index] = value; } }
        public int Add(Point2d p) { items.Add(p); return items.Count - 1; }
        public void AddRange(Point2d[] points) { items.AddRange(points); }
        public void Insert(int index, Point2d p) { items.Insert(index, p); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
        public void Clear() { items.Clear(); }
        public Point2d[] ToArray() { return items.ToArray(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator<Point2d> IEnumerable<Point2d>.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Point3dCollection : Autodesk.AutoCAD.Runtime.DisposableWrapper, IEnumerable<Point3d>
    {
        readonly List<Point3d> items = new List<Point3d>();

        public Point3dCollection() { }

        public int Count { get { return items.Count; } }
        public Point3d this[int index] { get { return items[index]; } set { items[index] = value; } }
        public int Add(Point3d p) { items.Add(p); return items.Count - 1; }
        public void Insert(int index, Point3d p) { items.Insert(index, p); }
        public void Clear() { items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator<Point3d> IEnumerable<Point3d>.GetEnumerator() { return items.GetEnumerator(); }
    }

    public abstract class Entity2d : Autodesk.AutoCAD.Runtime.RXObject
    {
    }

    public abstract class Curve2d : Entity2d
    {
        public abstract Point2d StartPoint { get; }
        public abstract Point2d EndPoint { get; }
        public virtual bool HasEndPoint { get { return true; } }

        // A positive distance offsets to the LEFT of the curve's direction (direction turned +90 degrees).
        public abstract Curve2d[] GetTrimmedOffset(double distance, OffsetCurveExtensionType extensionType);

        // Parameter of the curve's point nearest to point.
        public abstract double GetParameterOf(Point2d point);
        // Length along the curve between two parameters, in either order.
        public abstract double GetLength(double fromParameter, double toParameter);

        internal abstract double StartParam { get; }
        internal abstract double EndParam { get; }
        internal abstract Point2d PointAtParam(double param);

        // Parameter of the nearest point, kept within the curve's parameter range.
        internal double ClampedParameterOf(Point2d point)
        {
            return Math.Max(StartParam, Math.Min(EndParam, GetParameterOf(point)));
        }
    }

    public abstract class LinearEntity2d : Curve2d
    {
        internal readonly Point2d P0, P1;

        protected LinearEntity2d(Point2d p0, Point2d p1) { P0 = p0; P1 = p1; }

        internal abstract bool Bounded { get; }
        public Vector2d Direction { get { return P0.GetVectorTo(P1).GetNormal(); } }

        internal Vector2d LeftNormal { get { return Direction.RotateBy(Math.PI / 2); } }

        // Parameter of the foot of p: 0 at P0, 1 at P1.
        double ParamOf(Point2d p)
        {
            Vector2d d = P1 - P0, w = p - P0;
            double dd = d.X * d.X + d.Y * d.Y;
            return dd == 0 ? 0 : (d.X * w.X + d.Y * w.Y) / dd;
        }

        bool InRange(double t, double eps) { return !Bounded || (t >= -eps && t <= 1 + eps); }

        // Parameters run 0 at the first point to 1 at the second, on along the line beyond them.
        public override double GetParameterOf(Point2d point) { return ParamOf(point); }
        public override double GetLength(double fromParameter, double toParameter) { return Math.Abs(toParameter - fromParameter) * P0.GetDistanceTo(P1); }
        internal override double StartParam { get { return 0; } }
        internal override double EndParam { get { return 1; } }
        internal override Point2d PointAtParam(double param) { return P0 + (P1 - P0) * param; }

        public bool IsOn(Point2d p, Tolerance tol)
        {
            double t = ParamOf(p);
            Vector2d d = P1 - P0;
            Point2d foot = P0 + d * t;
            return foot.GetDistanceTo(p) <= tol.EqualPoint && InRange(t, tol.EqualPoint / d.Length);
        }

        public Point2d[] IntersectWith(LinearEntity2d other)
        {
            Vector2d d = P1 - P0, e = other.P1 - other.P0, w = other.P0 - P0;
            double den = d.X * e.Y - d.Y * e.X;
            if (Math.Abs(den) <= 1e-12 * d.Length * e.Length) return null;
            double t = (w.X * e.Y - w.Y * e.X) / den, u = (w.X * d.Y - w.Y * d.X) / den;
            double eps = Tolerance.Global.EqualPoint;
            if (!InRange(t, eps / d.Length) || !other.InRange(u, eps / e.Length)) return null;
            return new[] { P0 + d * t };
        }
    }

    public class Line2d : LinearEntity2d
    {
        public Line2d(Point2d point1, Point2d point2) : base(point1, point2)
        {
            if (point1.IsEqualTo(point2)) throw new ArgumentException("The two points must differ.");
        }

        internal override bool Bounded { get { return false; } }
        public override bool HasEndPoint { get { return false; } }
        public override Point2d StartPoint { get { throw new InvalidOperationException("A Line2d is unbounded."); } }
        public override Point2d EndPoint { get { throw new InvalidOperationException("A Line2d is unbounded."); } }

        public override Curve2d[] GetTrimmedOffset(double distance, OffsetCurveExtensionType extensionType)
        {
            Vector2d v = LeftNormal * distance;
            return new Curve2d[] { new Line2d(P0 + v, P1 + v) };
        }
    }

    public class LineSegment2d : LinearEntity2d
    {
        public LineSegment2d(Point2d startPoint, Point2d endPoint) : base(startPoint, endPoint) { }

        internal override bool Bounded { get { return true; } }
        public override Point2d StartPoint { get { return P0; } }
        public override Point2d EndPoint { get { return P1; } }
        public double Length { get { return P0.GetDistanceTo(P1); } }
        public Point2d MidPoint { get { return new Point2d((P0.X + P1.X) / 2, (P0.Y + P1.Y) / 2); } }

        public override Curve2d[] GetTrimmedOffset(double distance, OffsetCurveExtensionType extensionType)
        {
            Vector2d v = LeftNormal * distance;
            return new Curve2d[] { new LineSegment2d(P0 + v, P1 + v) };
        }
    }

    public class CircularArc2d : Curve2d
    {
        Point2d center;
        double radius, startAngle, endAngle;
        Vector2d refVec;
        bool isClockWise;

        // Angles are measured from refVec in the arc's own sense (clockwise when isClockWise).
        public CircularArc2d(Point2d center, double radius, double startAngle, double endAngle, Vector2d refVec, bool isClockWise)
        {
            if (radius <= 0) throw new ArgumentOutOfRangeException("radius");
            if (endAngle < startAngle) throw new ArgumentException("endAngle must not be less than startAngle.");
            this.center = center; this.radius = radius; this.startAngle = startAngle; this.endAngle = endAngle;
            this.refVec = refVec.GetNormal(); this.isClockWise = isClockWise;
        }

        public CircularArc2d(Point2d startPoint, Point2d point, Point2d endPoint)
        {
            Vector2d b = point - startPoint, c = endPoint - startPoint;
            double den = 2 * (b.X * c.Y - b.Y * c.X);
            if (Math.Abs(den) <= 1e-12 * b.Length * c.Length) throw new ArgumentException("The three points are collinear.");
            double bb = b.X * b.X + b.Y * b.Y, cc = c.X * c.X + c.Y * c.Y;
            center = startPoint + new Vector2d((c.Y * bb - b.Y * cc) / den, (b.X * cc - c.X * bb) / den);
            radius = center.GetDistanceTo(startPoint);
            refVec = Vector2d.XAxis;
            isClockWise = den < 0;
            startAngle = AngleOf(startPoint);
            endAngle = AngleOf(endPoint);
            if (endAngle <= startAngle) endAngle += Num.TwoPi;
        }

        double AngleOf(Point2d p)
        {
            double a = (p - center).Angle - refVec.Angle;
            return Num.Angle0To2Pi(isClockWise ? -a : a);
        }

        Point2d PointAt(double angle) { return center + refVec.RotateBy(isClockWise ? -angle : angle) * radius; }

        // The parameter is the angle; a point off the arc takes the angle of the nearer end's side.
        public override double GetParameterOf(Point2d point)
        {
            double a = AngleOf(point);
            while (a < startAngle) a += Num.TwoPi;
            while (a >= startAngle + Num.TwoPi) a -= Num.TwoPi;
            if (a > endAngle && a - endAngle > startAngle + Num.TwoPi - a) a -= Num.TwoPi;
            return a;
        }

        public override double GetLength(double fromParameter, double toParameter) { return radius * Math.Abs(toParameter - fromParameter); }
        internal override double StartParam { get { return startAngle; } }
        internal override double EndParam { get { return endAngle; } }
        internal override Point2d PointAtParam(double param) { return PointAt(param); }
        public Point2d EvaluatePoint(double param) { return PointAt(param); }

        public double StartAngle { get { return startAngle; } }
        public double EndAngle { get { return endAngle; } }
        public bool IsClockWise { get { return isClockWise; } }
        public override Point2d StartPoint { get { return PointAt(startAngle); } }
        public override Point2d EndPoint { get { return PointAt(endAngle); } }
        public double Length { get { return radius * (endAngle - startAngle); } }

        public override Curve2d[] GetTrimmedOffset(double distance, OffsetCurveExtensionType extensionType)
        {
            // Left of a counter-clockwise arc is towards the centre.
            double r = isClockWise ? radius + distance : radius - distance;
            if (r <= Tolerance.Global.EqualPoint) return new Curve2d[0];
            return new Curve2d[] { new CircularArc2d(center, r, startAngle, endAngle, refVec, isClockWise) };
        }
    }

    public class CompositeCurve2d : Curve2d
    {
        readonly Curve2d[] curves;

        public CompositeCurve2d(Curve2d[] curves)
        {
            if (curves == null || curves.Length == 0) throw new ArgumentException("At least one curve is needed.", "curves");
            this.curves = (Curve2d[])curves.Clone();
        }

        public Curve2d[] GetCurves() { return (Curve2d[])curves.Clone(); }

        // Piece i covers parameters i to i + 1; within it the piece's own parameter range is scaled
        // to that unit interval (for line segments the local parameter itself).
        internal override double StartParam { get { return 0; } }
        internal override double EndParam { get { return curves.Length; } }

        double ToLocal(int i, double param)
        {
            Curve2d c = curves[i];
            return c.StartParam + (param - i) * (c.EndParam - c.StartParam);
        }

        internal override Point2d PointAtParam(double param)
        {
            int i = Math.Max(0, Math.Min(curves.Length - 1, (int)Math.Floor(param)));
            return curves[i].PointAtParam(ToLocal(i, param));
        }

        public override double GetParameterOf(Point2d point)
        {
            int best = 0;
            double bestLocal = 0, bestDistance = double.MaxValue;
            for (int i = 0; i < curves.Length; i++)
            {
                double t = curves[i].ClampedParameterOf(point);
                double d = curves[i].PointAtParam(t).GetDistanceTo(point);
                if (d < bestDistance) { best = i; bestLocal = t; bestDistance = d; }
            }
            Curve2d c = curves[best];
            double span = c.EndParam - c.StartParam;
            return best + (span == 0 ? 0 : (bestLocal - c.StartParam) / span);
        }

        public override double GetLength(double fromParameter, double toParameter)
        {
            double lo = Math.Max(0, Math.Min(fromParameter, toParameter)), hi = Math.Min(curves.Length, Math.Max(fromParameter, toParameter));
            double length = 0;
            for (int i = 0; i < curves.Length; i++)
            {
                double a = Math.Max(lo, i), b = Math.Min(hi, i + 1);
                if (b > a) length += curves[i].GetLength(ToLocal(i, a), ToLocal(i, b));
            }
            return length;
        }
        public override Point2d StartPoint { get { return curves[0].StartPoint; } }
        public override Point2d EndPoint { get { return curves[curves.Length - 1].EndPoint; } }

        // Fillet makes consecutive offset line segments meet at their lines' intersection; pieces next to arcs are kept as they are.
        public override Curve2d[] GetTrimmedOffset(double distance, OffsetCurveExtensionType extensionType)
        {
            var pieces = new List<Curve2d>();
            foreach (Curve2d c in curves) pieces.AddRange(c.GetTrimmedOffset(distance, extensionType));
            if (pieces.Count == 0) return new Curve2d[0];
            if (extensionType != OffsetCurveExtensionType.Chamfer)
            {
                int n = pieces.Count;
                bool closed = n > 2 && StartPoint.IsEqualTo(EndPoint);
                for (int i = closed ? 0 : 1; i < n; i++)
                {
                    var a = pieces[(i + n - 1) % n] as LineSegment2d;
                    var b = pieces[i] as LineSegment2d;
                    if (a == null || b == null) continue;
                    Point2d[] x = new Line2d(a.StartPoint, a.EndPoint).IntersectWith(new Line2d(b.StartPoint, b.EndPoint));
                    if (x == null) continue;
                    if (!a.StartPoint.IsEqualTo(x[0])) pieces[(i + n - 1) % n] = new LineSegment2d(a.StartPoint, x[0]);
                    if (!b.EndPoint.IsEqualTo(x[0])) pieces[i] = new LineSegment2d(x[0], b.EndPoint);
                }
            }
            return new Curve2d[] { new CompositeCurve2d(pieces.ToArray()) };
        }
    }

    public abstract class Entity3d : Autodesk.AutoCAD.Runtime.RXObject
    {
    }

    public abstract class Curve3d : Entity3d
    {
    }

    public abstract class LinearEntity3d : Curve3d
    {
        internal readonly Point3d PointOnLine;
        internal readonly Vector3d Direction;

        protected LinearEntity3d(Point3d p0, Point3d p1)
        {
            if (p0.IsEqualTo(p1)) throw new ArgumentException("The two points must differ.");
            PointOnLine = p0;
            Direction = p0.GetVectorTo(p1).GetNormal();
        }

        public double GetDistanceTo(Point3d point)
        {
            return PointOnLine.GetVectorTo(point).CrossProduct(Direction).Length;
        }
    }

    public class Line3d : LinearEntity3d
    {
        public Line3d(Point3d point1, Point3d point2) : base(point1, point2) { }
    }

    public abstract class Surface : Entity3d
    {
    }

    public abstract class PlanarEntity : Surface
    {
        internal readonly Vector3d XAxis, YAxis;

        protected PlanarEntity(Vector3d normal)
        {
            if (normal.Length == 0) throw new ArgumentException("The normal must not be zero.", "normal");
            // In-plane X axis from AutoCAD's arbitrary axis algorithm (world X for a Z normal).
            Vector3d n = normal.GetNormal();
            XAxis = (Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64 ? Vector3d.YAxis : Vector3d.ZAxis).CrossProduct(n).GetNormal();
            YAxis = n.CrossProduct(XAxis);
        }
    }

    public class Plane : PlanarEntity
    {
        public Plane() : base(Vector3d.ZAxis) { }
    }
}
