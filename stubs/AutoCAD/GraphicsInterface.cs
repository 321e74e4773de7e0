// Stand-in for the AutoCAD graphics interface (Autodesk.AutoCAD.GraphicsInterface) used by jigs, written for this project.
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    /// <summary>
    /// Line and circle calls are only recorded as text in Drawn, with the circle's normal ignored;
    /// AutoCAD displays them instead.
    /// </summary>
    public abstract class Drawable : Autodesk.AutoCAD.Runtime.RXObject
    {
        protected Drawable(System.IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
    }

    // Records what was drawn in Drawn, e.g. "LINE 0,0,0 1,2,0" or "CIRCLE 0,0,0 2.5".
    public class Geometry : Autodesk.AutoCAD.Runtime.RXObject
    {
        public List<string> Drawn = new List<string>();

        static string S(double d) { return d.ToString(CultureInfo.InvariantCulture); }
        static string S(Point3d p) { return S(p.X) + "," + S(p.Y) + "," + S(p.Z); }

        public virtual bool WorldLine(Point3d startPoint, Point3d endPoint)
        {
            Drawn.Add("LINE " + S(startPoint) + " " + S(endPoint));
            return true;
        }

        public virtual bool Circle(Point3d center, double radius, Vector3d normal)
        {
            Drawn.Add("CIRCLE " + S(center) + " " + S(radius));
            return true;
        }
    }

    public class WorldGeometry : Geometry
    {
    }

    public class CommonDraw : Autodesk.AutoCAD.Runtime.RXObject
    {
    }

    public class WorldDraw : CommonDraw
    {
        readonly WorldGeometry geometry = new WorldGeometry();

        public WorldGeometry Geometry { get { return geometry; } }
    }
}
