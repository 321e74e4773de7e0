/*
 * Provides one shared string constant in a static partial class whose other parts can add more
 * entries.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using Braviro.Acad;
using Braviro.Rebar;
using Pick = Braviro.Acad.Pick;

namespace LANTAVO.Main
{
    public static partial class StringTables
    {
        /// <summary>
        /// Callers compile in this value as a const, so assemblies that use it must be rebuilt
        /// after changing it.
        /// </summary>
        public const string NODEF = "Yok";
    }
}
