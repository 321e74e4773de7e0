namespace LANTAVO.Main
{
    using System.Drawing;
    using System.Security;

    public partial class SecDntJig
    {
        /// <summary>
        /// Alignment sets horizontal placement; LineAlignment in BalonJig sets vertical placement.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetAlignment<T0>(T0 format, StringAlignment alignment, int key1, int key2) where T0 : class
        {
            ((StringFormat)(object)format).Alignment = alignment;
        }
    }
}
