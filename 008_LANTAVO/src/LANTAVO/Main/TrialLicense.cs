/*
 * Supplies a license type whose string properties come from decoding helpers called with fixed
 * numeric arguments. Some of its getters also rewrite entries of static tables held by other
 * classes. Alongside it sit static wrappers around AutoCAD, geometry and Windows Forms calls. Each
 * wrapper XORs its two key arguments, subtracts a constant, and acts only on the expected
 * difference. The static constructor runs fProject.RegisterResolvers, so that registration
 * precedes any use of this type.
 */
using LANTAVO.DemMetraj;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Reflection;
using Braviro.Rebar;

namespace LANTAVO.Main
{
    public class TrialLicense : LicenseBase
    {
		public string DisplayName
		{
			get
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(5, typeof(DecoderKeys), 966131176);
			}
		}
	
		/// <summary>
		/// No override caches its result, so every read repeats the decoding call.
		/// </summary>
		internal override string ProductName
		{
			get
			{
				return FormatHelper.GetString(1180218031, 0, null, 4);
			}
		}
	
		internal override string ProductVersion
		{
			get
			{
				return StringDecoder.Decode(5, 14, 1855800444, null);
			}
		}


		internal override string SerialNumber
		{
			get
			{
				return EnglishLicenseStrings.DecodeString(219710811, null, typeof(MetricSettings), 4);
			}
		}
	
		internal override string ActivationCode
		{
			get
			{
				return Numerator.DecodeText(0, typeof(FrameWork), null, 8282528);
			}
		}
	
