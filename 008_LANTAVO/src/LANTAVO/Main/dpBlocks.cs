/*
 * Holds two layer name constants and a static char buffer starting null.
 */
namespace LANTAVO.Main
{
    public static class dpBlocks
    {
        #region DPRO LAYERS

        public const string DPRO_AKSLBL = "AKS-ETK";
        public const string DPRO_KSTSYM = "TAL-KESIT";

        #endregion

        internal static char[] CharBuffer;
    }
}
