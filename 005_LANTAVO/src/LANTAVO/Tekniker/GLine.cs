using System;
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;

using LANTAVO.Main;
using Braviro;
using Braviro.Acad;
using Braviro.Rebar;

namespace LANTAVO.Tekniker
{
  /// <summary>
  /// A Line indicates a gridline for a LANTAVO
  /// </summary>
  public partial class GLine
  {
    /// <summary>
    /// Object Handle
    /// </summary>
    public ObjectId Id;
    /// <summary>
    /// The start point of the gridline (not the bubble)
    /// </summary>
    public Point3d Start;
    /// <summary>
    /// The end point of the gridline (not the bubble)
    /// </summary>
    public Point3d End;
  }
}
