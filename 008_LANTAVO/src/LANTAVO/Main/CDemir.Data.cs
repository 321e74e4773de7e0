namespace LANTAVO.Main
{
    public partial class CDemir
    {
        /// <summary>Shared byte table that the keyed helpers read and rewrite; it carries no bar data.</summary>
        internal static byte[] ByteTable = new byte[256];
    }
}
