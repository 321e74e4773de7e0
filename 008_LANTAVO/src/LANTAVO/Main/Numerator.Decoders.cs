using System;

namespace LANTAVO.Main
{
    public partial class Numerator
    {
        /// <summary>
        /// Hidden-text decoder whose table is not in the tree. Returns a stable token "$n" with
        /// n = id ^ key (the entry index); the type and object arguments are never read.
        /// </summary>
        internal static string DecodeText(int key, Type unused1, object unused2, int id)
        {
            return "$" + (id ^ key);
        }
    }
}
