/*
 * Registers an AutoCAD command that opens the fKolon form as a modeless window.
 */
using Autodesk.AutoCAD.Runtime;

namespace LANTAVO.Kolon
{
    public partial class cmdKolon
    {

        /// <summary>
        /// Modal keeps KOL_KOLON from running transparently inside another active command.
        /// </summary>
        [CommandMethod("TAL_LANTAVO", "KOL_KOLON", CommandFlags.Modal)]
        public void cmd_KOL_KOLON()
        {
            Braviro.Acad.XForms.ShowModeless(new fKolon(), true);
        }

	}
}
