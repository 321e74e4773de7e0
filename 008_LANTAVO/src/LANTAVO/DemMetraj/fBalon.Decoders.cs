using System;

namespace LANTAVO.DemMetraj
{
    public partial class fBalon
    {
        /// <summary>
        /// Hidden-text decoder whose table is not in the tree. Returns a stable token "$n" with
        /// n = id ^ key (the entry index); the type is never read.
        /// </summary>
        internal static string ResolveLabel(int key, Type unused, int id)
        {
            return "$" + (id ^ key);
        }
    }
}
