/*
 * Static forwarders through which the column form and command reach the AutoCAD editor, the
 * drawing, files and WinForms members. Each one compares key1 ^ key2 with a constant and forwards
 * the call when it matches. On a mismatch it either does nothing or returns a fixed fallback:
 * null, false, -1, 0, an empty value, or in a few cases a different member. ResourceResolver holds
 * a second group written the same way. The fallbacks can look like real results, so a caller
 * cannot always tell a mismatch from a genuine value.
 */
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using LANTAVO.Main;

namespace LANTAVO.Kolon
{
    /// <summary>
    /// Keyed proxies fKolon and Kolon call ((key1 ^ key2) - C picks the branch; a proxy whose
    /// callers all pass one pair forwards and returns a fixed value for any other pair).
    /// </summary>
    public partial class cmdKolon
    {
        [SecuritySafeCritical]
        internal static PromptResult DragJig(Editor editor, Jig jig, int key1, int key2)
        {
            // Only equal keys, whose XOR is zero, show the jig. Any other pair returns a null
            // PromptResult, which a caller has to check before reading its status.
            if ((key1 ^ key2) != 0) return null;
            return editor.Drag(jig);
        }

        /// <summary>109 the X axis, 110 the Y axis.</summary>
        [SecuritySafeCritical]
        internal static Vector3d GetAxisVector(int key1, int key2)
        {
            switch ((key1 ^ key2) - 109)
            {
                case 0: return Vector3d.XAxis;
                case 1: return Vector3d.YAxis;
                // Any pair other than 109 or 110 falls back to the Z axis rather than failing.
                default: return Vector3d.ZAxis;
            }
        }

        /// <summary>The dimension text of a bar size (Poz.getBoyutText).</summary>
        [SecuritySafeCritical]
        internal static string GetBackgroundImage(ref SBoyut size, int key1, int key2)
        {
            // A mismatch returns null instead of the size text.
            if ((key1 ^ key2) - 86 != 0) return null;
            return Poz.getBoyutText(size);
        }

        [SecuritySafeCritical]
        internal static Size GetControlSize<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            if ((key1 ^ key2) - 6 != 0) return Size.Empty;
            return control.Size;
        }

        [SecuritySafeCritical]
        internal static double GetDistance(ref Point2d from, Point2d to, int key1, int key2)
        {
            // A mismatch returns this fixed constant instead of a measured distance. A match
            // forwards to Point2d.GetDistanceTo, so (0,0) to (3,4) gives 5.
            if ((key1 ^ key2) - 81 != 0) return 0.7071067811865476;
            return from.GetDistanceTo(to);
        }

        [SecuritySafeCritical]
        internal static Point3d GetOrigin(int key1, int key2)
        {
            // A mismatch returns (1,1,0) rather than the origin.
            if ((key1 ^ key2) - 54 != 0) return new Point3d(1, 1, 0);
            return Point3d.Origin;
        }

        [SecuritySafeCritical]
        internal static int GetPointX(ref Point point, int key1, int key2)
        {
            // A mismatch reads the other coordinate: for Point(5,8) a matching pair gives 5 and
            // any other pair gives 8.
            if ((key1 ^ key2) - 35 != 0) return point.Y;
            return point.X;
        }

        [SecuritySafeCritical]
        internal static int GetTextBoxInt<T0>(T0 box, int key1, int key2) where T0 : Control
        {
            // -1 signals a mismatch; otherwise XStr.getInt reads the number from the control.
            if ((key1 ^ key2) - 84 != 0) return -1;
            return XStr.getInt(box);
        }

        [SecuritySafeCritical]
        internal static object OpenFileStream<T0>(T0 fileName, int key1, int key2) where T0 : class
        {
            if ((key1 ^ key2) - 122 != 0) return null;
            // The file is opened read-only with FileMode.Open, which throws when the file does not
            // exist. The stream is returned as object, so the caller casts it and must dispose it.
            return File.Open((string)(object)fileName, FileMode.Open, FileAccess.Read);
        }

        [SecuritySafeCritical]
        internal static void SetItemTag(ToolStripItem item, object tag, int key1, int key2)
        {
            if ((key1 ^ key2) - 10 == 0) item.Tag = tag;
        }

        [SecuritySafeCritical]
        internal static void SetProjectRevision<T0>(T0 project, int key1, int key2) where T0 : CProject
        {
            if ((key1 ^ key2) - 119 == 0) Utils.ArxSetRevision(project);
        }

        [SecuritySafeCritical]
        internal static object ToStringValue<T0>(T0 value, int key1, int key2)
        {
            if ((key1 ^ key2) - 27 != 0) return null;
            // For a reference type, a null value throws NullReferenceException here.
            return value.ToString();
        }

