/*
 * Loads and stores axis and beam data, and wraps the AutoCAD editor prompts that ask the user for
 * points, lengths, numbers and counts. Axis lists can be filled either from an Excel sheet read
 * through OLE DB or from drawing dictionary entries. Both loaders first clear the caller's list
 * and seed it with one default axis at index 1 with zero offsets, then append what they read. Each
 * prompt helper reports a cancelled or failed prompt through its return value rather than by
 * throwing.
 */
using App.Icons;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using Braviro.Acad;

public partial class Utils {
	#region DIC PROCEDURES
	/// <summary>
	/// DIC dosyasında okunan kesitleri DIC dosyasına yazar
	/// </summary>
	/// <param name="Db">Çalışma ortamı Database</param>
	/// <param name="Kirs">Kesit listesi</param>
	/// <returns>Başarıyla tamamlanırsa değer dönderir</returns>
	public static bool dicWrtKirises(Database Db, List<CKiris> Kirs) {
		// Each beam is stored as its own dictionary list element keyed by its Name, so two beams
		// with the same Name land on the same key.
		foreach (XdBase I in Kirs) DbReacKir.SetDictionaryListElement<string, XdBase, Database, string, string>(I as CKiris, Db, RebarNative.DecodeString(25, 2, 312221273, 10), EtikTip.DecodeString(6L, 0, 1548110432, typeof(PositionFinderForm.GroupCountFilter)), (I as CKiris).Name, 107, 15);
		// Always returns true; the loop has no failure path of its own.
		return true;
	}
	#endregion

	#region XLS PROCEDURES
	#region AKS
	/// <summary>
	/// Excel dosyasından AKS verilerini okur
	/// </summary>
	/// <param name="XlFile">Excel dosyasının yolu</param>
	/// <param name="Akss">Akslar</param>
	/// <returns>Başarıyla tamamlanırsa değer dönderir</returns>
	public static bool xlGetAkses(string XlFile, List<CAks> Akss) {
		DbDataReader reader = null;
		object address = null;
		ICloneable aks = null;
		// The workbook path is spliced between fixed connection-string parts, so it must be a
		// plain file path.
		IDbConnection connection = new OleDbConnection(TableTemplate.DecodeString(963051862, null, 4) + XlFile + TableTemplate.DecodeString(963051928, null, 5));
		address = TableTemplate.DecodeString(963051626, null, 7);

		// The caller's list is emptied before anything is read, so its old contents are lost even
		// if the read later fails.
		Akss.Clear();

		// A default axis at index 1 with all offsets zero is always the first entry, ahead of any
		// rows read from the sheet.
		aks = new CAks();
		(aks as CAks).Name = EtikTip.DecodeString(12L, 4, 1548110842, typeof(DPObjectType));
		(aks as CAks).Desc = EtikTip.DecodeString(0L, 0, 1548110133, typeof(FormulaType));
		(aks as CAks).MainAxis = RebarNative.DecodeString(6, 2, 312221246, 4);
		(aks as CAks).Index = 1;
		(aks as CAks).S2U = (aks as CAks).S1U = 0.0;
		(aks as CAks).S2A = (aks as CAks).S1A = 0.0;

		// The default is added before the try block, so it stays in the list even when opening or
		// reading the workbook throws.
		Akss.Add(aks as CAks);
		try {
			connection.Open();
			reader = new OleDbCommand(address as string, connection as OleDbConnection).ExecuteReader();

			// One CAks is built per row; fields are read by fixed column names, so a missing
			// column throws and ends the loop in the catch.
			while (reader.Read()) {
				aks = new CAks();

				(aks as CAks).MainAxis = reader[EtikTip.DecodeString(11L, 5, 1548110492, typeof(ProductKind))].ToString();
				// The index column is read as text, parsed to a number, then cast to int, which
				// truncates any fraction (for example, 3.7 becomes 3).
				address = reader[TableTemplate.DecodeString(963051607, null, 3)].ToString();
				(aks as CAks).Index = (int)PlineSeg.GetNumericValue<string>(address as string, 'ʪ', '˖');
				(aks as CAks).Name = reader[RebarNative.DecodeString(28, 6, 312221650, 9)].ToString();
				(aks as CAks).Desc = reader[StringTables.DecodeString(1776710898, 'Ø', 3, null)].ToString();
				address = reader[EtikTip.DecodeString(11L, 3, 1548110299, typeof(CStyle))].ToString();
				(aks as CAks).S1A = PlineSeg.GetNumericValue<string>(address as string, '˵', 'ʉ');
				address = reader[RebarNative.DecodeString(5, 8, 312221670, 1)].ToString();
				(aks as CAks).S2A = PlineSeg.GetNumericValue<string>(address as string, '?', 'C');
				address = reader[TableTemplate.DecodeString(963051596, null, 1)].ToString();
				(aks as CAks).S1U = XStr.getNumeric(address as string);
				address = reader[StringTables.DecodeString(1776710907, 'l', 7, null)].ToString();
				(aks as CAks).S2U = XStr.getNumeric(address as string);

				// A row whose Name equals a fixed marker ends the import, and that marker row
				// itself is not added.
				if ((aks as CAks).Name == RebarNative.DecodeString(16, 5, 312221388, 23)) break;

				Akss.Add(aks as CAks);
			}

			// The connection is closed only on the success path here; the catch block closes it
			// separately.
			connection.Close();
		} catch (Exception e) {
			// Errors are shown to the user and swallowed, so the list keeps the default plus any
			// rows read before the failure.
			MessageBox.Show(e.Message);
			(connection as OleDbConnection).Close();
		}

		// Returns true even after an exception, so callers cannot tell success from failure
		// through the result.
		return true;
	}
	#endregion
	#endregion

