/*
 * Static forwarders on Section for resource lookup, block preparation and insertion, point
 * collections, and grid, combo box, tab, tool strip, button and control settings. Most of them
 * leave their two key arguments unread. PrepareAndInsertBlock and SetControlFlags instead choose
 * their action from the XOR of the two keys.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;

namespace LANTAVO.Kiris
{
    public partial class Section
    {
        /// <summary>
        /// The named resource; the pictures of the beam module are not in the tree, so a missing
        /// one is a blank picture of the previews' size.
        /// </summary>
        internal static object GetResourceObject<T0, T1, T2>(T2 manager, T0 name, T1 culture, char key1, int key2) where T0 : class where T1 : CultureInfo where T2 : ResourceManager
        {
            object value = null;
            try { value = manager.GetObject((string)(object)name, culture); }
            catch (MissingManifestResourceException) { }
            // A null from GetObject, or from the swallowed MissingManifestResourceException,
            // becomes a new blank 800 by 240 bitmap, so a completed call never returns null.
            return value ?? new Bitmap(800, 240);
        }

        /// <summary>Key xor 14 readies the block (copies it from its drawing file), 15 inserts it.</summary>
        internal static bool PrepareAndInsertBlock<T0>(T0 block, char key1, int key2) where T0 : Block
        {
            // Example: key1 'A' (65) with key2 79 gives 65 ^ 79 = 14, so prepareExt runs. Every
            // other result inserts the block, not only 15.
            if ((key1 ^ key2) == 14)
                return block.prepareExt();
            return block.insert();
        }

        internal static void InsertPoint<T0>(T0 points, int index, Point3d point, int key1, int key2) where T0 : Point3dCollection
        {
            // The new point takes position index, and the points after it move one place on.
            points.Insert(index, point);
        }

        internal static int GetPointCount<T0>(T0 points, char key1, int key2) where T0 : Point2dCollection
        {
            return points.Count;
        }

        internal static DataGridViewColumnCollection GetDataGridViewColumns<T0>(T0 grid, char key1, char key2) where T0 : DataGridView
        {
            return grid.Columns;
        }

        internal static DataGridViewCell GetCellAt<T0>(T0 grid, int column, int row, char key1, char key2) where T0 : DataGridView
        {
            // The indexer takes the column first, then the row.
            return grid[column, row];
        }

        internal static void ClearRows<T0>(T0 rows, int key1, int key2) where T0 : DataGridViewRowCollection
        {
            rows.Clear();
        }

        internal static int FindComboBoxItemIndex<T0, T1>(T1 comboBox, T0 text, int key1, char key2) where T0 : class where T1 : ComboBox
        {
            // name must be a string or null, or the cast throws; -1 comes back when no item
            // matches.
            return comboBox.FindStringExact((string)(object)text);
        }

        internal static TabPage GetSelectedTabPage<T0>(T0 tabs, int key1, int key2) where T0 : TabControl
        {
            return tabs.SelectedTab;
        }

        internal static void SetToolStripItemEnabled<T0>(T0 item, bool enabled, int key1, char key2) where T0 : ToolStripItem
        {
            item.Enabled = enabled;
        }

        internal static void SetButtonDialogResult<T0>(T0 button, DialogResult result, char key1, char key2) where T0 : Button
        {
            button.DialogResult = result;
        }

        /// <summary>Key xor 110 sets AutoSize, 111 Enabled.</summary>
        internal static void SetControlFlags<T0>(T0 control, bool value, int key1, char key2) where T0 : Control
        {
            // Subtracting 110 maps XOR 110 to case 0 and 111 to case 1. Example: 100 ^ '\n' (10) =
            // 110 sets AutoSize. Any other pair matches no case and changes nothing.
            switch ((key1 ^ key2) - 110)
            {
                case 0: control.AutoSize = value; break;
                case 1: control.Enabled = value; break;
            }
        }
    }
}
