namespace LANTAVO.Main
{
    using System.Drawing;
    using System.Security;

    public static partial class DicHelpers
    {
        /// <summary>
        /// Each argument is cast to its GDI+ type. Any mismatch throws InvalidCastException before
        /// anything is drawn.
        /// </summary>
        [SecuritySafeCritical]
        internal static void DrawText<T0, T1, T2, T3, T4>(T3 graphics, T0 text, T1 font, T2 brush, float x, float y, T4 format, int key1, int key2)
            where T0 : class where T1 : class where T2 : Brush where T3 : class where T4 : class
        {
            ((Graphics)(object)graphics).DrawString((string)(object)text, (Font)(object)font, brush, x, y, (StringFormat)(object)format);
        }
    }
}
