/*
 * Holds a public bool flag and a set of static helpers that each forward one call to AutoCAD,
 * Windows Forms, HASP or Braviro library code. The static constructor calls
 * fProject.RegisterResolvers once, before any member is first used. ResolveAssembly hands its
 * arguments to Ⴍ and casts the result. ApplyBalonStyle is the one helper whose extra integer
 * arguments change what it does.
 */
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using Aladdin.HASP;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using Braviro.Rebar;

namespace App.Icons
{
	internal partial class FlagState
	{
		[SecuritySafeCritical]
		static FlagState()
		{
			// Runs once per AppDomain, before the first instance or static member of FlagState is
			// touched.
			LANTAVO.Main.fProject.RegisterResolvers();
		}

		public FlagState(bool value)
		{
			this.Flag = value;
		}

		public override string ToString()
		{
			string result = this.Flag.ToString();
			return result;
		}

		internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			// Ⴍ returns object; a non-null result that is not an Assembly makes this cast throw
			// InvalidCastException.
			return (Assembly)Ⴍ(166981, 12L, "7c70ac93-d648-461e-b6d2-4def845c17ab", 145, args);
		}

		[SecuritySafeCritical]
		internal static double ReadPointX(ref Point2d point, short key, int state)
		{
			return point.X;
		}

		[SecuritySafeCritical]
		internal static bool WildcardMatch<T0, T1>(T1 text, T0 pattern, bool ignoreCase, short key, int state) where T0 : class where T1 : class
		{
			// text and pattern are cast to string, so any other reference type throws
			// InvalidCastException here.
			return Autodesk.AutoCAD.Internal.Utils.WcMatchEx((string)(object)text, (string)(object)pattern, ignoreCase);
		}

		[SecuritySafeCritical]
		internal static void ApplyBalonStyle<T0>(T0 balon, double value, int selector, int key) where T0 : Balon
		{
			// The property is chosen from key XOR selector: 55 sets BalonRadius, 56 sets PozTxtHt,
			// and anything else sets Scale. For example, key 50 and selector 5 give 55, so the
			// radius is set.
			switch ((key ^ selector) - 55)
			{
			case 0:
				((Balon)balon).BalonRadius = value;
				break;
			case 1:
				((Balon)balon).PozTxtHt = value;
				break;
			default:
				((Balon)balon).Scale = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static Column GetColumn<T0>(T0 columns, int index, int state, int key) where T0 : ColumnsCollection
		{
			// Returns null instead of throwing when the item at index is not a Column.
			return ((ColumnsCollection)columns)[index] as Column;
		}

		[SecuritySafeCritical]
		internal static DataGridViewCell GetGridCell<T0, T1>(T1 grid, T0 columnName, int rowIndex, int key, char state) where T0 : class where T1 : DataGridView
		{
			return ((DataGridView)grid)[(string)(object)columnName, rowIndex];
		}

		/// <summary>
		/// SuspendLayout here should be balanced by a later ResumeLayout on the same control, or
		/// layout stays suspended.
		/// </summary>
		[SecuritySafeCritical]
		internal static void PrepareControlLayout<T0>(T0 control, short key, int state) where T0 : Control
		{
			((Control)control).SuspendLayout();
		}

		[SecuritySafeCritical]
		internal static Point3d PolarPoint(Point3d basePoint, double angle, double distance, short key, short state)
		{
			return Ge.acutPolar(basePoint, angle, distance);
		}

		[SecuritySafeCritical]
		internal static void SetDimensionText<T0, T1>(T0 dimension, T1 text, short key, char state) where T0 : Dimension where T1 : class
		{
			((Dimension)dimension).DimensionText = (string)(object)text;
		}

		[SecuritySafeCritical]
		internal static bool SplitStringList<T0>(T0 text, char separator, ref StringCollection items, int key, int state) where T0 : class
		{
			// items is passed by ref, so sepStrList can fill or replace the caller's collection.
			return XStr.sepStrList((string)(object)text, separator, ref items);
		}

		[SecuritySafeCritical]
		internal static HaspStatus ReadHaspFile<T0>(T0 file, ref ushort value, short key, char state) where T0 : HaspFile
		{
			// The caller should check the returned HaspStatus before trusting value.
			return ((HaspFile)file).Read(ref value);
		}

		[SecuritySafeCritical]
		internal static void UnsubscribeDocumentBecameCurrent<T0>(T0 documents, DocumentCollectionEventHandler handler, char key, short state) where T0 : DocumentCollection
		{
			((DocumentCollection)documents).DocumentBecameCurrent -= (DocumentCollectionEventHandler)handler;
		}

		/// <summary>
		/// Set by the constructor and returned as text by ToString.
		/// </summary>
		public bool Flag;
	}
}