		internal override string LicenseKey
		{
			get
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(0, typeof(DecoderSeeds), 966131163);
			}
		}
	
		internal override string LicenseType
		{
			get
			{
				// The string is decoded before the table write below, so reading this property
				// changes shared state, and the order in which the mutating getters are read
				// decides the tables' contents.
				string s = FormatHelper.GetString(1180216825, 23, null, 4);
                // The AND can only clear bits of entry 201, so a second read with entry 233
                // unchanged leaves it the same.
                LayName.CharTable[201] = (char)((uint)LayName.CharTable[201] & (uint)LayName.CharTable[233] & 187u);
				return s;
			}
		}
	
		internal override string ExpiryDate
		{
			get
			{
				return StringDecoder.Decode(7, 0, 1855800518, null);
			}
		}


		internal override string VendorName
		{
			get
			{
				return EnglishLicenseStrings.DecodeString(219710537, null, typeof(global::Utils.UtilityHelperB), 7);
			}
		}
	
		internal override string ContactEmail
		{
			get
			{
				return Numerator.DecodeText(6, typeof(LicenseMessages), null, 8282437);
			}
		}


		internal override string SupportUrl
		{
			get
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(7, typeof(StructuralRole), 966131116);
			}
		}
	
		internal override string HostName
		{
			get
			{
				string h = FormatHelper.GetString(1180216735, 8, null, 5);
			    // This keeps only the bits present in 220; for example 1 | 4 = 5, and 5 & 220 = 4.
			    LicenseBase.LicenseBytes[17] = (byte)(((uint)LicenseBase.LicenseBytes[17] | (uint)LicenseBase.LicenseBytes[76]) & 220u);

			    return h;
			}
		}
	
		internal override string UserName
		{
			get
			{
				return StringDecoder.Decode(1, 0, 1855801128, null);
			}
		}
	
		internal override string MachineId
		{
			get
			{
				return EnglishLicenseStrings.DecodeString(219710608, null, typeof(PositionFinder.PozBulletin), 3);
			}
		}
	
		internal override string RegistrationCode
		{
			get
			{
				string h = Numerator.DecodeText(0, typeof(global::Utils.UtilityHelperA), null, 8282425);
                // Subtraction binds tighter than the mask, so this is (a - b) & 3 in unsigned
                // arithmetic. For example, 1 - 2 wraps to 0xFFFFFFFF and masks to 3, so the entry
                // always ends in 0 to 3.
                CDemir.ByteTable[108] = (byte)((uint)CDemir.ByteTable[108] - (uint)CDemir.ByteTable[178] & 3u);

                return h;
			}
		}
	
		internal override string BuildNumber
		{
			get
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(6, typeof(PositionFinder.PositionOption), 966131081);
			}
		}
	
		internal override string EditionName
		{
			get
			{
				string s = FormatHelper.GetString(1180216757, 24, null, 5);
                TurkishMessages.BarValues[183] = (TurkishMessages.BarValues[183] ^ TurkishMessages.BarValues[64]) & 49;

                return s;
			}
		}

		public TrialLicense()
		{
		}

		[System.Security.SecuritySafeCritical]
		static TrialLicense()
		{
			// A static constructor runs once, before the first instance or static member access.
			fProject.RegisterResolvers();
		}

		[System.Security.SecuritySafeCritical]
		internal static void RegisterDocumentCreated(DocumentCollection documents, DocumentCollectionEventHandler handler, char key1, int key2)
		{
			// The handler is attached only when the XOR is 41; for example, 'A' (65) with 104
			// gives 41. Other pairs do nothing, and two matching calls attach the handler twice.
			if ((key2 ^ key1) - 41 == 0)
			{
				documents.DocumentCreated += handler;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void CommitTransaction<T0>(T0 transaction, short key1, short key2) where T0 : Transaction
		{
			// The table update runs only after a commit. Masking (x + key1) with 254 clears bit 0,
			// so the stored value is even.
			if ((key1 ^ key2) - 79 == 0)
			{
				transaction.Commit();
				TurkishMessages.BarValues[46] = TurkishMessages.BarValues[46] + key1 & 254;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBalonScale<T0>(T0 balon, double value, short key1, char key2) where T0 : Braviro.Rebar.Balon
		{
			// A difference of 0 sets Scale and returns at once, 1 sets BalonRadius, and any other
			// value sets nothing.
			int key = (key1 ^ key2) - 45;
			if (key == 0)
			{
				balon.Scale = value;
				return;
			}
			if (key == 1)
			{
				balon.BalonRadius = value;
			}
			// Reached on every path except the Scale case, including mismatched keys.
			LicenseBase.LicenseBytes[134] = (byte)((uint)LicenseBase.LicenseBytes[134] + (uint)CDemir.ByteTable[98] & 246u);
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatText<T0, T1, T2>(T2 format, T1 arg0, T0 arg1, short key1, char key2) where T2 : class
		{
			if ((key1 ^ key2) - 44 == 0)
			{
				// Because of the as-cast, a non-string format becomes null and string.Format
				// throws ArgumentNullException; a key mismatch returns null.
				return string.Format(format as string, arg0, arg1);
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSelectedTabIndex<T0>(T0 tabControl, int index, short key1, char key2) where T0 : TabControl
		{
			if ((key2 ^ key1) - 101 == 0)
			{
				tabControl.SelectedIndex = index;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static object GetSelectedListItem<T0>(T0 listBox, int key1, short key2) where T0 : ListBox
		{
			if ((key1 ^ key2) - 38 == 0)
			{
				return listBox.SelectedItem;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsObjectUsable(ref ObjectId id, char key1, int key2)
		{
			// Any difference other than 0, 1 or 2, including a negative one, yields false.
			switch ((key2 ^ key1) - 114)
			{
				case 0:
					return id.IsErased;
				case 1:
					return id.IsValid;
				case 2:
					return id.IsResident;
				default:
					return false;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static Vector2d GetPointVector(Point2d from, Point2d to, int key1, char key2)
		{
			if ((key2 ^ key1) - 95 == 0)
			{
				// The result runs from `to` toward `from`; mismatched keys give the zero vector,
				// which callers cannot tell apart from two equal points.
				return from - to;
			}
			return default(Vector2d);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetGridCell<T0, T1, T2>(T0 grid, T1 columnName, int rowIndex, T2 cell, char key1, char key2) where T0 : DataGridView where T1 : class where T2 : DataGridViewCell
		{
			if ((key1 ^ key2) - 120 == 0)
			{
				grid[columnName as string, rowIndex] = cell;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetColumnHeadersSizeMode<T0>(T0 grid, DataGridViewColumnHeadersHeightSizeMode mode, short key1, char key2) where T0 : DataGridView
		{
			if ((key1 ^ key2) - 30 == 0)
			{
				grid.ColumnHeadersHeightSizeMode = mode;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void InsertTableColumns<T0>(T0 table, int column, double width, int count, short key1, int key2) where T0 : Table
		{
			if ((key2 ^ key1) - 32 == 0)
			{
				table.InsertColumns(column, width, count);
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static Assembly GetRequestingAssembly<T0>(T0 args, short key1, int key2) where T0 : ResolveEventArgs
		{
			if ((key2 ^ key1) - 96 == 0)
			{
				return args.RequestingAssembly;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetAutoScale(CellContent content, bool autoScale, int key1, char key2)
		{
			if ((key1 ^ key2) - 52 == 0)
			{
				content.IsAutoScale = autoScale;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static bool AreObjectIdsEqual(ObjectId first, ObjectId second, int key1, char key2)
		{
			// The && short-circuits, so the ids are compared only after the key check passes.
			bool result = (key2 ^ key1) - 65 == 0 && first == second;
			// This copy runs whatever the keys or the comparison result.
			CDemir.ByteTable[82] = LicenseBase.LicenseBytes[97];
			return result;
		}

		/// <summary>
		/// LayoutKind.Auto lets the runtime choose the field order, so this struct has no fixed
		/// layout for unmanaged code.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct FormControls
		{
			internal IContainer Components;
			internal DataGridView DataGrid;
			internal Button ButtonPrimary;
			internal Button ButtonSecondary;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct CultureHolder
		{
			internal System.Globalization.CultureInfo Culture;
		}
    }
}
