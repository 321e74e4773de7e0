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
}
