namespace LANTAVO.Main
{
    using System.Collections;
    using System.Security;
    using System.Text;
    using System.Windows.Forms;
    using Autodesk.AutoCAD.DatabaseServices;
    using Braviro.Acad;

    public partial class ABlock
    {
        /// <summary>
        /// The cast through object accepts any reference type. A non-string layer throws
        /// InvalidCastException, and a null one reaches the Layer setter as null.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetLayer<T0, T1>(T0 entity, T1 layer, int key1, int key2) where T0 : Entity where T1 : class
        {
            entity.Layer = (string)(object)layer;
        }

        [SecuritySafeCritical]
        internal static ColumnsCollection GetColumns<T0>(T0 table, int key1, int key2) where T0 : Table
        {
            return table.Columns;
        }

        /// <summary>
        /// (key1 ^ key2) - 71 selects the count: 0 AderU, 1 AderA.
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetAderValue(CProject project, int key1, int key2)
        {
            // For example, key1 = 70 and key2 = 1 give 71, so AderU is returned, and a result of
            // 72 returns AderA. Any other pair returns 0, which looks the same as a stored zero.
            switch ((key1 ^ key2) - 71)
            {
                case 0:
                    return project.AderU;
                case 1:
                    return project.AderA;
                default:
                    return 0;
            }
        }

        [SecuritySafeCritical]
        internal static int GetCelikIndex(CProject project, int key1, int key2)
        {
            return project.CelikIdx;
        }

        [SecuritySafeCritical]
        internal static void SetKolBetIndex(CProject project, int index, int key1, int key2)
        {
            project.KolBetIdx = index;
        }

        [SecuritySafeCritical]
        internal static int CountItems<T0>(T0 collection, int key1, int key2) where T0 : ObjectIdCollection
        {
            return collection.Count;
        }

        [SecuritySafeCritical]
        internal static object GetSelectedItem(ComboBox combo, int key1, int key2)
        {
            return combo.SelectedItem;
        }

        [SecuritySafeCritical]
        internal static Encoding GetUnicodeEncoding(int key1, int key2)
        {
            return Encoding.Unicode;
        }

        /// <summary>
        /// Hashtable.ContainsKey throws ArgumentNullException for a null key.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool HasKey<T0, T1>(T0 table, T1 key, int key1, int key2) where T0 : Hashtable
        {
            return table.ContainsKey(key);
        }

        [SecuritySafeCritical]
        internal static void SetDimensionStyle<T0>(T0 dimension, ObjectId styleId, int key1, int key2) where T0 : Dimension
        {
            dimension.DimensionStyle = styleId;
        }

        /// <summary>
        /// Copies the layers of the style drawing into the target, as the text, dimension and table
        /// style imports beside it do.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool ImportLayer(Database from, Database to)
        {
            // The result of importLayer is passed back unchanged.
            return SymTbl.importLayer(from, to);
        }
    }
}
