/*
 * Gathers thin wrappers around AutoCAD, Windows Forms and resource-manager calls, plus three text
 * style name constants. Each wrapper except GetOrigin2d takes two extra key arguments. It makes
 * the wrapped call only when the XOR of the keys minus that method's own constant is zero.
 * Otherwise it returns a fixed fallback or leaves its target untouched. The methods share no
 * state, and the static constructor runs fProject.RegisterResolvers before any method is first
 * called.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Braviro;
using Braviro.Acad;
using Braviro.Rebar;

namespace LANTAVO.Main
{
	public static class dpTextStyle
	{
		/// <summary>
		/// The runtime runs this once, before the first method call on the class, so resolver
		/// registration always precedes the wrappers.
		/// </summary>
		static dpTextStyle()
		{
			fProject.RegisterResolvers();
		}

		/// <summary>
		/// These constants are compiled into callers, so reading them does not trigger the static
		/// constructor.
		/// </summary>
		public const string DPRO_ARIAL = "DPRO-ARIAL";

		public const string DPRO_ISO = "DPRO-ISO";

		public const string DPRO_RUS = "DPRO-RUS";

		internal static object GetResourceObject<T0, T1, T2>(T2 resources, T0 name, T1 culture, char key1, char key2)
			where T0 : class
			where T1 : System.Globalization.CultureInfo
			where T2 : System.Resources.ResourceManager
		{
			// The call goes ahead only when key1 XOR key2 equals 55; for example 'A' (65) and 'v'
			// (118) give 55, and any other pair returns null.
			if ((key1 ^ key2) - 55 != 0)
			{
				return null;
			}
			// The double cast throws InvalidCastException if name is not actually a string.
			return resources.GetObject((string)(object)name, culture);
		}

		internal static bool HasBlock<T0, T1>(T0 database, T1 blockName, ref Autodesk.AutoCAD.DatabaseServices.ObjectId blockId, char key1, short key2)
			where T0 : Autodesk.AutoCAD.DatabaseServices.Database
			where T1 : class
		{
			if ((key2 ^ key1) - 78 != 0)
			{
				// On a key mismatch this reports true without a lookup, and blockId keeps whatever
				// value the caller passed in.
				return true;
			}
			return Braviro.Acad.Block.hasBlock(database, (string)(object)blockName, ref blockId);
		}

		internal static bool StringMatches<T0, T1>(T0 text, T1 pattern, char key1, char key2)
			where T0 : class
			where T1 : class
		{
			// An offset of 0 selects exact equality and an offset of 1 selects a substring test,
			// so keys whose XOR is 68 use Contains; any other offset returns true.
			switch ((key2 ^ key1) - 67)
			{
				case 0:
					return (string)(object)text == (string)(object)pattern;
				case 1:
					return ((string)(object)text).Contains((string)(object)pattern);
				default:
					return true;
			}
		}

		internal static int FindComboItem<T0, T1>(T0 comboBox, T1 text, short key1, int key2)
			where T0 : System.Windows.Forms.ComboBox
			where T1 : class
		{
			if ((key2 ^ key1) - 105 != 0)
			{
				// A mismatch yields 13 rather than the -1 that FindString returns for no match, so
				// callers cannot tell the two apart by sign.
				return 13;
			}
			return comboBox.FindString((string)(object)text);
		}

		internal static object GetResourceValue<T0, T1>(T0 resources, T1 name, short key1, short key2)
			where T0 : System.Resources.ResourceManager
			where T1 : class
		{
			if ((key2 ^ key1) - 86 != 0)
			{
				return null;
			}
			return resources.GetObject((string)(object)name);
		}

		internal static Autodesk.AutoCAD.Geometry.Point2d GetOrigin2d(char key1, int key2)
		{
			return Autodesk.AutoCAD.Geometry.Point2d.Origin;
		}

		internal static void AbortTransaction<T0>(T0 transaction, char key1, int key2)
			where T0 : Autodesk.AutoCAD.DatabaseServices.Transaction
		{
			// Without a key match the transaction is left open, and committing or disposing it
			// remains the caller's job.
			if ((key1 ^ key2) - 39 == 0)
			{
				transaction.Abort();
			}
		}

		internal static void ApplyTabIndex<T0>(T0 pictureBox, int tabIndex, int key1, int key2)
			where T0 : System.Windows.Forms.PictureBox
		{
			if ((key2 ^ key1) - 44 == 0)
			{
				pictureBox.TabIndex = tabIndex;
			}
		}

		internal static string GetAssemblyName(char key1, char key2)
		{
			// A key XOR of 70 yields CKesit.AssmName, 71 yields CProject.AssmName, and anything
			// else yields null.
			switch ((key2 ^ key1) - 70)
			{
				case 0:
					return CKesit.AssmName;
				case 1:
					return CProject.AssmName;
				default:
					return null;
			}
		}

		internal static void ConfigureNumericalOptions<T0>(T0 options, bool value, char key1, short key2)
			where T0 : Autodesk.AutoCAD.EditorInput.PromptNumericalOptions
		{
			// A key XOR of 110 sets AllowNone and 111 sets UseDefaultValue; any other value
			// changes nothing.
			switch ((key2 ^ key1) - 110)
			{
				case 0:
					options.AllowNone = value;
					break;
				case 1:
					options.UseDefaultValue = value;
					break;
			}
		}

		internal static void SetTableStyle<T0>(T0 table, Autodesk.AutoCAD.DatabaseServices.ObjectId tableStyleId, short key1, short key2)
			where T0 : Autodesk.AutoCAD.DatabaseServices.Table
		{
			if ((key1 ^ key2) - 71 == 0)
			{
				table.TableStyle = tableStyleId;
			}
		}

		internal static void ConfigurePointOptions<T0>(T0 options, bool useBasePoint, int key1, int key2)
			where T0 : Autodesk.AutoCAD.EditorInput.PromptPointOptions
		{
			if ((key1 ^ key2) - 57 == 0)
			{
				options.UseBasePoint = useBasePoint;
			}
		}

		internal static void ConfigureCornerOptions<T0>(T0 options, bool allowNone, short key1, short key2)
			where T0 : Autodesk.AutoCAD.EditorInput.PromptCornerOptions
		{
			if ((key2 ^ key1) - 114 == 0)
			{
				options.AllowNone = allowNone;
			}
		}

		internal static bool IsGapDimension<T0>(T0 balloon, short key1, int key2)
			where T0 : Braviro.Rebar.Balon
		{
			if ((key1 ^ key2) - 87 != 0)
			{
				return true;
			}
			return balloon.IsGapDim;
		}

		internal static void DrawToolTipBackground<T0>(T0 e, char key1, int key2)
			where T0 : System.Windows.Forms.DrawToolTipEventArgs
		{
			if ((key2 ^ key1) - 71 == 0)
			{
				e.DrawBackground();
			}
		}

		internal static bool HasWorldLine<T0>(T0 geometry, Autodesk.AutoCAD.Geometry.Point3d startPoint, Autodesk.AutoCAD.Geometry.Point3d endPoint, char key1, char key2)
			where T0 : Autodesk.AutoCAD.GraphicsInterface.Geometry
		{
			// A mismatch returns false and draws nothing.
			if ((key2 ^ key1) - 69 != 0)
			{
				return false;
			}
			return geometry.WorldLine(startPoint, endPoint);
		}

		/// <summary>
		/// Auto layout lets the runtime reorder the three doubles, so the struct cannot be
		/// marshaled to native code.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct Triple
		{
			internal double Ordinate1;
			internal double Ordinate2;
			internal double Ordinate3;
		}
	}
}