	#region SYS PROCEDURES
	#region IO
	#region AKS
	#region URETIM
	/// <summary>
	/// DIC dosyasından Aks verilerini okur
	/// </summary>
	/// <param name="Db">Çalışma ortamı Database</param>
	/// <param name="Akss">Akslar</param>
	/// <returns>Başarıyla tamamlanırsa değer dönderir</returns>
	public static bool dicGetAkses(Database Db, List<CAks> Akss) {
		int n;
		CAks aks = new CAks();
		// The list is reset and seeded with the same default axis as the Excel loader.
		Akss.Clear();

		aks.Name = EtikTip.DecodeString(5L, 4, 1548110842, typeof(DatabaseHelper));
		aks.Desc = EtikTip.DecodeString(12L, 0, 1548110133, typeof(ModifyEx));
		aks.MainAxis = RebarNative.DecodeString(9, 8, 312221236, 30);
		aks.Index = 1;
		aks.S2U = aks.S1U = 0;
		aks.S2A = aks.S1A = 0;
		Akss.Add(aks as CAks);

		StringCollection ids = new StringCollection();
		// If the dictionary list cannot be loaded, the method returns true with only the default
		// axis in the list.
		if (!DicHelpers.LoadDicListItems<Database, string, string>(Db, RebarNative.DecodeString(31, 0, 312221275, 16), EtikTip.DecodeString(15L, 6, 1548110315, typeof(CLabel)), ref ids, 640, 722)) return true;

		for (n = 0; n < ids.Count; n++) {
			aks = (CAks)TableTemplate.LookupDictionaryElement<string, string, string, Database, string>(Db, RebarNative.DecodeString(26, 3, 312221272, 4), EtikTip.DecodeString(11L, 4, 1548110313, typeof(DelegateCache)), ids[n], EnglishHeaders.GetAssemblyName(1012, 965), 854, 891);

			// Ids that resolve to no CAks element are skipped silently.
			if (aks == null) continue;

			// A stored index of 0 means unset, so one is derived from the axes collected so far
			// for the same main axis; this runs before the duplicate check below.
			if (aks.Index == 0) aks.Index = getNextAksIndex(Akss, aks.MainAxis);

			// An axis whose MainAxis and Name match one already collected is dropped, so the first
			// occurrence wins.
			if (containsAks(Akss, aks.MainAxis, aks.Name)) continue;

			Akss.Add(aks as CAks);
		}

		// OrderBy is a stable sort, so entries with equal Index keep their insertion order, and
		// the default axis stays ahead of any other index-1 axis.
		List<CAks> sorted = (from item in Akss orderby item.Index select item).ToList();
		Akss.Clear();
		Akss.AddRange(sorted);

		return true;
	}
	#endregion

