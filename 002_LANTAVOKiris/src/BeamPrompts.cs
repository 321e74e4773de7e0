/*
 * Holds the Turkish command-line prompts and messages for the beam commands. It also holds a set
 * of thin static helpers, each of which forwards one call to a WinForms, AutoCAD or collection
 * member. Most helpers take two extra key arguments and ignore them. SetControlText,
 * GetPointCoordinate and SetSelectionColors XOR their keys and subtract an offset to choose which
 * member to read or set. The nested BeamForm and TextPromptForm only declare control fields and an
 * empty constructor, so every field starts as null.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using LANTAVO.Main;
using LANTAVO.Kiris;
namespace LANTAVO.Kiris
{
	public static partial class BeamPrompts
	{
		/// <summary>
		/// The prompt tells the user that ENTER means a virtual axis, so an empty reply is a
		/// meaningful answer here rather than a cancel.
		/// </summary>
		public const string PMAXISNM = "\nBoyuna (ana) aks ismi için yazı gösterin (sanal aks için ENTER'e basın):";
		public const string PKAXISNM = "\nKiriş ekseni ismi için bir yazı gösterin:";
		public const string PKAXISLN = "\nKiriş eksen çizgisini gösterin:";
		public const string GETAKSA1 = "\nKolon kenarı-eksen mesafesi (sol, a1):";
		public const string GETAKSA2 = "\nKolon kenarı-eksen mesafesi (sağ, a2):";
		public const string GKIRELEV = "\nKiriş kotunu girin:";
		public const string KIRWIDTH = "\nKiriş genişliğini girin:";
		public const string KIRDIMPK = "\nKiriş ölçü yazısını gösterin:";
		public const string PDUMLBLP = "\nSanal kiriş etiketi için yerleşim noktası:";
		public const string PKIRAKSL = "\nKirişin sol eksenini gösterin:";
		public const string PKIRAKSR = "\nKirişin sağ eksenini gösterin:";
		public const string RMSELLIN = "\nEksen için sadece çizgi seçebilirsiniz!";
		public const string PKIRLENG = "\nKiriş uzunluğunu gösterin:";
		public const string KIRDIMTX = "\nKiriş boyutunu (BxH) formatında girin:";
		public const string KIRDIMHT = "\nKiriş yüksekliğini girin:";
		public const string KIRSNAME = "\nKiriş ismini girin:";
		public const string KIROTURM = "\nKiriş otorma tipini girin:";
		/// <summary>
		/// The elevation uses a two-section custom format: 1.5 prints as "+1.50", -0.25 as "-0.25",
		/// and zero takes the first section, giving "+0.00".
		/// </summary>
		public const string KIRSTATS = "\nAna aks:{0}, Kot:{1:+0.00;-0.00}, Boyut:{2}/{3}.";
		public const string USINGDWG = "\nGeçerli şablon çizim yüklendi ({0}).";
		public const string ENTKONEB = "\nKonsol kirişin etriyesi bölge uzunluğu:";
		public const string SELSECTN = "\nKesit sembolü seçin:";
		/// <summary>
		/// Placeholder {1} appears twice, so arguments ("S1", "A") give "S1: A-A kesiti.".
		/// </summary>
		public const string SECTINFO = "\n{0}: {1}-{1} kesiti.";
		public const string SECINSPT = "\nKesit yerleşim noktasını gösterin:";
		internal const string PosLabelPrompt = "\nPoz etiketi seçin:";
		internal const string LabelOrderPrompt = "\nEtiket sırası (1 ve ya 2 olabilir):";
		internal const string LabelPointPrompt = "\nEtiket yerleşim noktasını gösterin:";
		/// <summary>
		/// Unlike the prompts above, this message has no leading newline.
		/// </summary>
		internal const string AllDimensionsUnitMessage = "Tüm ölçüler {0} cinsinden girilmelidir!";

		/// <summary>
		/// The argument is cast to string, so a non-string argument throws InvalidCastException and
		/// null throws NullReferenceException.
		/// </summary>
		internal static int GetStringLength<T0>(T0 text, short keyA, short keyB) where T0 : class
		{
			return ((string)(object)text).Length;
		}

		internal static void SetControlText<T0, T1>(T0 control, T1 text, short keyA, char keyB) where T0 : Control where T1 : class
		{
			// The XOR of the keys minus 72 chooses the member. For example, keyA 0 with keyB 'H'
			// (72) gives 0 and sets Text, and keyA 1 gives 1 and sets Name. Any other result
			// changes nothing.
			switch ((keyB ^ keyA) - 72)
			{
				case 0:
					control.Text = (string)(object)text;
					break;
				case 1:
					control.Name = (string)(object)text;
					break;
			}
		}

		/// <summary>
		/// Returns Focus's own result, which is false when the control cannot take focus, such as
		/// when it is hidden or disabled.
		/// </summary>
		internal static bool TryFocusControl<T0>(T0 control, char keyA, char keyB) where T0 : Control
		{
			return control.Focus();
		}

		internal static double GetPointCoordinate(ref Point3d point, int keyA, int keyB)
		{
			// Y is returned only when keyA XOR keyB equals 116, for example 116 and 0. Every other
			// pair returns X, and Z is read through GetPointZ instead.
			return (keyA ^ keyB) - 115 == 1 ? point.Y : point.X;
		}

		internal static void SetRadioTabStop<T0>(T0 radio, bool tabStop, short keyA, short keyB) where T0 : RadioButton
		{
			radio.TabStop = tabStop;
		}

		internal static void SetButtonVisualStyle<T0>(T0 button, bool useVisualStyle, int keyA, int keyB) where T0 : ButtonBase
		{
			button.UseVisualStyleBackColor = useVisualStyle;
		}

		internal static int GetQuantity<T0>(T0 bar, int keyA, int keyB) where T0 : CDemir
		{
			return bar.Qty;
		}

		internal static StringEnumerator GetStringEnumerator<T0>(T0 collection, short keyA, char keyB) where T0 : StringCollection
		{
			return collection.GetEnumerator();
		}

		internal static void SetQuantity<T0>(T0 bar, int quantity, short keyA, short keyB) where T0 : CDemir
		{
			bar.Qty = quantity;
		}

		internal static object GetCellValue<T0>(T0 cell, short keyA, short keyB) where T0 : DataGridViewCell
		{
			return cell.Value;
		}

		internal static char[] ConvertToCharArray<T0>(T0 text, int keyA, int keyB) where T0 : class
		{
			return ((string)(object)text).ToCharArray();
		}

		internal static void HideControl<T0>(T0 control, int keyA, int keyB) where T0 : Control
		{
			control.Hide();
		}

		internal static int GetColumnIndex<T0>(T0 args, short keyA, char keyB) where T0 : DataGridViewCellEventArgs
		{
			return args.ColumnIndex;
		}

		internal static void RemoveRowAt<T0>(T0 rows, int index, char keyA, char keyB) where T0 : DataGridViewRowCollection
		{
			rows.RemoveAt(index);
		}

		internal static DataGridViewCell GetCellByName<T0, T1>(T0 cells, T1 columnName, char keyA, char keyB) where T0 : DataGridViewCellCollection where T1 : class
		{
			// Looks the cell up by column name, and the indexer throws ArgumentException when no
			// column has that name.
			return cells[(string)(object)columnName];
		}

		internal static void SetToolStripItemText<T0, T1>(T1 item, T0 text, int keyA, char keyB) where T0 : class where T1 : ToolStripItem
		{
			item.Text = (string)(object)text;
		}

		internal static void AddColumns<T0>(T0 columns, DataGridViewColumn[] newColumns, int keyA, char keyB) where T0 : DataGridViewColumnCollection
		{
			columns.AddRange(newColumns);
		}

		internal static void SetBandCellStyle<T0, T1>(T0 band, T1 style, short keyA, char keyB) where T0 : DataGridViewBand where T1 : DataGridViewCellStyle
		{
			band.DefaultCellStyle = style;
		}

		internal static double GetPointZ(ref Point3d point, short keyA, char keyB)
		{
			return point.Z;
		}

		internal static Vector3d ScaleVector(Vector3d vector, double factor, int keyA, char keyB)
		{
			// Multiplies each component by the factor, so a factor of -1 reverses the direction
			// and 0 gives the zero vector.
			return vector * factor;
		}

		internal static void SetControlPadding<T0>(T0 control, Padding padding, short keyA, int keyB) where T0 : Control
		{
			control.Padding = padding;
		}

		internal static void SetTabPageIndex<T0>(T0 page, int index, char keyA, short keyB) where T0 : TabPage
		{
			page.TabIndex = index;
		}

		internal static void SetSelectionColors<T0>(T0 style, Color color, int keyA, short keyB) where T0 : DataGridViewCellStyle
		{
			// The XOR of the keys minus 54 chooses the colour: keyA 54 with keyB 0 sets
			// SelectionBackColor, keyA 55 with keyB 0 sets SelectionForeColor, and any other pair
			// changes nothing.
			switch ((keyB ^ keyA) - 54)
			{
				case 0:
					style.SelectionBackColor = color;
					break;
				case 1:
					style.SelectionForeColor = color;
					break;
			}
		}

		internal static int ConvertToInt<T0>(T0 value, short keyA, char keyB)
		{
			// Convert.ToInt32 rounds fractional values to the nearest even integer, so 2.5 becomes
			// 2 and 3.5 becomes 4. Null gives 0 and a non-numeric string throws FormatException.
			return Convert.ToInt32(value);
		}

		internal static void SetTextAlignmentPoint<T0>(T0 text, Point3d point, char keyA, short keyB) where T0 : DBText
		{
			text.AlignmentPoint = point;
		}

		internal static void SetTextHeight<T0>(T0 text, double height, short keyA, int keyB) where T0 : DBText
		{
			text.Height = height;
		}

		internal static string ConvertCodePointToString(int codePoint, char keyA, char keyB)
		{
			// Code points above 0xFFFF come back as a two-char surrogate pair. Values in the
			// surrogate range or above 0x10FFFF throw ArgumentOutOfRangeException.
			return char.ConvertFromUtf32(codePoint);
		}

		internal static KeywordCollection GetPromptKeywords<T0>(T0 options, char keyA, short keyB) where T0 : PromptOptions
		{
			return options.Keywords;
		}

		internal static bool TryParseDouble<T0>(T0 text, ref double result, int keyA, short keyB) where T0 : class
		{
			// Parses with the current culture's number format. On failure it returns false and
			// overwrites result with 0, because the ref is passed on as out.
			return double.TryParse((string)(object)text, out result);
		}

		internal static void SetFilterIndex<T0>(T0 dialog, int index, int keyA, char keyB) where T0 : FileDialog
		{
			dialog.FilterIndex = index;
		}

		/// <summary>
		/// Yields null if Clone returns an object that is not an CAks, because "as" does not
		/// throw.
		/// </summary>
		internal static CAks CloneAxis<T0>(T0 axis, int keyA, short keyB) where T0 : CAks
		{
			return axis.Clone() as CAks;
		}

		/// <summary>
		/// Holds a beam and the group boxes, radio buttons, text boxes, labels, check box and
		/// button of a dialog. It does not derive from Form, and all of its fields stay null until
		/// they are assigned.
		/// </summary>
		internal sealed class BeamForm
		{
			internal CKiris beam;
			internal IContainer components;
			internal RadioButton firstRadioButton;
			internal GroupBox firstGroupBox;
			internal RadioButton secondRadioButton;
			internal TextBox firstTextBox;
			internal GroupBox secondGroupBox;
			internal Label firstLabel;
			internal TextBox secondTextBox;
			internal Button confirmButton;
			internal GroupBox thirdGroupBox;
			internal Label secondLabel;
			internal Label thirdLabel;
			internal TextBox thirdTextBox;
			internal Label fourthLabel;
			internal TextBox fourthTextBox;
			internal CheckBox optionCheckBox;
			internal Label fifthLabel;

			internal BeamForm()
			{
			}
		}

		/// <summary>
		/// Holds a value text box, a prompt label and a note text box. It is not a Form subclass,
		/// and its fields start as null.
		/// </summary>
		internal sealed class TextPromptForm
		{
			internal TextBox valueTextBox;
			internal Label promptLabel;
			internal TextBox noteTextBox;

			internal TextPromptForm()
			{
			}
		}
	}
}
