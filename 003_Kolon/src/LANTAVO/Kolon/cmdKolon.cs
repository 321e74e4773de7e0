using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using Braviro.Acad;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Braviro.Acad;
using LANTAVO.Main;
using System.Windows.Forms;


namespace LANTAVO.Kolon
{
    public class cmdKolon
    {

        /// <summary>
        /// Modal means AutoCAD runs this only when no other command is active; users type
        /// KOL_KOLON.
        /// </summary>
        [CommandMethod("TAL_LANTAVO", "KOL_KOLON", CommandFlags.Modal)]
        public void cmd_KOL_KOLON()
        {
            // A fresh fKolon window is created on every run.
            Braviro.Acad.XForms.ShowModeless(new fKolon(), true);
        }

	}
}