	#region DWG
	/// <summary>
	/// Kullanıcıdan uzunluk şeklinde giriş sağlar
	/// </summary>
	/// <param name="Len">Uzunluk</param>
	/// <param name="Pt1">Birinci mesafe noktası</param>
	/// <param name="Pt2">İkinci mesafe noktası</param>
	/// <returns>Yeni uzunluk</returns>
	public static bool dwgGetLength(ref double Len, ref Point3d Pt1, ref Point3d Pt2) {
		object prompt = null;
		object editor = IconResources.GetEditor('̾', 849);
		object options = new PromptPointOptions(EtikTip.DecodeString(2L, 3, 1548110236, typeof(IconResources)));
		prompt = (editor as Editor).GetPoint(options as PromptPointOptions);
		// A cancelled or invalid first pick returns false and leaves Len, Pt1 and Pt2 unchanged.
		if ((prompt as PromptPointResult).Status != PromptStatus.OK) return false;

		Pt1 = (prompt as PromptPointResult).Value;
		(options as PromptPointOptions).BasePoint = Pt1;
		dpTextStyle.ConfigurePointOptions<PromptPointOptions>(options as PromptPointOptions, true, 997, 988);
		(options as PromptPointOptions).UseDashedLine = true;
		(options as PromptPointOptions).Message = RebarNative.DecodeString(19, 0, 312221669, 19);
		prompt = (editor as Editor).GetPoint(options as PromptPointOptions);
		if ((prompt as PromptPointResult).Status != PromptStatus.OK) return false;
		Pt2 = (prompt as PromptPointResult).Value;
		// Length is the straight 3D distance between the two picks. For example, (0,0,0) and
		// (3,4,0) give 5.
		Len = Pt1.DistanceTo(Pt2);

		return true;
	}
	/// <summary>
	/// Kullanıcıdan uzunluk şeklinde giriş sağlar
	/// </summary>
	public static double dwgGetLength(string Pmt, double Def) {
		PromptResult prompt = null;

		Editor editor = IconResources.GetEditor('ǯ', 384);
		PromptDistanceOptions options = new PromptDistanceOptions(Pmt);
		dpTextStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options, false, 'ͦ', 776);
		dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options, false, 302, 'ĥ');
		options.DefaultValue = Def;
		// Whether a default is offered depends on Def being positive.
		dpTextStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options, (Def > 0), '̥', 842);
		prompt = editor.GetDistance(options);

		if (prompt.Status == PromptStatus.OK) return ((PromptDoubleResult)prompt).Value;
		// A cancelled prompt returns 0, which callers cannot distinguish from an entered zero.
		return 0;
	}
	internal static bool GetDoubleFromUser(string Pmt, ref double Value, bool allowNegative = false, bool allowZero = false) {
		Editor editor = IconResources.GetEditor('Β', 1021);
		object options = new PromptDoubleOptions(Pmt);

		dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options as PromptDoubleOptions, allowZero, 365, 'ŧ');
		dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options as PromptDoubleOptions, allowNegative, 889, 'Ͳ');

		PromptResult prompt = editor.GetDouble((options as PromptDoubleOptions));

		if (prompt.Status == PromptStatus.OK) {
			// Value is written only on OK, so on failure the caller's original value is kept.
			Value = (prompt as PromptDoubleResult).Value;
			return true;
		} else {
			return false;
		}
	}
	/// <summary>
	/// Kullanıcıdan miktar şeklinde giriş sağlar
	/// </summary>
	public static int dwgGetQty(string Pmt) {
		PromptResult prompt = null;

		Editor editor = Numerator.GetCurrentEditor(39, 'c');
		PromptIntegerOptions options = new PromptIntegerOptions(Pmt);
		dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options, false, 591, 'Ʌ');
		dpTextStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options, false, 'ɂ', 556);
		dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options, false, 971, 'π');
		prompt = editor.GetInteger(options);

		if (prompt.Status == PromptStatus.OK) return ((prompt as PromptIntegerResult).Value);
		// Cancelling also returns 0, so callers must treat 0 as no quantity.
		return 0;
	}

	internal static double ScaleByFactor(int value) {
		// The value is scaled by 1.2 plus 0.8 and truncated toward zero before unit scaling. For
		// example, 5 gives 6.8, which truncates to 6, then 6 times UnitScale.
		return (int)(1.2 * value + 0.8) * ProjectGlobals.UnitScale;
	}

	/// <summary>
	/// Kullanıcıdan koordinat şeklinde giriş sağlar
	/// </summary>
	public static bool getPoint(string Pmt, out Point3d Pt) {
		PromptResult prompt = null;

		Editor editor = IconResources.GetEditor('Ķ', 345);
		PromptCornerOptions options = new PromptPointOptions(Pmt);
		fProject.SetCornerOptionFlags<PromptCornerOptions>(options as PromptPointOptions, false, 983, 923);
		dpTextStyle.ConfigureCornerOptions<PromptCornerOptions>(options as PromptPointOptions, false, 691, 705);
		dpTextStyle.ConfigurePointOptions<PromptPointOptions>(options as PromptPointOptions, false, 590, 631);
		prompt = editor.GetPoint(options as PromptPointOptions);

		if (prompt.Status == PromptStatus.OK) {
			Pt = (prompt as PromptPointResult).Value;
			return true;
		}
		// On failure Pt is set to the origin, because an out parameter must be assigned on every
		// path.
		Pt = Point3d.Origin;
		return false;
	}

	/// <summary>
	/// Rebar kurgusunun kullanıp kullanmamasına göre true false döndürür.
	/// </summary>
	public static bool usingRebar() {
		// True only when every bit of arxProviderCode is also set in the provider value.
		return (GetArxProv(23768u, 41890u) & arxProviderCode) == arxProviderCode;
	}

	#endregion
	#endregion
	#endregion
	#endregion
}
