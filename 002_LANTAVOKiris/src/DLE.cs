using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Braviro;
using Braviro.Acad;
using LANTAVO.Main;
using LANTAVO;

namespace LANTAVO.Kiris
{
    /// <summary>Named only as a type argument of the decoders; has no members.</summary>
    internal sealed class DLE { }
}
