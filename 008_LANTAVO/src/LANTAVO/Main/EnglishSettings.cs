/*
 * Supplies English display strings and string arrays by overriding ResourceBase properties: the
 * array properties pass LocalizedLabels members through, and each single string comes from one of
 * five resolver calls given fixed numeric arguments. The static constructor calls
 * fProject.RegisterResolvers before any member of the type is first used. A group of internal
 * static helpers each wraps one member access on an AutoCAD, Windows Forms, HASP or rebar object.
 * Each helper runs that access only when the XOR of its two key arguments, minus a constant, gives
 * an expected value. Otherwise it returns a fallback value or does nothing.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;
using Aladdin.HASP;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Main
{
	/// <summary>
	/// Two nested classes at the end hold fields only and have no behaviour.
	/// </summary>
	public class EnglishSettings : ResourceBase
	{
		public override string DisplayName
		{
			get {
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(1, typeof(Position.Coordinate), 966128331);
			}
		}

		public override string[] METBAL
		{
			get {
				return LocalizedLabels.METBAL;
			}
		}

		public override string[] METTABLOS
		{
			get {
				return LocalizedLabels.METTABLOS;
			}
		}

		public override string[] METLANG
		{
			get {
				return LocalizedLabels.METLANG;
			}
		}

		public override string[] UNTNAMES
		{
			get {
				return LocalizedLabels.UNTNAMES;
			}
		}

		public override string[] UNTSHORT
		{
			get {
				string[] names = LocalizedLabels.UNTSHORT;
				return names;
			}
		}

		/// <summary>
		/// Single-string properties call FormatHelper.GetString, StringDecoder.Decode,
		/// EnglishLicenseStrings.DecodeString, Numerator.DecodeText or fBalon.ResolveLabel, each
		/// with its own argument order, so the arguments must stay exactly as written.
		/// </summary>
		public override string PASPAY
		{
			get {
				return global::FormatHelper.GetString(1180219898, 6, null, 0);
			}
		}

		public override string TAMBOY
		{
			get {
				string text = global::StringDecoder.Decode(6, 1, 1855802704, null);
				return text;
			}
		}

		public override string RNDRAD
		{
			get {
				return EnglishLicenseStrings.DecodeString(219713398, null, typeof(global::FormatHelper), 4);
			}
		}

		public override string MINGON
		{
			get {
				string text = Numerator.DecodeText(4, typeof(global::TextFormatter), null, 8285206);
				return text;
			}
		}

		public override string LBTEXT
		{
			get {
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(6, typeof(global::TextResources), 966128326);
			}
		}

		public override string[] PROPNAMES
		{
			get {
				return LocalizedLabels.PROPNAMES;
			}
		}

		public override string[] OBJPROPS
		{
			get {
				return LocalizedLabels.OBJPROPS;
			}
		}

		public override string RSTDONATI
		{
			get {
				return EnglishLicenseStrings.DecodeString(219713383, null, typeof(StructuralRole), 5);
			}
		}

		public override string RSTLBLPOS
		{
			get {
				string text = Numerator.DecodeText(8, typeof(LocalizedLabels), null, 8285175);
				return text;
			}
		}

		public override string RSTLENPOS
		{
			get {
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(2, typeof(LayName), 966128281);
			}
		}

		public override string RSTISMPOS
		{
			get {
				return global::FormatHelper.GetString(1180219785, 19, null, 7);
			}
		}

		public override string ALGLBLPOS
		{
			get {
				return global::StringDecoder.Decode(3, 12, 1855802791, null);
			}
		}

		public override string RSTBKMPOS
		{
			get {
				return EnglishLicenseStrings.DecodeString(219713374, null, typeof(EnglishLicenseStrings), 1);
			}
		}

		public override string INSERT
		{
			get {
				string text = Numerator.DecodeText(4, typeof(global::Utils.TextUtility), null, 8285126);
				return text;
			}
		}

		public override string CHANGE
		{
			get {
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(8, typeof(LANTAVO.DemMetraj.fBalon), 966128270);
			}
		}

		public override string BALSCLD
		{
			get {
				return global::FormatHelper.GetString(1180219819, 5, null, 4);
			}
		}

		public override string STILDWG
		{
			get {
				string text = global::StringDecoder.Decode(1, 4, 1855802809, null);
				return text;
			}
		}

		public override string UNTLBL
		{
			get {
				return EnglishLicenseStrings.DecodeString(219713471, null, typeof(DocReac), 1);
			}
		}

		public override string[] KOLBIR
		{
			get {
				string[] names = LocalizedLabels.KOLBIR;
				return names;
			}
		}

		public override string SELREP
		{
			get {
				string text = LANTAVO.DemMetraj.fBalon.ResolveLabel(4, typeof(EnglishLicenseStrings), 966128505);
				return text;
			}
		}

		/// <summary>
		/// Runs fProject.RegisterResolvers once, before the first use of any member of this type.
		/// </summary>
		[SecuritySafeCritical]
		static EnglishSettings()
		{
			fProject.RegisterResolvers();
		}

		[SecuritySafeCritical]
		internal static Database GetDatabase<T0>(T0 document, int keyA, char keyB) where T0 : Document
		{
			// Returns document.Database only when keyB XOR keyA equals 47, for example keyA 40 and
			// keyB '\a' (7), since 40 ^ 7 = 47. Any other pair returns null.
			if (((keyB ^ keyA) - 47) != 0)
			{
				return null;
			}
			return document.Database;
		}

		[SecuritySafeCritical]
		internal static double AbsoluteScale(double value, char keyA, int keyB)
		{
			// With a mismatched key pair, this returns a fixed constant instead of the absolute
			// value. For example, keyA 'A' (65) with keyB 62 gives 65 ^ 62 = 127, so Math.Abs
			// runs.
			if (((keyA ^ keyB) - 127) != 0)
			{
				return 0.11851709440779325;
			}
			return Math.Abs(value);
		}

		[SecuritySafeCritical]
		internal static void SetProjectValues<T0>(T0 project, double value, int keyA, int keyB) where T0 : CProject
		{
			// An XOR result of 52, 53 or 54 selects MinGonBoy, RoundRad or EtrBos. For example,
			// keyA 50 and keyB 6 give 52, so MinGonBoy is set. Any other result leaves the project
			// unchanged.
			switch ((keyB ^ keyA) - 52)
			{
			case 0:
				project.MinGonBoy = value;
				break;
			case 1:
				project.RoundRad = value;
				break;
			case 2:
				project.EtrBos = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static System.Drawing.Graphics GetGraphics<T0>(T0 args, short keyA, short keyB) where T0 : DrawToolTipEventArgs
		{
			// Returns args.Graphics only when the XOR equals 18; otherwise it returns null.
			if (((keyB ^ keyA) - 18) != 0)
			{
				return null;
			}
			return args.Graphics;
		}

		[SecuritySafeCritical]
		internal static int GetImageWidth<T0>(T0 image, char keyA, int keyB) where T0 : System.Drawing.Image
		{
			// On a mismatch, this returns keyB itself rather than the image width, so the result
			// is not always a real width.
			if (((keyA ^ keyB) - 76) != 0)
			{
				return keyB;
			}
			return image.Width;
		}

		[SecuritySafeCritical]
		internal static void Components<T0>(T0 band, DataGridViewTriState resizable, short keyA, int keyB) where T0 : DataGridViewBand
		{
			// Sets band.Resizable only when the XOR equals 83; otherwise the call does nothing.
			if (((keyB ^ keyA) - 83) == 0)
			{
				band.Resizable = resizable;
			}
		}

		[SecuritySafeCritical]
		internal static void SetBalonTexts<T0, T1>(T1 balloon, T0 text, int keyA, short keyB) where T0 : class where T1 : Braviro.Rebar.Balon
		{
			// XOR results 32 to 36 select QtyText, AraText, GreyOutLay, PozType and Y1Txt. For
			// example, keyA 35 and keyB 1 give 34, which is case 2, GreyOutLay. The
			// (string)(object) cast lets null through but throws InvalidCastException for a
			// non-string T0.
			switch ((keyA ^ keyB) - 32)
			{
			case 0:
				balloon.QtyText = (string)(object)text;
				break;
			case 1:
				balloon.AraText = (string)(object)text;
				break;
			case 2:
				balloon.GreyOutLay = (string)(object)text;
				break;
			case 3:
				balloon.PozType = (string)(object)text;
				break;
			case 4:
				balloon.Y1Txt = (string)(object)text;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetDonatiValues<T0>(T0 rebar, double value, int keyA, int keyB) where T0 : Braviro.Rebar.Donati
		{
			// XOR results 46 to 49 assign value to Ara, AraMin, B1 or B3. Any other result leaves
			// the rebar unchanged.
			switch ((keyB ^ keyA) - 46)
			{
			case 0:
				rebar.Ara = value;
				break;
			case 1:
				rebar.AraMin = value;
				break;
			case 2:
				rebar.B1 = value;
				break;
			case 3:
				rebar.B3 = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static bool IsDonatiFlagSet<T0>(T0 rebar, short keyA, short keyB) where T0 : Braviro.Rebar.Donati
		{
			// XOR 97 reads InclBom and 98 reads IsEtriye. Every other key pair yields false, so a
			// false result does not tell a cleared flag apart from a mismatched key.
			switch ((keyB ^ keyA) - 97)
			{
			case 0:
				return rebar.InclBom;
			case 1:
				return rebar.IsEtriye;
			default:
				return false;
			}
		}

		[SecuritySafeCritical]
		internal static string GetDonatiText<T0>(T0 rebar, int keyA, int keyB) where T0 : Braviro.Rebar.Donati
		{
			object text;
			// XOR results 127 to 130 select Sistem, B5T, GapTex and B6T. The "as string"
			// conversion yields null both for an unmatched key and for a member that holds no
			// string.
			switch ((keyA ^ keyB) - 127)
			{
			case 0:
				text = rebar.Sistem;
				break;
			case 1:
				text = rebar.B5T;
				break;
			case 2:
				text = rebar.GapTex;
				break;
			case 3:
				text = rebar.B6T;
				break;
			default:
				text = null;
				break;
			}
			return text as string;
		}

		[SecuritySafeCritical]
		internal static PromptDoubleResult GetAngleInput<T0, T1>(T0 editor, T1 options, char keyA, int keyB) where T0 : Editor where T1 : PromptAngleOptions
		{
			// Calls editor.GetAngle only when the XOR equals 51. Otherwise the result is null, so
			// callers must check for null before reading Status or Value.
			if (((keyB ^ keyA) - 51) != 0)
			{
				return null;
			}
			return editor.GetAngle(options);
		}

		[SecuritySafeCritical]
		internal static string GetB8Text<T0>(T0 rebar, int keyA, char keyB) where T0 : Braviro.Rebar.Donati
		{
			// Needs an XOR of 97. The "as string" conversion also gives null when B8T holds no
			// string.
			if (((keyB ^ keyA) - 97) != 0)
			{
				return null;
			}
			return (object)rebar.B8T as string;
		}

		[SecuritySafeCritical]
		internal static string GetAssemblyName(char keyA, char keyB)
		{
			// Reads the static CKesit.AssmName when the XOR equals 70; no instance is involved.
			if (((keyB ^ keyA) - 70) != 0)
			{
				return null;
			}
			return CKesit.AssmName;
		}

		[SecuritySafeCritical]
		internal static string GetRecordName<T0>(T0 record, int keyA, char keyB) where T0 : SymbolTableRecord
		{
			// Returns record.Name when the XOR equals 39, else null.
			if (((keyB ^ keyA) - 39) != 0)
			{
				return null;
			}
			return record.Name;
		}

		[SecuritySafeCritical]
		internal static HaspStatus ReadHaspFile<T0>(T0 file, ref ushort value, short keyA, int keyB) where T0 : HaspFile
		{
			// With a mismatched pair, this returns StatusOk without calling Read, leaving value
			// exactly as the caller passed it in.
			if (((keyA ^ keyB) - 75) != 0)
			{
				return HaspStatus.StatusOk;
			}
			return file.Read(ref value);
		}

		[SecuritySafeCritical]
		internal static IntPtr ToIntPtr(long value, short keyA, int keyB)
		{
			// Converts when the XOR equals 106, otherwise it returns IntPtr.Zero. In a 32-bit
			// process, the explicit conversion throws OverflowException for values outside the int
			// range.
			if (((keyA ^ keyB) - 106) != 0)
			{
				return IntPtr.Zero;
			}
			return (IntPtr)value;
		}

		[SecuritySafeCritical]
		internal static Point2d GetPolylinePoint<T0>(T0 polyline, int index, int keyA, short keyB) where T0 : Polyline
		{
			// Needs an XOR of 108. On a mismatch the result is default(Point2d), which is (0, 0)
			// and cannot be told apart from a real vertex at the origin. The index is passed
			// unchecked to GetPoint2dAt.
			if (((keyA ^ keyB) - 108) != 0)
			{
				return default(Point2d);
			}
			return polyline.GetPoint2dAt(index);
		}

		/// <summary>
		/// Groups references to form controls. The empty constructor leaves every field null until
		/// code assigns it.
		/// </summary>
		internal sealed class FormControls
		{
			internal System.ComponentModel.IContainer Components;
			internal Label TitleLabel;
			internal Label SubtitleLabel;
			internal Label NoteLabel;
			internal PictureBox LogoBox;
			internal ToolTip HintToolTip;
			internal Label ValueLabel;
			internal GroupBox SettingsGroup;
			internal GroupBox OptionsGroup;
			internal Label StatusLabel;
			internal Label LabelOne;
			internal Label LabelTwo;
			internal Label LabelThree;
			internal Label LabelFour;
			internal Label LabelFive;

			internal FormControls()
			{
			}
		}

		/// <summary>
		/// Carries data between steps. Lists and Metric start as null, ItemIndex and Scale start at
		/// zero, and Origin starts as the default point until they are assigned.
		/// </summary>
		internal sealed class PlacementData
		{
			internal List<CDemir> DemirList;
			internal List<CStyle> StyleList;
			internal List<string> NameList;
			internal int ItemIndex;
			internal double Scale;
			internal Point3d Origin;
			internal MetricSettings Metric;

			internal PlacementData()
			{
			}
		}
	}
}
