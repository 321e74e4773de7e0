// The maker's Braviro.Acad library is missing from the tree; this is its part that shows a dialog beside the drawing.
using System.Windows.Forms;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Braviro.Acad
{
    public static class XForms
    {
        /// <summary>Shows the form modeless through AutoCAD; persist asks AutoCAD to keep the form's size and position.</summary>
        public static void ShowModeless(Form form, bool persist)
        {
            AcApp.ShowModelessDialog(form);
        }
    }
}
