using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace LANTAVO.Main
{
    public partial class EtikTip : System.Windows.Forms.Form
    {
        /// <summary>
        /// Hidden-text decoder whose table is not in the tree. Returns a stable token "$n" with
        /// n = id ^ key (the entry index), so a dictionary key saved and loaded under different
        /// argument pairs stays the same; the long and the type are never read.
        /// </summary>
        internal static string DecodeString(long unused1, int key, int id, Type unused2)
        {
            return "$" + (id ^ key);
        }

        /// <summary>
        /// Reads back the object stored under key in the named dictionary of db (null when absent).
        /// </summary>
        internal static object ReadDictionaryData(Database db, string dict, string key, string assmName)
        {
            return Braviro.Acad.XdBase.getDicData(db, dict, key, assmName);
        }

        /// <summary>
        /// Joins the two texts (a null part counts as empty); the keys choose nothing.
        /// </summary>
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : class where T1 : class
        {
            return string.Concat((string)(object)first, (string)(object)second);
        }

        /// <summary>
        /// The name of the assembly asked for. Its one caller passes a fixed key pair.
        /// </summary>
        internal static string GetEventArgsName<T0>(T0 args, int key1, char key2) where T0 : ResolveEventArgs
        {
            return args.Name;
        }
    }
}
