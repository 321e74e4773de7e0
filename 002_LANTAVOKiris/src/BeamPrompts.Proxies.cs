/*
 * Returns the graphics object's visible clip bounds; both key arguments are ignored.
 */
using System.Drawing;

namespace LANTAVO.Kiris
{
    public static partial class BeamPrompts
    {
        internal static RectangleF GetVisibleBounds(Graphics graphics, char key1, int key2)
        {
            return graphics.VisibleClipBounds;
        }
    }
}
