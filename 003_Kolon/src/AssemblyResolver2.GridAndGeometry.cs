/*
 * Wrappers around string, WinForms and AutoCAD calls, each guarded by a pair of key arguments
 * whose XOR must equal a fixed constant. When the check passes, the wrapper makes the underlying
 * call: trim, substring, a property read or write, or drawing a line or polyline. Otherwise it
 * returns a fallback (null, default, true or one of its inputs) or skips the assignment. The
 * selector wrappers subtract a constant from the XOR and use the result as an index, choosing X or
 * Y, or row or column.
 */
using System;
using System.Security;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Kolon;
using LANTAVO.Main;

internal sealed partial class AssemblyResolver
{
	internal sealed partial class AssemblyResolver2
	{
		/// <summary>
		/// Returns null unless key1 XOR key2 equals 90, for example keys 0 and 90. The text
		/// argument must really be a string, or the cast throws.
		/// </summary>
		[SecuritySafeCritical]
		internal static string TrimEndChars<T0>(T0 text, char[] trimChars, char key1, char key2) where T0 : class
		{
			if ((key2 ^ key1) - 90 != 0)
			{
				return null;
			}
			return ((string)(object)text).TrimEnd(trimChars);
		}

		[SecuritySafeCritical]
		internal static string SubstringOf<T0>(T0 text, int startIndex, int length, char key1, int key2) where T0 : class
		{
			if ((key2 ^ key1) - 7 != 0)
			{
				return null;
			}
			return ((string)(object)text).Substring(startIndex, length);
		}

		[SecuritySafeCritical]
		internal static int GetMouseCoordinate<T0>(T0 args, int value, short key) where T0 : MouseEventArgs
		{
			// The offset (value XOR key) minus 17 picks the member: 0 returns X and 1 returns Y,
			// so value 17 with key 0 yields X. Any other offset returns value unchanged.
			switch ((value ^ key) - 17)
			{
			case 0:
				return args.X;
			case 1:
				return args.Y;
			default:
				return value;
			}
		}

		/// <summary>
		/// An offset of 0 returns RowIndex and 1 returns ColumnIndex. Any other offset returns the
		/// constant 3.
		/// </summary>
		[SecuritySafeCritical]
		internal static int GetCellIndex<T0>(T0 args, char key1, char key2) where T0 : DataGridViewCellEventArgs
		{
			switch ((key2 ^ key1) - 2)
			{
			case 0:
				return args.RowIndex;
			case 1:
				return args.ColumnIndex;
			default:
				return 3;
			}
		}

		/// <summary>
		/// This setter and the others below do nothing on a failed key check, so the property keeps
		/// its previous value.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetTabStop<T0>(T0 groupBox, bool tabStop, short key1, char key2) where T0 : GroupBox
		{
			if ((key2 ^ key1) - 65 == 0)
			{
				groupBox.TabStop = tabStop;
			}
		}

		[SecuritySafeCritical]
		internal static void SetFormattingEnabled<T0>(T0 listControl, bool enabled, short key1, short key2) where T0 : ListControl
		{
			if ((key1 ^ key2) - 105 == 0)
			{
				listControl.FormattingEnabled = enabled;
			}
		}

		[SecuritySafeCritical]
		internal static DataGridViewColumnCollection GetColumns<T0>(T0 grid, int key1, char key2) where T0 : DataGridView
		{
			if ((key1 ^ key2) - 94 != 0)
			{
				return null;
			}
			return grid.Columns;
		}

		[SecuritySafeCritical]
		internal static void SetContextMenu<T0, T1>(T0 control, T1 menu, int key1, short key2) where T0 : Control where T1 : ContextMenuStrip
		{
			if ((key2 ^ key1) - 107 == 0)
			{
				control.ContextMenuStrip = menu;
			}
		}

		[SecuritySafeCritical]
		internal static void SetColumnWidth<T0>(T0 column, int width, int key1, char key2) where T0 : DataGridViewColumn
		{
			if ((key2 ^ key1) - 79 == 0)
			{
				column.Width = width;
			}
		}

		/// <summary>
		/// T0 has no constraint, so any object, null included, can become the style's NullValue.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetNullValue<T0, T1>(T1 style, T0 value, int key1, int key2) where T1 : DataGridViewCellStyle
		{
			if ((key1 ^ key2) - 85 == 0)
			{
				style.NullValue = value;
			}
		}

		[SecuritySafeCritical]
		internal static void SetPadding<T0>(T0 style, Padding padding, short key1, short key2) where T0 : DataGridViewCellStyle
		{
			if ((key2 ^ key1) - 99 == 0)
			{
				style.Padding = padding;
			}
		}

		[SecuritySafeCritical]
		internal static ColBarPos GetTieDirection<T0>(T0 donati, int key1, int key2) where T0 : CDonati
		{
			if ((key1 ^ key2) - 77 != 0)
			{
				return default(ColBarPos);
			}
			return donati.TieDirection;
		}

		/// <summary>
		/// A failed key check returns true without drawing anything, so a true result alone does
		/// not show a line was added.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool AddLineBetween<T0>(Point3d start, Point3d end, T0 layer, char key1, short key2) where T0 : class
		{
			if ((key1 ^ key2) - 69 != 0)
			{
				return true;
			}
			return Utils.addLine(start, end, (string)(object)layer);
		}

		/// <summary>
		/// A failed key check returns end rather than the midpoint.
		/// </summary>
		[SecuritySafeCritical]
		internal static Point2d GetMidpoint(Point2d start, Point2d end, char key1, int key2)
		{
			if ((key2 ^ key1) - 38 != 0)
			{
				return end;
			}
			return Braviro.Acad.Ge.Midpoint(start, end);
		}

		/// <summary>
		/// Despite the name, this returns a coordinate: offset 0 gives X, offset 1 gives Y, and any
		/// other offset gives a fixed constant.
		/// </summary>
		[SecuritySafeCritical]
		internal static double GetPointLength(ref Point2d point, int key1, char key2)
		{
			switch ((key1 ^ key2) - 3)
			{
			case 0:
				return point.X;
			case 1:
				return point.Y;
			default:
				return 0.8979590864794167;
			}
		}

		/// <summary>
		/// A failed key check returns true without calling Poz.calcLen.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool HasLength(ref CDemir demir, short key1, char key2)
		{
			if ((key1 ^ key2) - 125 != 0)
			{
				return true;
			}
			return Poz.calcLen(ref demir);
		}

		/// <summary>
		/// A failed key check returns a default ObjectId and adds nothing. The layer argument must
		/// be a string.
		/// </summary>
		[SecuritySafeCritical]
		internal static ObjectId AddPolyline<T0, T1>(T0 demir, Point2d start, Point2d end, T1 layer, double width, bool closed, StructuralRole role, bool flag, int key1, char key2) where T0 : CDemir where T1 : class
		{
			if ((key1 ^ key2) - 122 != 0)
			{
				return default(ObjectId);
			}
			return Utils.addPlineEx(demir, start, end, (string)(object)layer, width, closed, role, flag);
		}
	}
}
