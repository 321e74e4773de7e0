using System.Drawing;
using System.Windows.Forms;

namespace LANTAVO.Kiris
{
    public partial class fCopyMainAxis
    {
        internal static void SetAlignment<T0>(T0 format, StringAlignment alignment, char key1, char key2) where T0 : class
        {
            ((StringFormat)(object)format).Alignment = alignment;
        }

        internal static void SetLineAlignment<T0>(T0 format, StringAlignment alignment, char key1, char key2) where T0 : class
        {
            ((StringFormat)(object)format).LineAlignment = alignment;
        }

        internal static void SetMultiselect<T0>(T0 dialog, bool value, char key1, int key2) where T0 : class
        {
            ((OpenFileDialog)(object)dialog).Multiselect = value;
        }
    }
}
