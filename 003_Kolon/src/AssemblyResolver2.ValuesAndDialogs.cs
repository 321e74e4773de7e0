/*
 * Wraps single property reads, property writes, string formatting, message boxes and file-dialog
 * calls behind key checks. Each method XORs its two key arguments and subtracts a fixed constant.
 * It acts only when the result is zero, or, in the selector methods, uses the result as an offset
 * that picks one field or property. On a mismatch it returns null, false, DialogResult.None, a
 * default or a fixed number, or writes nothing. The methods share no state, so callers must pass
 * key pairs that fit each method's constant.
 */
using System;
using System.Security;
using System.Windows.Forms;
using LANTAVO.Main;
using Braviro.Acad;

internal sealed partial class AssemblyResolver
{
	internal sealed partial class AssemblyResolver2
	{
		[SecuritySafeCritical]
		internal static string FormatMessage<T0, T1>(T1 format, T0 argument, char keyA, short keyB) where T1 : class
		{
			// Proceeds only when keyB ^ keyA equals 9, for example keyA 'A' (65) with keyB 72
			// gives 65 ^ 72 = 9.
			if ((keyB ^ keyA) - 9 != 0)
			{
				return null;
			}
			// The generic format goes through object to string, so a format of any other reference
			// type throws InvalidCastException.
			return string.Format((string)(object)format, (object)argument);
		}

		[SecuritySafeCritical]
		internal static double GetSizeValue<T0>(T0 project, int keyA, int keyB) where T0 : CProject
		{
			// An XOR result of 114 reads TamBoyCm and 115 reads KolonLb. Any other result returns
			// a fixed constant instead of failing.
			switch ((keyA ^ keyB) - 114)
			{
			case 0:
				return project.TamBoyCm;
			case 1:
				return project.KolonLb;
			default:
				return 1.3081488578326828;
			}
		}

		[SecuritySafeCritical]
		internal static DpUnit GetUnits<T0>(T0 project, char keyA, short keyB) where T0 : CProject
		{
			if ((keyB ^ keyA) - 9 != 0)
			{
				return default(DpUnit);
			}
			return project.Units;
		}

		[SecuritySafeCritical]
		internal static DialogResult ShowMessage<T0>(T0 text, char keyA, char keyB) where T0 : class
		{
			if ((keyB ^ keyA) - 21 != 0)
			{
				return DialogResult.None;
			}
			// The cast to string throws InvalidCastException when text is not a string.
			return MessageBox.Show((string)(object)text);
		}

		[SecuritySafeCritical]
		internal static DialogResult ShowMessageWithOptions<T0, T1>(T0 text, T1 caption, MessageBoxButtons buttons, MessageBoxIcon icon, short keyA, short keyB) where T0 : class where T1 : class
		{
			if ((keyA ^ keyB) - 34 != 0)
			{
				return DialogResult.None;
			}
			return MessageBox.Show((string)(object)text, (string)(object)caption, buttons, icon);
		}

		[SecuritySafeCritical]
		internal static double GetLayoutValue<T0>(T0 column, int keyA, short keyB) where T0 : CKolon
		{
			// XOR results 51 through 60 map in order onto the ten fields below. For example, 55
			// gives offset 4 and returns LnL.
			switch ((keyA ^ keyB) - 51)
			{
			case 0:
				return column.Ln;
			case 1:
				return column.KirElevmax;
			case 2:
				return column.KirHt;
			case 3:
				return column.GapL;
			case 4:
				return column.LnL;
			case 5:
				return column.GapR;
			case 6:
				return column.LnR;
			case 7:
				return column.GapT;
			case 8:
				return column.LnT;
			case 9:
				return column.GapB;
			default:
				return 0.22300302726118987;
			}
		}

		[SecuritySafeCritical]
		internal static double GetLargerValue(double first, double second, char keyA, char keyB)
		{
			if ((keyB ^ keyA) - 113 != 0)
			{
				// A mismatch returns first unchanged, not a default value.
				return first;
			}
			return Math.Max(first, second);
		}

		[SecuritySafeCritical]
		internal static string FormatElevation(double elevation, char keyA, short keyB)
		{
			if ((keyA ^ keyB) - 127 != 0)
			{
				return null;
			}
			return XStr.formatElevation(elevation);
		}

		[SecuritySafeCritical]
		internal static void SetCellValue<T0, T1>(T0 cell, T1 value, int keyA, char keyB) where T0 : DataGridViewCell
		{
			// With mismatched keys the cell is left untouched and nothing signals it.
			if ((keyA ^ keyB) - 2 == 0)
			{
				cell.Value = (object)value;
			}
		}

		[SecuritySafeCritical]
		internal static bool GetKirFlag<T0>(T0 column, int keyA, char keyB) where T0 : CKolon
		{
			// Offsets 0 to 3 read hasKirL, hasKirR, hasKirT and hasKirB in that order. Other
			// results give false.
			switch ((keyA ^ keyB) - 70)
			{
			case 0:
				return column.hasKirL;
			case 1:
				return column.hasKirR;
			case 2:
				return column.hasKirT;
			case 3:
				return column.hasKirB;
			default:
				return false;
			}
		}

		[SecuritySafeCritical]
		internal static ComboBox.ObjectCollection GetItems<T0>(T0 comboBox, int keyA, int keyB) where T0 : ComboBox
		{
			if ((keyB ^ keyA) - 81 != 0)
			{
				return null;
			}
			return comboBox.Items;
		}

		[SecuritySafeCritical]
		internal static void SetItemText<T0, T1>(T1 item, T0 text, char keyA, short keyB) where T0 : class where T1 : TComboboxItem
		{
			if ((keyA ^ keyB) - 52 == 0)
			{
				item.Text = (string)(object)text;
			}
		}

		[SecuritySafeCritical]
		internal static void SetItemValue<T0, T1>(T1 item, T0 value, short keyA, char keyB) where T1 : TComboboxItem
		{
			if ((keyB ^ keyA) - 67 == 0)
			{
				item.Value = (object)value;
			}
		}

		[SecuritySafeCritical]
		internal static void SetRadioChecked<T0>(T0 radioButton, bool value, short keyA, char keyB) where T0 : RadioButton
		{
			// Offset 0 writes Checked and offset 1 writes TabStop, using the same value. Any other
			// offset changes nothing.
			switch ((keyA ^ keyB) - 16)
			{
			case 0:
				radioButton.Checked = value;
				break;
			case 1:
				radioButton.TabStop = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetFilterIndex<T0>(T0 dialog, int index, char keyA, char keyB) where T0 : FileDialog
		{
			if ((keyA ^ keyB) - 112 == 0)
			{
				dialog.FilterIndex = index;
			}
		}

		[SecuritySafeCritical]
		internal static DialogResult RunDialog<T0>(T0 dialog, int keyA, short keyB) where T0 : CommonDialog
		{
			// A mismatch returns None without opening the dialog. Otherwise ShowDialog blocks
			// until the user closes it.
			if ((keyB ^ keyA) - 76 != 0)
			{
				return DialogResult.None;
			}
			return dialog.ShowDialog();
		}

		[SecuritySafeCritical]
		internal static string GetFileName<T0>(T0 dialog, char keyA, short keyB) where T0 : FileDialog
		{
			// FileName is read only after a matching key pair, so callers should run RunDialog
			// first to get the chosen file.
			if ((keyB ^ keyA) - 81 != 0)
			{
				return null;
			}
			return dialog.FileName;
		}
	}
}
