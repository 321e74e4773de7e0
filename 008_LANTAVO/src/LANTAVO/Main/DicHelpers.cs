/*
 * Thin static helpers, most of which forward a single call or property access on AutoCAD,
 * WinForms, collection, encoding and project objects; the class also holds string constants used
 * as dictionary and key names. Several generic parameters are cast through object to string, so
 * callers must pass a string there or the cast throws InvalidCastException.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO;
using Braviro.Acad;
using Braviro.Rebar;

namespace LANTAVO.Main
{
	public static partial class DicHelpers
	{
		/// <summary>
		/// Name strings stored alongside the AutoCAD dictionary list helpers below; changing one
		/// breaks lookups of data saved under the old value.
		/// </summary>
		public const string ROOT = "DIC_TALIASCP";

		public const string AKSTNM = "DIC_AXISSER";

		public const string KIRTNM = "DIC_KIRISSER";

		public const string DEMLST = "DIC_DEMLIST";

		public const string DEMTNM = "DIC_DEMIRSER";

		public const string DUMAKS = "DIC_DUMMYAXISNO";

		public const string KIRGRP = "DIC_KIRGRP";

		public const string PRJSER = "DIC_PRJSER";

		public const string PRJKEY = "DPRO-PRJ";

		public const string REVKEY = "DIC_REVISION";

		public const string NUMERATOR = "DIC_NUM";

		public const string WORKSPACE = "DIC_WORKSPACE";

		/// <summary>
		/// Runs once, before the first helper method of this class is called.
		/// </summary>
		static DicHelpers()
		{
			fProject.RegisterResolvers();
		}

		internal static string GetLayerDescription<T0>(T0 layer, short key1, short key2) where T0 : LayerTableRecord
		{
			return layer.Description;
		}

		internal static string GetDonatiField<T0>(T0 donati, char key1, short key2) where T0 : Donati
		{
			// Selects a field from the XOR of both keys minus 120, e.g. key1 = 100, key2 = 28
			// gives 100 ^ 28 = 120, so case 0 and B4T; results outside 0 to 4 return null.
			switch ((key2 ^ key1) - 120)
			{
				case 0:
					return donati.B4T;
				case 1:
					return donati.B5T;
				case 2:
					return donati.B7T;
				case 3:
					return donati.QtyT;
				case 4:
					return donati.ParentCode;
				default:
					return null;
			}
		}

		internal static string FormatText<T0, T1, T2>(T1 format, T0 arg0, T2 arg1, short key1, short key2) where T1 : class
		{
			// Throws ArgumentNullException when format is null and FormatException when the format
			// refers to an index above 1.
			return string.Format((string)(object)format, (object)arg0, (object)arg1);
		}

		internal static void RotateImage<T0>(T0 image, RotateFlipType rotateFlipType, char key1, short key2) where T0 : Image
		{
			image.RotateFlip(rotateFlipType);
		}

		internal static bool LoadDicListItems<T0, T1, T2>(T0 database, T1 dictionaryName, T2 listName, ref StringCollection items, short key1, short key2) where T0 : Database where T1 : class where T2 : class
		{
			return XData.getDicListItems(database, (string)(object)dictionaryName, (string)(object)listName, ref items);
		}

		internal static StringEnumerator GetItemsEnumerator<T0>(T0 collection, short key1, char key2) where T0 : StringCollection
		{
			return collection.GetEnumerator();
		}

		internal static byte[] EncodeToBytes<T0, T1>(T1 encoding, T0 text, short key1, short key2) where T0 : class where T1 : Encoding
		{
			return encoding.GetBytes((string)(object)text);
		}

		internal static void SetOnay<T0, T1>(T1 project, T0 value, int key1, int key2) where T0 : class where T1 : CProject
		{
			project.Onay = (string)(object)value;
		}

		internal static void SetEtrBos<T0>(T0 project, double value, short key1, short key2) where T0 : CProject
		{
			project.EtrBos = value;
		}

		internal static Point3d GetLblMidPt<T0>(T0 balloon, int key1, char key2) where T0 : Balon
		{
			return balloon.LblMidPt;
		}

		internal static int DivideWithRemainder(int dividend, int divisor, ref int remainder, short key1, int key2)
		{
			// Math.DivRem truncates toward zero, so -7 and 2 give -3 with remainder -1; a divisor
			// of 0 throws DivideByZeroException.
			return Math.DivRem(dividend, divisor, out remainder);
		}

		internal static object GetHashtableValue<T0, T1>(T1 table, T0 key, char key1, char key2) where T1 : Hashtable
		{
			// Hashtable returns null for a missing key, and a null key throws
			// ArgumentNullException.
			return table[key];
		}

		/// <summary>
		/// Auto layout lets the runtime order these fields freely, so the struct cannot be passed
		/// to native code.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct GridHandles
		{
			internal object Tag;

			internal DataGridView Grid;

			internal DataGridViewTextBoxColumn ValueColumn;
		}
	}
}
