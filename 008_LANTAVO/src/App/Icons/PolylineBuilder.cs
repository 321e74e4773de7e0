/*
 * Builds a six-vertex 2D polyline on a given layer from start to end, with a zigzag break mark
 * past the midpoint, and adds it to the database's current space. All spacing is scaled by a unit
 * factor read once.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Braviro.Acad;
using LANTAVO.Main;

namespace App.Icons
{
  class PolylineBuilder
  {
    private static double unitScale;

    /// <summary>
    /// Runs once per process, so later changes to ProjectGlobals.UnitScale are not picked up.
    /// </summary>
    static PolylineBuilder()
    {
      unitScale = ProjectGlobals.UnitScale;
    }

    internal static ObjectId CreateLayerPolyline(Point3d start, Point3d end, string layer, Database database)
    {
      Point2d endPoint;
      Vector2d direction, normal;
      Point2d breakStart, breakUpper, breakLower, breakEnd;

      Point2d startPoint = new Point2d(RebarNative.GetPointX(ref start, '\u0330', '\u0348'), DbReacKir.ReadPointY(ref start, 857, 873));

      endPoint = new Point2d(RebarNative.GetPointX(ref end, '\u02E3', '\u029B'), DbReacKir.ReadPointY(ref end, 799, 815));

      Vector2d axis = fLisans.GetAxisVector(208, 140);
      Vector2d span = EnglishHeaders.PointDifference(endPoint, startPoint, 51, 84);
      direction = LayProp.RotateVector(ref axis, CLabel.ComputeAngle(ref span, 206, 214), '\u00BC', '\u00F7');

      // Rotating by π/2 gives the perpendicular used for the zigzag's side offsets.
      normal = LayProp.RotateVector(ref direction, 1.5707963267948966, '\\', '\u0017');

      startPoint = BlockPlacementJig.OffsetPoint2d(startPoint, 10d * unitScale * direction, '\u0362', '\u036E');

      endPoint = DocReac.OffsetPoint(endPoint, 10d * unitScale * direction, 950, 915);

      // Break geometry, along direction from breakStart, with unitScale 1: upper is 2 along and 5
      // to one side, lower is 6 along and 5 to the other side, end is 8 along.
      breakStart = TableTemplate.ComputeMidpoint(startPoint, endPoint, 868, '\u0364');
      breakStart = BlockPlacementJig.OffsetPoint2d(breakStart, 4d * unitScale * direction, '\u0224', '\u0228');

      breakUpper = DocReac.OffsetPoint(breakStart, 2d * unitScale * direction, 281, 316);

      breakUpper = DocReac.OffsetPoint(breakUpper, 5d * unitScale * normal, 932, 897);

      breakLower = DocReac.OffsetPoint(breakStart, 6d * unitScale * direction, 235, 206);

      breakLower -= 5d * unitScale * normal;
      breakEnd = breakStart + 8d * unitScale * direction;

      Polyline pl = new Polyline();
      pl.Layer = layer;
      // Zero bulge and widths keep every segment straight and thin.
      pl.AddVertexAt(0, startPoint, 0d, 0d, 0d);
      pl.AddVertexAt(1, breakStart, 0d, 0d, 0d);
      pl.AddVertexAt(2, breakUpper, 0d, 0d, 0d);
      pl.AddVertexAt(3, breakLower, 0d, 0d, 0d);
      pl.AddVertexAt(4, breakEnd, 0d, 0d, 0d);
      pl.AddVertexAt(5, endPoint, 0d, 0d, 0d);

      return SymTbl.AddToCurrentSpaceAndClose(pl, database);
    }
  }
}
