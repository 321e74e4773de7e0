using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using LANTAVO.Main;

namespace Properties
{
    /// <summary>
    /// Keyed proxies of fKolon ((key1 ^ key2) - C picks the branch, as in AssemblyResolver) and the
    /// grid images, whose resources are not in the tree.
    /// </summary>
    internal static partial class Resources2
    {
        /// <summary>94 Tan, 95 Cos, 96 Sqrt, 97 Abs.</summary>
        [SecuritySafeCritical]
        internal static double ApplyMathFunction(double value, int key1, int key2)
        {
            switch ((key1 ^ key2) - 94)
            {
                case 0: return Math.Tan(value);
                case 1: return Math.Cos(value);
                case 2: return Math.Sqrt(value);
                case 3: return Math.Abs(value);
                default: return 0.6931471805599453;
            }
        }

        /// <summary>Both key pairs its callers pass (97 and 849) read the cell at (col, row).</summary>
        [SecuritySafeCritical]
        internal static DataGridViewCell GetCellByName<T0>(T0 grid, int col, int row, int key1, int key2) where T0 : DataGridView
        {
            switch ((key1 ^ key2) - 97)
            {
                case 0:
                case 752:
                    return grid[col, row];
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static object GetCellValue<T0>(T0 cell, int key1, int key2) where T0 : DataGridViewCell
        {
            if ((key1 ^ key2) - 64 != 0) return null;
            return cell.Value;
        }

        /// <summary>109 X, 110 Y.</summary>
        [SecuritySafeCritical]
        internal static double GetCoordinate(ref Point3d point, int key1, int key2)
        {
            switch ((key1 ^ key2) - 109)
            {
                case 0: return point.X;
                case 1: return point.Y;
                default: return 0.41421356237309503;
            }
        }

        /// <summary>49 the combo index of the bottom seating, 50 that of the top seating.</summary>
        [SecuritySafeCritical]
        internal static int GetIndexValue(CKolon column, int key1, int key2)
        {
            switch ((key1 ^ key2) - 49)
            {
                case 0: return column.BottomIndex;
                case 1: return column.TopIndex;
                default: return -1;
            }
        }

        /// <summary>89 SymbolicSize, 90 Layout.</summary>
        [SecuritySafeCritical]
        internal static string GetLayoutText<T0>(T0 tie, int key1, int key2) where T0 : CColEtr
        {
            switch ((key1 ^ key2) - 89)
            {
                case 0: return tie.SymbolicSize;
                case 1: return tie.Layout;
                default: return null;
            }
        }

        /// <summary>
        /// The preview colours: 90 the division lines (as ValidateAndSave2 draws them), 91 the ties,
        /// 92 the column above, 93 the bars, 94 a bar under the mouse, 95 a selected bar, 96 the
        /// beams, 97 the section, 98 the axes, 99 the caption.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color GetNamedColor(int key1, int key2)
        {
            switch ((key1 ^ key2) - 90)
            {
                case 0: return Color.DarkGoldenrod;
                case 1: return Color.Blue;
                case 2: return Color.SteelBlue;
                case 3: return Color.Black;
                case 4: return Color.Orange;
                case 5: return Color.Red;
                case 6: return Color.SeaGreen;
                case 7: return Color.DimGray;
                case 8: return Color.Gray;
                case 9: return Color.Navy;
                default: return Color.Empty;
            }
        }

        /// <summary>39 XRepeat, 40 YRepeat.</summary>
        [SecuritySafeCritical]
        internal static int GetRepeatCount(CColEtr tie, int key1, int key2)
        {
            switch ((key1 ^ key2) - 39)
            {
                case 0: return tie.XRepeat;
                case 1: return tie.YRepeat;
                default: return 3;
            }
        }

        [SecuritySafeCritical]
        internal static bool GetRoundCorners<T0>(T0 project, int key1, int key2) where T0 : CProject
        {
            if ((key1 ^ key2) - 117 != 0) return false;
            return project.RoundCorners;
        }

        [SecuritySafeCritical]
        internal static double GetTextReal<T0>(T0 box, int key1, int key2) where T0 : Control
        {
            if ((key1 ^ key2) - 76 != 0) return 0.5;
            return XStr.getReal(box);
        }

        [SecuritySafeCritical]
        internal static bool IsObjectIdNull(ref ObjectId id, int key1, int key2)
        {
            if ((key1 ^ key2) - 36 != 0) return false;
            return id.IsNull;
        }

        [SecuritySafeCritical]
        internal static Point3d OffsetPoint(Point3d point, Vector3d offset, int key1, int key2)
        {
            if ((key1 ^ key2) - 46 != 0) return point;
            return point + offset;
        }

        /// <summary>86 the length of the text, 87 the text as a whole number.</summary>
        [SecuritySafeCritical]
        internal static int ParseLength<T0>(T0 text, int key1, int key2) where T0 : class
        {
            switch ((key1 ^ key2) - 86)
            {
                case 0: return ((string)(object)text).Length;
                case 1: return Convert.ToInt32((string)(object)text);
                default: return 7;
            }
        }

        [SecuritySafeCritical]
        internal static Vector3d ScaleVector(double factor, Vector3d vector, int key1, int key2)
        {
            if ((key1 ^ key2) - 82 != 0) return vector;
            return vector * factor;
        }

        [SecuritySafeCritical]
        internal static void SetBlockScale(BlockReference reference, Scale3d scale, int key1, int key2)
        {
            if ((key1 ^ key2) - 120 == 0) reference.ScaleFactors = scale;
        }

        [SecuritySafeCritical]
        internal static Color ToColor(int alpha, Color color, int key1, int key2)
        {
            if ((key1 ^ key2) - 33 != 0) return color;
            return Color.FromArgb(alpha, color);
        }

        // The four beam-row images of the grid (left, right, top, bottom beam); the bitmaps are
        // not in the tree, so each is a blank image of the grid's icon size.
        internal static Bitmap SaveBitmap() { return new Bitmap(16, 16); }
        internal static Bitmap CloseBitmap() { return new Bitmap(16, 16); }
        internal static Bitmap HelpBitmap() { return new Bitmap(16, 16); }
        internal static Bitmap OpenBitmap() { return new Bitmap(16, 16); }
    }
}
