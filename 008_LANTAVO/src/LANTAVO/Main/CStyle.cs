/*
 * Declares part of a partial class holding a public name string and integer.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using LANTAVO;

namespace LANTAVO.Main
{
    public partial class CStyle
    {
        public string Name;
        public int IVal;
    }
}
