/*
 * Static forwarders that fEtriye calls for form, grid, dialog, drawing and text operations, each
 * taking two key arguments after its real parameters. Only PrepareControl and SetDimensionPoints
 * read the keys, XOR-ing them to choose a branch. Every other helper ignores them and forwards to
 * one member or call. TryParseQuantity is the one helper with logic of its own: it parses a typed
 * bar count into an SBoyut.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class fEtriye
    {
        /// <summary>Key xor 55 suspends the form's layout (designer start), 56 shows the form again.</summary>
        internal static void PrepareControl<T0>(T0 form, char key1, char key2) where T0 : Form
        {
            // An XOR result other than 55 or 56 matches no case, so the call does nothing.
            switch ((key1 ^ key2) - 55)
            {
                case 0: form.SuspendLayout(); break;
                case 1: form.Show(); break;
            }
        }

        internal static ObjectId AddEntityToSpace(Entity entity, Database db, char key1, int key2)
        {
            // The keys are ignored, and the result is whatever SymTbl.AddToCurrentSpaceAndClose
            // returns for the entity.
            return SymTbl.AddToCurrentSpaceAndClose(entity, db);
        }

        internal static string GetAssemblyName(char key1, int key2)
        {
            return CKirGrp.AssmName;
        }

        internal static double GetPointDistance(ref Point2d point, Point2d other, int key1, char key2)
        {
            return point.GetDistanceTo(other);
        }

        internal static DataGridViewRowCollection GetRows<T0>(T0 grid, char key1, int key2) where T0 : DataGridView
        {
            return grid.Rows;
        }

        internal static object GetBandTag<T0>(T0 band, int key1, char key2) where T0 : DataGridViewBand
        {
            return band.Tag;
        }

        internal static void SetBandTag<T0>(T0 band, object tag, int key1, char key2) where T0 : DataGridViewBand
        {
            band.Tag = tag;
        }

        internal static object GetTagValue<T0>(T0 control, char key1, char key2) where T0 : Control
        {
            return control.Tag;
        }

        internal static bool PrepareBlock<T0>(T0 block, char key1, char key2) where T0 : Block
        {
            return block.prepare();
        }

        internal static int ReadIntFromBox<T0>(T0 box, int key1, char key2) where T0 : Control
        {
            return XStr.getInt(box);
        }

        internal static void ResetComboBox<T0>(T0 comboBox, int key1, int key2) where T0 : ComboBox
        {
            comboBox.ResetText();
        }

        /// <summary>Key xor 125 sets the first extension line point, 126 the second, 127 the dimension line point.</summary>
        internal static void SetDimensionPoints<T0>(T0 dimension, Point3d point, int key1, int key2) where T0 : RotatedDimension
        {
            // An XOR result outside 125 to 127 leaves the dimension unchanged.
            switch ((key1 ^ key2) - 125)
            {
                case 0: dimension.XLine1Point = point; break;
                case 1: dimension.XLine2Point = point; break;
                case 2: dimension.DimLinePoint = point; break;
            }
        }

        internal static void SetFileFilter<T0, T1>(T1 dialog, T0 filter, int key1, int key2) where T0 : class where T1 : FileDialog
        {
            // The double cast only works when filter is a string at run time. A null filter passes
            // through as null, and any other type throws InvalidCastException.
            dialog.Filter = (string)(object)filter;
        }

        internal static void SetRestoreDirectory<T0>(T0 dialog, bool value, int key1, int key2) where T0 : FileDialog
        {
            dialog.RestoreDirectory = value;
        }

        internal static string TrimString(string text, char[] chars, char key1, int key2)
        {
            // Only leading characters from chars are removed, and trailing ones stay. With a null
            // or empty chars array, TrimStart strips leading white space instead.
            return text.TrimStart(chars);
        }

        /// <summary>Reads a quantity "n" or "r x n" (rows times bars) into Max and Multiplier; false when it is no number.</summary>
        internal static bool TryParseQuantity<T0>(T0 text, ref SBoyut quantity, int key1, int key2) where T0 : class
        {
            // Upper-casing lets a lower-case x separate the parts too, so "3x12" splits into "3"
            // and "12".
            string[] parts = ((string)(object)text).ToUpperInvariant().Split('X');
            int rows = 1, count;
            // More than one X is rejected. With a single part, rows keeps its default of 1, so
            // "12" gives rows 1 and count 12. " 3 x 12 " parses as rows 3 and count 12, and "abc"
            // returns false.
            if (parts.Length > 2 || (parts.Length == 2 && !int.TryParse(parts[0].Trim(), out rows)) || !int.TryParse(parts[parts.Length - 1].Trim(), out count))
                return false;
            // quantity is written only after both numbers parse, so a false result leaves the
            // caller's SBoyut unchanged.
            quantity.Multiplier = rows;
            // Min is set to the count as well as Max.
            quantity.Min = quantity.Max = count;
            return true;
        }
    }
}