        [SecuritySafeCritical]
        internal static bool TryFocusControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            if ((key1 ^ key2) - 41 != 0) return false;
            // Control.Focus returns false when the control cannot take focus, for example when it
            // is hidden or disabled.
            return control.Focus();
        }

        internal static class ResourceResolver
        {
            [SecuritySafeCritical]
            internal static bool FileExists<T0>(T0 path, int key1, int key2) where T0 : class
            {
                if ((key1 ^ key2) - 103 != 0) return false;
                // File.Exists returns false, without throwing, for a null, empty or malformed
                // path.
                return File.Exists((string)(object)path);
            }

            [SecuritySafeCritical]
            internal static ToolStripItem GetClickedItem<T0>(T0 args, int key1, int key2) where T0 : ToolStripItemClickedEventArgs
            {
                if ((key1 ^ key2) - 71 != 0) return null;
                return args.ClickedItem;
            }

            [SecuritySafeCritical]
            internal static Point GetControlLocation<T0>(T0 control, int key1, int key2) where T0 : Control
            {
                if ((key1 ^ key2) - 17 != 0) return Point.Empty;
                // Point.Empty is (0,0).
                return control.Location;
            }

            [SecuritySafeCritical]
            internal static int GetControlWidth<T0>(T0 control, int key1, int key2) where T0 : Control
            {
                if ((key1 ^ key2) - 85 != 0) return 0;
                return control.Width;
            }

            /// <summary>The drawing of the active document.</summary>
            [SecuritySafeCritical]
            internal static Database GetDatabase(int key1, int key2)
            {
                if ((key1 ^ key2) - 30 != 0) return null;
                return Dbase.Database;
            }

            /// <summary>Both key pairs its callers pass (3 and 83) read the item's Value.</summary>
            [SecuritySafeCritical]
            internal static object GetItemValue<T0>(T0 item, int key1, int key2) where T0 : TComboboxItem
            {
                // A pair XOR-ing to 83 gives 83 - 3 = 80, so it lands on the case-80 label and
                // reads Value just like a pair XOR-ing to 3.
                switch ((key1 ^ key2) - 3)
                {
                    case 0:
                    case 80:
                        return item.Value;
                    default:
                        return null;
                }
            }

            [SecuritySafeCritical]
            internal static ObjectId GetNullObjectId(int key1, int key2)
            {
                // The keys are not read, and the result is always ObjectId.Null.
                return ObjectId.Null;
            }

            [SecuritySafeCritical]
            internal static int GetQuantity<T0>(T0 bar, int key1, int key2) where T0 : CDemir
            {
                // A mismatch returns 1, so a caller multiplying by the quantity keeps its value
                // unchanged.
                if ((key1 ^ key2) - 73 != 0) return 1;
                return bar.Qty;
            }

            [SecuritySafeCritical]
            internal static int GetSelectedIndex<T0>(T0 list, int key1, int key2) where T0 : ListControl
            {
                if ((key1 ^ key2) - 9 != 0) return -1;
                return list.SelectedIndex;
            }

            /// <summary>9 the height, 10 the width.</summary>
            [SecuritySafeCritical]
            internal static int GetSizeDimension(ref Size size, int key1, int key2)
            {
                switch ((key1 ^ key2) - 9)
                {
                    case 0: return size.Height;
                    case 1: return size.Width;
                    // Any pair other than 9 or 10 gives 0.
                    default: return 0;
                }
            }

            [SecuritySafeCritical]
            internal static void HideControl<T0>(T0 control, int key1, int key2) where T0 : Control
            {
                if ((key1 ^ key2) - 1 == 0) control.Hide();
            }

            /// <summary>Selects the menu item, so the drop-down shown next opens from it.</summary>
            [SecuritySafeCritical]
            internal static void PrepareDropDown<T0>(T0 item, int key1, int key2) where T0 : ToolStripDropDownItem
            {
                if ((key1 ^ key2) - 29 == 0) item.Select();
            }

            [SecuritySafeCritical]
            internal static void ResetPoints(Point2dCollection points, int key1, int key2)
            {
                // Clear empties the collection in place, so every holder of this same collection
                // sees it empty afterwards.
                if ((key1 ^ key2) - 46 == 0) points.Clear();
            }

            [SecuritySafeCritical]
            internal static void SetInsertLayer(Block block, string layer, int key1, int key2)
            {
                if ((key1 ^ key2) - 50 == 0) block.InsLayer = layer;
            }

            [SecuritySafeCritical]
            internal static void SetItemState<T0>(T0 item, bool enabled, int key1, int key2) where T0 : ToolStripItem
            {
                if ((key1 ^ key2) - 41 == 0) item.Enabled = enabled;
            }

            [SecuritySafeCritical]
            internal static void SetQuantity<T0>(T0 bar, int quantity, int key1, int key2) where T0 : CDemir
            {
                if ((key1 ^ key2) - 7 == 0) bar.Qty = quantity;
            }

            [SecuritySafeCritical]
            internal static void SetUnitsValue(XUnits units, double value, int key1, int key2)
            {
                if ((key1 ^ key2) - 79 == 0) units.CurrentValue = value;
            }

            [SecuritySafeCritical]
            internal static void SetVisible<T0>(T0 control, bool visible, int key1, int key2) where T0 : Control
            {
                if ((key1 ^ key2) - 24 == 0) control.Visible = visible;
            }

            [SecuritySafeCritical]
            internal static void WriteEditorMessage<T0, T1>(T0 editor, T1 format, object[] args, int key1, int key2) where T0 : Editor where T1 : class
            {
                // format must be a string at run time for the cast to succeed. args becomes the
                // params array of Editor.WriteMessage.
                if ((key1 ^ key2) - 101 == 0) editor.WriteMessage((string)(object)format, args);
            }
        }
    }
}
