/*
 * Sets whether a dialog, cast to OpenFileDialog at run time, lets the user pick several files.
 */
using System.Windows.Forms;

namespace LANTAVO.Kiris
{
    public partial class fCopyMainAxis
    {
        internal static void SetMultiselect<T0>(T0 dialog, bool value, char key1, int key2) where T0 : class
        {
            ((OpenFileDialog)(object)dialog).Multiselect = value;
        }
    }
}
