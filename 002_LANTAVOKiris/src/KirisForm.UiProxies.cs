/*
 * Static helpers for KirisForm: one rebuilds text entries from shared character tables and
 * memoizes them by slot, and the rest each perform a single Windows Forms, AutoCAD geometry or
 * rebar-model operation. Every helper except the string lookup takes a key and a selector and acts
 * only when their XOR equals a fixed constant, otherwise returning a default value or doing
 * nothing. The string lookup reads the static members charTable, keyChars and secondResourceArray,
 * and writes each rebuilt string back into secondResourceArray so later calls that reach the same
 * slot skip the rebuild.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Braviro.Rebar;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        internal static string LookupCachedString(int id, Type type, int key)
        {
            // The tables are not in the tree: a stable token stands for the entry (see DESIGN.md).
            if (charTable == null)
                return "$" + (id ^ key);
            // The entry start is id XOR key XOR a fixed constant; the id and key must combine to
            // an index inside the table, or the array access throws.
            int offset = id ^ 26551060 ^ key;
            char[] table = (char[])charTable;
            // The cache slot comes from XORing the entry's first and third characters, so
            // different ids can share one cached string if their entries name the same slot.
            int slot = table[offset + 2] ^ table[offset];
            string[] cache = (string[])secondResourceArray;
            string cached = cache[slot];
            if (cached != null)
            {
                return cached;
            }

            char[] keyTable = (char[])keyChars;
            int position = offset;
            StringBuilder builder = new StringBuilder();
            // Entry layout: character 0 is the seed, character 1 is the header XOR seed, character
            // 2 holds slot data, and payload starts three characters in.
            char seed = table[position];
            int header = table[position + 1] ^ seed;
            position += 3;
            // Length keeps header bits 0-4 and moves bits 6-15 down one place; bit 5 is excluded.
            // For header 69 this gives 5 + 32 = 37.
            int length = header & 31 | (header & 65472) >> 1;
            if ((header & 32) != 0)
            {
                // When bit 5 is set, one more character extends the length by 15 bits, and the
                // payload start advances past it.
                length = length << 15 | table[position++] ^ seed;
            }
            // Characters are read from the payload's end backwards (i = 1 takes position + length
            // - 1), each XORed with the seed and a key character chosen modulo the key table's
            // length; a length of zero yields an empty string, which is cached too.
            for (int i = 1; i <= length; i++)
            {
                builder.Append((char)(seed ^ table[position + length - i] ^ keyTable[(i + position + 17) % keyTable.Length]));
            }
            cached = builder.ToString();
            cache[slot] = cached;
            return cached;
        }

        /// <summary>
        /// Casting through object to string throws for any non-string argument, while null passes
        /// through.
        /// </summary>
        internal static DialogResult ShowMessageDialog<T0, T1>(T0 text, T1 caption, short key, short selector) where T0 : class where T1 : class
        {
            if ((key ^ selector) == 38)
            {
                return MessageBox.Show((string)(object)text, (string)(object)caption);
            }
            return DialogResult.None;
        }

        internal static Point2d ComputePolarPoint(Point2d basePoint, double angle, double distance, char key, int selector)
        {
            if ((key ^ selector) == 51)
            {
                // On a selector mismatch the caller gets default(Point2d), the origin, with no
                // sign that nothing was computed.
                return Braviro.Acad.Ge.acutPolar(basePoint, angle, distance);
            }
            return default(Point2d);
        }

        internal static void ApplyBalonOptions<T0>(T0 balon, bool value, int key, int selector) where T0 : Balon
        {
            // The XOR result picks which Balon flag receives the value; any other result leaves
            // the balon unchanged.
            switch (key ^ selector)
            {
                case 5:
                    balon.InclBom = value;
                    break;
                case 6:
                    balon.IsGapDim = value;
                    break;
            }
        }

        internal static bool GetProjectFlag<T0>(T0 project, short key, char selector) where T0 : CProject
        {
            switch (key ^ selector)
            {
                case 14:
                    return project.RoundCorners;
                case 15:
                    return project.useMonDesc;
                // An unmatched selector yields true rather than false.
                default:
                    return true;
            }
        }

        internal static void SetPictureImage<T0, T1>(T1 pictureBox, T0 image, char key, short selector) where T0 : System.Drawing.Image where T1 : PictureBox
        {
            if ((selector ^ key) == 10)
            {
                pictureBox.Image = image;
            }
        }

        internal static System.Drawing.Color ResolveColor(int key, char selector)
        {
            switch (selector ^ key)
            {
                // For example key 1 with selector 'U' (85) gives 84 and returns Black; an
                // unmatched value gives Color.Empty.
                case 84:
                    return System.Drawing.Color.Black;
                case 85:
                    return System.Drawing.Color.White;
                case 86:
                    return SystemColors.Control;
                case 87:
                    return System.Drawing.Color.LightYellow;
                case 88:
                    return System.Drawing.Color.MintCream;
                default:
                    return default(System.Drawing.Color);
            }
        }

        internal static bool CompareReferences<T0, T1>(T0 first, T1 second, char key, short selector) where T0 : class where T1 : class
        {
            if ((selector ^ key) == 46)
            {
                // This is string inequality by value, so equal text in two distinct string objects
                // counts as the same.
                return (string)(object)first != (string)(object)second;
            }
            return false;
        }

        internal static DataGridViewCellCollection GetRowCells<T0>(T0 row, short key, int selector) where T0 : DataGridViewRow
        {
            // Returns null on mismatch, so callers that index the result directly would throw.
            if ((selector ^ key) == 107)
            {
                return row.Cells;
            }
            return null;
        }

        internal static DataGridViewCell GetGridCell<T0, T1>(T0 grid, T1 columnName, int rowIndex, short key, int selector) where T0 : DataGridView where T1 : class
        {
            if ((key ^ selector) == 59)
            {
                return grid[(string)(object)columnName, rowIndex];
            }
            return null;
        }

        internal static ComboBox.ObjectCollection GetComboItems<T0>(T0 comboBox, short key, char selector) where T0 : ComboBox
        {
            if ((selector ^ key) == 105)
            {
                return comboBox.Items;
            }
            return null;
        }

        internal static void SetColumnHeader<T0, T1>(T0 column, T1 text, char key, char selector) where T0 : DataGridViewColumn where T1 : class
        {
            // 62 sets the header text and 63 the tooltip; other values do nothing.
            switch (selector ^ key)
            {
                case 62:
                    column.HeaderText = (string)(object)text;
                    break;
                case 63:
                    column.ToolTipText = (string)(object)text;
                    break;
            }
        }

        internal static bool HasValidLength(ref CDemir bar, char key, short selector)
        {
            // The bar goes by reference so calcLen can update it; on mismatch it is not called and
            // false is returned.
            if ((key ^ selector) == 111)
            {
                return Poz.calcLen(ref bar);
            }
            return false;
        }

        internal static void SetPictureTabIndex<T0>(T0 pictureBox, int tabIndex, int key, int selector) where T0 : PictureBox
        {
            if ((selector ^ key) == 70)
            {
                pictureBox.TabIndex = tabIndex;
            }
        }

        internal static Vector3d GetXAxisVector(int key, char selector)
        {
            // default(Vector3d) is the zero vector, which is not a usable direction.
            if ((key ^ selector) == 102)
            {
                return Vector3d.XAxis;
            }
            return default(Vector3d);
        }

        internal static Vector3d GetZAxisVector(char key, short selector)
        {
            if ((selector ^ key) == 25)
            {
                return Vector3d.ZAxis;
            }
            return default(Vector3d);
        }
    }
}
