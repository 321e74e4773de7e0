using System;

namespace LANTAVO.Main
{
    /// <summary>
    /// Holds only the decoder the English licence texts are read through.
    /// </summary>
    internal static class EnglishLicenseStrings
    {
        /// <summary>
        /// Hidden-text decoder whose table is not in the tree. Returns a stable token "$n" with
        /// n = id ^ key (the entry index); the object and type arguments are never read.
        /// </summary>
        internal static string DecodeString(int id, object unused1, Type unused2, int key)
        {
            return "$" + (id ^ key);
        }
    }
}
