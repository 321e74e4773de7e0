// The maker's Braviro.Acad library is missing from the tree; this is its geometry part: polar points,
// midpoints, rounding to a step and the segment lengths of a polyline.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Braviro.Acad
{
    /// <summary>Every caller passes the distance before the angle (radians, from the X axis).</summary>
    public static class Ge
    {
        public static Point2d acutPolar(Point2d pt, double distance, double angle)
        {
            return new Point2d(pt.X + distance * Math.Cos(angle), pt.Y + distance * Math.Sin(angle));
        }

        /// <summary>The point keeps its Z.</summary>
        public static Point3d acutPolar(Point3d pt, double distance, double angle)
        {
            return new Point3d(pt.X + distance * Math.Cos(angle), pt.Y + distance * Math.Sin(angle), pt.Z);
        }

        public static Point2d Midpoint(Point2d a, Point2d b) { return new Point2d((a.X + b.X) / 2, (a.Y + b.Y) / 2); }

        public static Point3d Midpoint(Point3d a, Point3d b) { return new Point3d((a.X + b.X) / 2, (a.Y + b.Y) / 2, (a.Z + b.Z) / 2); }
    }

    public static class GeometryExtensions
    {
        public static Point2d Midpoint(Point2d a, Point2d b) { return Ge.Midpoint(a, b); }
    }

    public static class Matematik
    {
        /// <summary>The nearest multiple of step (halves away from zero): 4999.6 to step 1 gives 5000; a step of 0 or less leaves the value.</summary>
        public static double RoundToNearest(double value, int step)
        {
            if (step <= 0) return value;
            return Math.Round(value / step, MidpointRounding.AwayFromZero) * step;
        }
    }

    public static class PLine
    {
        /// <summary>
        /// Fills lengths with the length of each segment of the polyline (arc length for a bulged
        /// segment, the closing segment too when it is closed); false when id is no polyline with a segment.
        /// </summary>
        public static bool GetSegmentLengths(ObjectId id, ref List<double> lengths)
        {
            if (lengths == null) lengths = new List<double>();
            lengths.Clear();
            if (id.IsNull || !id.IsValid || id.IsErased) return false;
            using (var tr = id.Database.TransactionManager.StartTransaction())
            {
                var pl = tr.GetObject(id, OpenMode.ForRead) as Polyline;
                if (pl != null)
                {
                    int n = pl.NumberOfVertices, segments = n < 2 ? 0 : pl.Closed ? n : n - 1;
                    for (int i = 0; i < segments; i++)
                    {
                        var type = pl.GetSegmentType(i);
                        lengths.Add(type == SegmentType.Arc ? pl.GetArcSegment2dAt(i).Length : type == SegmentType.Line ? pl.GetLineSegment2dAt(i).Length : 0);
                    }
                }
                tr.Commit();
            }
            return lengths.Count > 0;
        }
    }
}
