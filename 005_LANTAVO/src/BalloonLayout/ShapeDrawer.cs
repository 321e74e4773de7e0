using System.Drawing;
using System.Security;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace BalloonLayout
{
    /// <summary>Keyed helpers its callers name ShapeDrawer; nothing else of that class is in the tree.</summary>
    internal static class ShapeDrawer
    {
        [SecuritySafeCritical]
        internal static Image GetPictureImage<T0>(T0 pictureBox, int key1, int key2) where T0 : PictureBox
        {
            return pictureBox.Image;
        }

        [SecuritySafeCritical]
        internal static void SetTransparentColor<T0>(T0 bitmap, Color color, int key1, int key2) where T0 : Image
        {
            ((Bitmap)(object)bitmap).MakeTransparent(color);
        }

        [SecuritySafeCritical]
        internal static bool EvaluateQuantityText(string text, ref SBoyut quantity, int key1, int key2)
        {
            return Utils.evalQtyText(text, ref quantity);
        }

        [SecuritySafeCritical]
        internal static double GetLineLength<T0>(T0 line, int key1, char key2) where T0 : Line
        {
            return line.Length;
        }

        [SecuritySafeCritical]
        internal static int GetTotalQuantity<T0>(T0 rebar, char key1, char key2) where T0 : CDemir
        {
            return rebar.TotQty;
        }

        [SecuritySafeCritical]
        internal static void SetBalonLabelType<T0>(T0 balloon, uint labelType, char key1, int key2) where T0 : Braviro.Rebar.Balon
        {
            balloon.LblType = labelType;
        }
    }
}
