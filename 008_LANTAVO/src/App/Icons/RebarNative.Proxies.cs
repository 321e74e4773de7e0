namespace App.Icons
{
    using System.Drawing;
    using System.Security;

    internal partial class RebarNative
    {
        [SecuritySafeCritical]
        internal static void DrawLine<T0, T1>(T1 graphics, T0 pen, Point start, Point end, int key1, int key2) where T0 : class where T1 : class
        {
            ((Graphics)(object)graphics).DrawLine((Pen)(object)pen, start, end);
        }
    }
}
