/*
 * Wraps single calls into AutoCAD, Windows Forms and project members as static generic helpers
 * that each take two extra arguments, key and mode. Every helper computes key XOR mode and
 * subtracts its own constant. It performs the wrapped call only when that result selects a case.
 * Otherwise it returns a fixed fallback (null, true, false, MouseButtons.None or a number) or does
 * nothing. The helpers share no state, and the static constructor calls fProject.RegisterResolvers
 * before any of them runs.
 */
using System;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using LANTAVO.Main;
using Braviro.Acad;

internal sealed partial class AssemblyResolver
{
	[SecuritySafeCritical]
	static AssemblyResolver()
	{
		// The runtime runs this once, before the first helper is used.
		fProject.RegisterResolvers();
	}

	[SecuritySafeCritical]
	internal static bool AreAssembliesDifferent<T0, T1>(T0 first, T1 second, char key, int mode) where T0 : Assembly where T1 : Assembly
	{
		// This is zero only when key equals mode, for example key 'A' (65) with mode 65. Any other
		// pair reports the assemblies as not different.
		if ((key ^ mode) != 0)
			return false;
		Assembly left = first;
		Assembly right = second;
		return left != right;
	}

	[SecuritySafeCritical]
	internal static bool HasProject<T0>(T0 database, char key, short mode) where T0 : Database
	{
		// A non-matching pair returns true without consulting the database.
		if (((mode ^ key) - 62) != 0)
			return true;
		return Utils.dicGetProject(database);
	}

	[SecuritySafeCritical]
	internal static void UndoDocument<T0>(T0 reactor, char key, short mode) where T0 : DocReac
	{
		if (((key ^ mode) - 97) == 0)
			reactor.Undo();
	}

	[SecuritySafeCritical]
	internal static string GetErrorMessage<T0>(T0 exception, char key, char mode) where T0 : Exception
	{
		if (((mode ^ key) - 47) != 0)
			return null;
		return exception.Message;
	}

	[SecuritySafeCritical]
	internal static bool TextMatches<T0, T1>(T1 text, T0 value, short key, char mode) where T0 : class where T1 : class
	{
		switch ((mode ^ key) - 31)
		{
			case 0:
				// The as casts give null for non-string arguments, so two non-strings compare as
				// equal.
				return (text as string) == (value as string);
			case 1:
				// These hard casts throw InvalidCastException if either argument is not a string.
				return ((string)(object)text).StartsWith((string)(object)value);
			default:
				return true;
		}
	}

	[SecuritySafeCritical]
	internal static EDistanceUnits GetDistanceUnits<T0>(T0 project, short key, short mode) where T0 : CProject
	{
		if (((key ^ mode) - 84) != 0)
			return default(EDistanceUnits);
		return project.AsXUnits;
	}

	[SecuritySafeCritical]
	internal static double GetCmfFactor(short key, short mode)
	{
		if (((key ^ mode) - 84) != 0)
			return 0.5200895337939271;
		return ProjectGlobals.UnitScale;
	}

	[SecuritySafeCritical]
	internal static string GetControlLabel<T0>(T0 control, int key, short mode) where T0 : Control
	{
		// For example, key 118 with mode 0 gives 118 − 117 = 1, so the helper returns Name.
		switch ((mode ^ key) - 117)
		{
			case 0:
				return control.Text;
			case 1:
				return control.Name;
			default:
				return null;
		}
	}

	[SecuritySafeCritical]
	internal static void SelectAllText<T0>(T0 textBox, int key, int mode) where T0 : TextBoxBase
	{
		if (((mode ^ key) - 43) == 0)
			textBox.SelectAll();
	}

	[SecuritySafeCritical]
	internal static double ParseNumber<T0>(T0 text, int key, short mode) where T0 : class
	{
		switch ((mode ^ key) - 104)
		{
			case 0:
				return Convert.ToDouble(text as string);
			case 1:
				return XStr.getNumeric(text as string);
			default:
				return 0.029991632967852393;
		}
	}

	[SecuritySafeCritical]
	internal static void SetSelectedIndex<T0>(T0 list, int index, char key, short mode) where T0 : ListControl
	{
		if (((key ^ mode) - 35) == 0)
			list.SelectedIndex = index;
	}

	[SecuritySafeCritical]
	internal static double GetValueInMeters<T0>(T0 units, char key, int mode) where T0 : XUnits
	{
		switch ((key ^ mode) - 17)
		{
			case 0:
				return units.ToMeters;
			case 1:
				return units.CurrentValue;
			default:
				return 0.4533629750139655;
		}
	}

	[SecuritySafeCritical]
	internal static string FormatText<T0, T1, T2>(T2 format, T0 arg0, T1 arg1, char key, int mode) where T2 : class
	{
		if (((key ^ mode) - 113) != 0)
			return null;
		// string.Format throws if the format is null, which includes a non-string format.
		return string.Format(format as string, arg0, arg1);
	}

	[SecuritySafeCritical]
	internal static void ApplyDialogOptions<T0>(T0 dialog, bool value, short key, char mode) where T0 : FileDialog
	{
		// Each call sets at most one option. Results 0, 1 and 2 select the three properties, and
		// any other result leaves the dialog unchanged.
		switch ((key ^ mode) - 65)
		{
			case 0:
				dialog.RestoreDirectory = value;
				break;
			case 1:
				dialog.AddExtension = value;
				break;
			case 2:
				dialog.CheckPathExists = value;
				break;
		}
	}

	[SecuritySafeCritical]
	internal static char[] ConvertToChars<T0>(T0 text, int key, short mode) where T0 : class
	{
		if (((mode ^ key) - 116) != 0)
			return null;
		return ((string)(object)text).ToCharArray();
	}

	[SecuritySafeCritical]
	internal static object GetItemTag<T0>(T0 item, short key, short mode) where T0 : ToolStripItem
	{
		if (((mode ^ key) - 107) != 0)
			return null;
		return item.Tag;
	}

	[SecuritySafeCritical]
	internal static object GetSelectedItem<T0>(T0 comboBox, char key, int mode) where T0 : ComboBox
	{
		if (((key ^ mode) - 21) != 0)
			return null;
		return comboBox.SelectedItem;
	}

	[SecuritySafeCritical]
	internal static MouseButtons GetMouseButton<T0>(T0 args, char key, int mode) where T0 : MouseEventArgs
	{
		if (((mode ^ key) - 43) != 0)
			return MouseButtons.None;
		return args.Button;
	}
}
