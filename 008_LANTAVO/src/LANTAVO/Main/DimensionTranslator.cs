/*
 * Supplies a report-table template with fixed Turkish column headers and titles, and registers
 * assembly resolvers once, before the class is first used. HashToHex and LoadCompressedAssembly
 * turn a resolve request and a byte array into a hex key and a loaded assembly. The remaining
 * static helpers each wrap one AutoCAD, Windows Forms or project operation. Each runs its
 * operation only when the XOR of its two trailing numeric or char arguments equals a particular
 * constant, and otherwise returns a default value or does nothing.
 */
namespace LANTAVO.Main {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.IO.Compression;
	using System.Text;
	using System.Security.Cryptography;
	using Braviro.Acad;
	using Autodesk.AutoCAD.ApplicationServices;
	using Autodesk.AutoCAD.DatabaseServices;
	using Autodesk.AutoCAD.Geometry;
	using System.Windows.Forms;

	public partial class DimensionTranslator : TableTemplate {
		public string Name {
			get { return "MET_TR"; }
		}

		/// <summary>
		/// A static constructor runs once per application domain, before any member of this class
		/// is first used, so the resolvers are in place before any code here needs them.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static DimensionTranslator() {
			fProject.RegisterResolvers();
		}

		/// <summary>
		/// Column header sets come from TurkishLabels; the titles further down are literal Turkish
		/// strings.
		/// </summary>
		public override string[] NormalHeaders {
			get { return TurkishLabels.NormalHeaders; }
		}
		public override string[] CompareHeaders {
			get { return TurkishLabels.ComponentHeaders; }
		}
		public override string[] SUMMRY {
			get { return TurkishLabels.SUMMRY; }
		}
		public override string[] EXTHDR {
			get { return TurkishLabels.EXTHDR; }
		}
		public override string[] GAPHDR {
			get { return TurkishLabels.GAPHDR; }
		}
		public override string Header2 {
			get { return "ÇİZİMDEN HESAPLANMIŞTIR."; }
		}
		public override string Header3 {
			get { return "KONTROLÜ @@@"; }
		}
		public override string TITLE {
			get { return "DONATI MİKTARLARI BAŞLIĞI"; }
		}

		/// <summary>
		/// Hashes with SHA-1 the encoded bytes of packageName joined with the name taken from args.
		/// BitConverter.ToString gives 20 bytes as 40 hex digits with hyphens between them, and the
		/// Replace then strips a decoded string from that text. args must be a ResolveEventArgs, or
		/// the cast throws.
		/// </summary>
		internal static string HashToHex(object args, long bsv, string packageName)
		{
			return
				BitConverter.
					ToString(new SHA1CryptoServiceProvider().
					 ComputeHash(DicHelpers.EncodeToBytes<string, Encoding>(ABlock.GetUnicodeEncoding(306, 'Ź'),
										   EtikTip.ConcatStrings<string, string>(packageName, EtikTip.GetEventArgsName<ResolveEventArgs>((ResolveEventArgs)args, 262, 'Ũ'), 'ƴ', 'Ɓ'),
										   740, 650))).
				  Replace(StringTables.DecodeString(1776711061, 'Ò', 0, null), string.Empty);
		}

		/// <summary>
		/// packed must be a byte[]. It is un-XORed in place, so the caller's array is changed.
		/// </summary>
		internal static object LoadCompressedAssembly(int bsv, System.Reflection.Assembly assembly, string name, object packed)
		{
			byte[] dll = (byte[])packed;
			int nl = 0;
			for (; nl < dll.Length; nl++)
			{
				// The key byte is (nl + (bsv << (nl % 4))) & 0xff. For example, with bsv = 3 and
				// nl = 5, 3 << 1 = 6 and 5 + 6 = 11, giving 0x0B.
				dll[nl] ^= (byte)(nl + (bsv << (nl % 4)) & 0xff);
			}
			System.IO.MemoryStream compStream = new System.IO.MemoryStream();
			// leaveOpen is true, so disposing the DeflateStream leaves the inner MemoryStream
			// open.
			using (System.IO.Compression.DeflateStream decompressionStream =
				new System.IO.Compression.DeflateStream(
					new System.IO.MemoryStream(dll), System.IO.Compression.CompressionMode.Decompress, true
				)
			)
			{
				byte[] buffer = new byte[1024];
				int r;
				// Inflates the data in chunks of 1024 bytes until Read returns 0.
				while ((r = decompressionStream.Read(buffer, 0, buffer.Length)) > 0)
				{
					compStream.Write(buffer, 0, r);
				}
			}

			// Loads the inflated bytes with the security context of the current assembly.
			return System.Reflection.Assembly.Load(compStream.ToArray(), null, System.Security.SecurityContextSource.CurrentAssembly);
		}

