/*
 * Reads one pixel of an image through a cast to Bitmap; key1 and key2 do not affect the result.
 */
using System.Drawing;
using System.Security;

namespace LANTAVO.Tekniker
{
    public partial class cmdMetraj
    {
        [SecuritySafeCritical]
        internal static Color GetPixelAt<T0>(T0 bitmap, int x, int y, char key1, char key2) where T0 : Image
        {
            return ((Bitmap)(object)bitmap).GetPixel(x, y);
        }
    }
}
