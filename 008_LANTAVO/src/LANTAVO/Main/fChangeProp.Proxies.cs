namespace LANTAVO.Main
{
    using System.Collections;
    using System.Security;
    using System.Windows.Forms;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;
    using Braviro.Rebar;

    public partial class fChangeProp
    {
        [SecuritySafeCritical]
        internal static Database GetWorkingDatabase(int key1, int key2)
        {
            // This can differ from the active document's database while another database is being
            // worked on.
            return HostApplicationServices.WorkingDatabase;
        }

        /// <summary>
        /// (key1 ^ key2) - 27 selects the layer: 0 CizgiLay, 1 PozBalLay.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetDonatiText<T0>(T0 donati, string layer, int key1, int key2) where T0 : Donati
        {
            // A result of 27 sets CizgiLay and 28 sets PozBalLay; for example, key1 = 24 and key2
            // = 3 give 27. Other results change nothing.
            switch ((key1 ^ key2) - 27)
            {
                case 0:
                    donati.CizgiLay = layer;
                    break;
                case 1:
                    donati.PozBalLay = layer;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static double GetParameterAtPoint(Curve2d curve, Point2d point, int key1, int key2)
        {
            return curve.GetParameterOf(point);
        }

        [SecuritySafeCritical]
        internal static object GetEntryValue(ref DictionaryEntry entry, int key1, int key2)
        {
            return entry.Value;
        }

        [SecuritySafeCritical]
        internal static int GetBetonIndex(CProject project, int key1, int key2)
        {
            return project.BetonIdx;
        }

        [SecuritySafeCritical]
        internal static string GetKontrolText(CProject project, int key1, int key2)
        {
            return project.Kontrol;
        }

        [SecuritySafeCritical]
        internal static Vector3d GetPolylineNormal<T0>(T0 polyline, int key1, int key2) where T0 : Polyline
        {
            return polyline.Normal;
        }

        [SecuritySafeCritical]
        internal static DialogResult ShowModalDialog(Form dialog, IWin32Window owner, int key1, int key2)
        {
            // The owner and dialog are passed in the reverse of this method's parameter order.
            // Passing true keeps the dialog's size and position between showings.
            return Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(owner, dialog, true);
        }
    }
}