		[System.Security.SecuritySafeCritical]
		internal static DateTime AdvanceTimestamp(ref DateTime dt, double sec, short a, short b)
		{
			// Returns default(DateTime) unless the condition holds; dt is passed by ref but never
			// assigned.
			DateTime newDt = default(DateTime);
			if ((a ^ b) == 0x3e)
				newDt = dt.AddSeconds(sec);
			return newDt;
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetExceptionMessage<T>(T exc, int a, int b) where T : Exception
		{
			// Returns null unless a ^ b is 0x20.
			string newStr = default(string);
			if ((a ^ b) == 0x20)
				newStr = exc.Message;
			return newStr;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool SelectByDxfName<T0, T1, T2>(T1 queryTypeName, T0 dxfFilterName, T2 ids, short a, char b) where T0 : class where T1 : class where T2 : ObjectIdCollection
		{
			// The as casts make a non-string argument arrive as null.
			bool result = default;
			if ((b ^ a) == 0x5c)
				result = Braviro.Acad.Pick.selDxfName(queryTypeName as string, dxfFilterName as string, ids);
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static Document GetActiveDocument<T>(T dm, short a, short b) where T : DocumentCollection
		{
			// Yields null unless a ^ b is 0x4e.
			Autodesk.AutoCAD.Runtime.DisposableWrapper newDm = default;
			if ((a ^ b) == 0x4e)
				newDm = dm.MdiActiveDocument;
			return newDm as Document;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetXLine1Point<T>(T dimLabel, Point3d pt, short a, short b) where T : RotatedDimension
		{
			if ((a ^ b) == 0x4b)
				dimLabel.XLine1Point = pt;
		}

		[System.Security.SecuritySafeCritical]
		internal static ObjectId FindStyleId<T0, T1>(T1 dbs, T0 styleName, int a, char b) where T0 : class where T1 : Database
		{
			// Two constants choose the lookup: 0x50 gives a dimension style and 0x51 a table
			// style. Any other value gives ObjectId.Null.
			ObjectId result = default;
			if ((b ^ a) == 0x50)
				result = Braviro.Acad.SymTbl.GetDimStyleId(dbs, styleName as string);
			else if ((b ^ a) == 0x51)
				result = Braviro.Acad.SymTbl.GetTableStyleId(dbs, styleName as string);
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.Control.ControlCollection GetControls<T>(T c, char a, short b) where T : Control
		{
			// Returns null unless b ^ a is 0x4f.
			System.Collections.IList newC = default;
			if ((b ^ a) == 0x4f)
				newC = c.Controls;
			return newC as Control.ControlCollection;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTextPosition<T>(T dimLabel, Point3d pt, short a, int b) where T : DBText
		{
			if ((a ^ b) == 0x4c)
				dimLabel.Position = pt;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBorderStyle<T>(T dw, BorderStyle borderStyle, char a, char b) where T : DataGridView
		{
			if ((b ^ a) == 0x39)
				dw.BorderStyle = borderStyle;
		}

		[System.Security.SecuritySafeCritical]
		internal static void DisposeWrapper<T>(T db, int a, int b) where T : Autodesk.AutoCAD.Runtime.DisposableWrapper
		{
			if ((a ^ b) == 0x6b)
				db.Dispose();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetGapDim<T>(T d, bool value, int a, char b) where T : Braviro.Rebar.Balon
		{
			if ((b ^ a) == 0x6a)
				d.IsGapDim = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetProjectString<T>(T prj, char a, short b) where T : CProject
		{
			// 0x17 picks Cizen and 0x18 picks Onay. Any other value, or a non-string value, gives
			// null.
			System.IConvertible str = default;
			if ((b ^ a) == 0x17)
				str = prj.Cizen;
			else if ((b ^ a) == 0x18)
				str = prj.Onay;
			return str as string;
		}

		[System.Security.SecuritySafeCritical]
		internal static MetLang GetMeasureLanguage<T>(T prj, char a, short b) where T : CProject
		{
			// Any other value gives the zero value of MetLang.
			MetLang ml = default(MetLang);
			if ((b ^ a) == 0x45)
				ml = prj.MetrajDili;
			return ml;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool GetBoolProjectOption<T>(T prj, short a, char b) where T : CProject
		{
			// Defaults to true, not false, when neither constant matches.
			bool st = true;
			if ((b ^ a) == 0x68)
				st = prj.RoundCorners;
			else if ((b ^ a) == 0x69)
				st = prj.useAilDesc;
			return st;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetMeasureLanguage<T>(T prj, MetLang ml, char a, short b) where T : CProject
		{
			// Uses the same constant, 0x68, that selects RoundCorners in GetBoolProjectOption.
			if ((b ^ a) == 0x68)
				prj.MetrajDili = ml;
		}
	}
}
