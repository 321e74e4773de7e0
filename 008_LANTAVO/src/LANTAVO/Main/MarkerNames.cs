/*
 * Holds five string name constants and a set of static forwarders to AutoCAD, WinForms, HASP and
 * BinaryReader members. Every forwarder ignores its trailing key arguments except GetAraText,
 * which uses them to pick which Balon property to read. The static constructor calls
 * fProject.RegisterResolvers() before any method here first runs.
 */
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Aladdin.HASP;
using Braviro.Rebar;
namespace LANTAVO.Main
{
	public static class MarkerNames
	{
		public const string AXISNAME = "XD_AXISNAME";

		public const string KIRTNAME = "XD_MARKKIRTEXT";

		public const string POZLABEL = "XD_POZLABEL";

		public const string SECTIOND = "XD_SECTION";

		public const string Positions = "TAL_XDPOZS";

		static MarkerNames()
		{
			// Reading the const names does not run this, since C# compiles constants into the
			// calling code; only calling a method does.
			fProject.RegisterResolvers();
		}

		internal static string ToStringOf<T0>(T0 value, short keyA, char keyB)
		{
			// Casting to object boxes value types; a null reference argument throws
			// NullReferenceException.
			return ((object)value).ToString();
		}

		internal static RXClass GetObjectClass(ref ObjectId id, short keyA, char keyB)
		{
			return id.ObjectClass;
		}

		internal static void SuspendControlLayout<T0>(T0 control, short keyA, short keyB) where T0 : Control
		{
			control.SuspendLayout();
		}

		internal static int AddRowIndex<T0>(T0 rows, int count, char keyA, char keyB) where T0 : DataGridViewRowCollection
		{
			return rows.Add(count);
		}

		internal static void WriteEditorMessage<T0, T1>(T1 editor, T0 message, int keyA, char keyB) where T0 : class where T1 : Editor
		{
			// The cast through object throws InvalidCastException unless message is a string or
			// null.
			editor.WriteMessage((string)(object)message);
		}

		internal static string GetAraText<T0>(T0 balon, int keyA, short keyB) where T0 : Balon
		{
			object text;
			// The keys select the property: keyA 1 and keyB 2 give 1^2=3, minus 3 is 0, so
			// AraText; keyA 1 and keyB 5 give 4, minus 3 is 1, so AraTxtEx; any other result
			// returns null.
			switch ((keyB ^ keyA) - 3)
			{
				case 0:
					text = balon.AraText;
					break;
				case 1:
					text = balon.AraTxtEx;
					break;
				default:
					text = null;
					break;
			}
			// Yields null rather than throwing if the chosen value is not a string.
			return text as string;
		}

		internal static void InsertTableRows<T0>(T0 table, int row, double height, int rows, int keyA, char keyB) where T0 : Table
		{
			table.InsertRows(row, height, rows);
		}

		internal static void InsertTableColumns<T0>(T0 table, int column, double width, int columns, char keyA, short keyB) where T0 : Table
		{
			table.InsertColumns(column, width, columns);
		}

		internal static void AddKeywordPair<T0, T1, T2>(T1 keywords, T2 globalName, T0 localName, char keyA, char keyB) where T0 : class where T1 : KeywordCollection where T2 : class
		{
			keywords.Add((string)(object)globalName, (string)(object)localName);
		}

		internal static HaspFeature GetDefaultFeature(short keyA, int keyB)
		{
			return HaspFeature.Default;
		}

		internal static HaspStatus DecryptWithStatus<T0>(T0 hasp, ref string data, int keyA, short keyB) where T0 : Hasp
		{
			// The outcome comes back as a status code, and data is passed by ref so the call can
			// replace the caller's string.
			return hasp.Decrypt(ref data);
		}

		internal static void DisposeReader<T0>(T0 reader, short keyA, char keyB) where T0 : BinaryReader
		{
			reader.Dispose();
		}

		internal static Color GetForeColor<T0>(T0 args, char keyA, short keyB) where T0 : DrawItemEventArgs
		{
			return args.ForeColor;
		}
	}
}
