namespace LANTAVO.Main
{
    public static partial class StringTables
    {
        /// <summary>
        /// Hidden-text decoder whose table is not in the tree. Returns a stable token "$n" with
        /// n = id ^ key (the entry index), so equal texts stay equal; the char and object
        /// arguments are never read.
        /// </summary>
        internal static string DecodeString(int id, char unused1, int key, object unused2)
        {
            return "$" + (id ^ key);
        }
    }
}
