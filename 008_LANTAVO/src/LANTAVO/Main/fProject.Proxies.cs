/*
 * Generic static helpers each perform one property write, property read or method call on an
 * AutoCAD, Windows Forms or project object, chosen by XOR-ing two key arguments and subtracting a
 * constant. A result of zero, or a switch case index, selects the operation. Any other result
 * makes setters do nothing and getters return a fixed default. The helpers share no state.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Security;
using System.Windows.Forms;
using Braviro.Rebar;

namespace LANTAVO.Main
{
	public partial class fProject : Form
	{
		/// <summary>
		/// The key pair picks which bound receives the value; for example keyA 0 and keyB 20 give
		/// 20 - 18 = 2, so B2 is set. Results outside 0 to 9, including negatives, leave the target
		/// untouched.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetBlockBounds<T0>(T0 target, double value, short keyA, short keyB) where T0 : Donati
		{
			switch ((keyB ^ keyA) - 18)
			{
			case 0:
				target.Ara = value;
				break;
			case 1:
				target.B2min = value;
				break;
			case 2:
				target.B2 = value;
				break;
			case 3:
				target.B3max = value;
				break;
			case 4:
				target.B3min = value;
				break;
			case 5:
				target.B4max = value;
				break;
			case 6:
				target.B4min = value;
				break;
			case 7:
				target.B5max = value;
				break;
			case 8:
				target.B7max = value;
				break;
			case 9:
				target.B8 = value;
				break;
			}
		}

		/// <summary>
		/// keyB is a char, so its code point enters the XOR; 'q' (113) with keyA 0 gives case 0 and
		/// sets B3F, while results above 4 change nothing.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetFaceQuantities<T0>(T0 target, uint value, int keyA, char keyB) where T0 : Donati
		{
			switch ((keyB ^ keyA) - 113)
			{
			case 0:
				target.B3F = value;
				break;
			case 1:
				target.B6F = value;
				break;
			case 2:
				target.B7F = value;
				break;
			case 3:
				target.B8F = value;
				break;
			case 4:
				target.Qty = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static Point3d GetStartPoint<T0>(T0 target, char keyA, short keyB) where T0 : Curve
		{
			if ((keyB ^ keyA) - 64 == 0)
			{
				return target.StartPoint;
			}
			return default(Point3d);
		}

		[SecuritySafeCritical]
		internal static void SetCornerOptionFlags<T0>(T0 target, bool value, short keyA, int keyB) where T0 : PromptCornerOptions
		{
			switch ((keyA ^ keyB) - 75)
			{
			case 0:
				target.LimitsChecked = value;
				break;
			case 1:
				target.AllowArbitraryInput = value;
				break;
			}
		}

		/// <summary>
		/// The target is cast to string, so a non-string argument throws InvalidCastException; a
		/// mismatched key pair returns null without casting.
		/// </summary>
		[SecuritySafeCritical]
		internal static string GetSuffix<T0>(T0 target, int startIndex, short keyA, short keyB) where T0 : class
		{
			if ((keyB ^ keyA) - 107 == 0)
			{
				return ((string)(object)target).Substring(startIndex);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetCellRotation<T0>(T0 target, double value, char keyA, char keyB) where T0 : CellContent
		{
			if ((keyA ^ keyB) - 98 == 0)
			{
				target.Rotation = value;
			}
		}

		[SecuritySafeCritical]
		internal static void SetCellBlockRecord<T0>(T0 target, ObjectId value, int keyA, short keyB) where T0 : CellContent
		{
			if ((keyA ^ keyB) - 74 == 0)
			{
				target.BlockTableRecordId = value;
			}
		}

		[SecuritySafeCritical]
		internal static Curve2d[] GetCompositeCurves<T0>(T0 target, char keyA, char keyB) where T0 : CompositeCurve2d
		{
			if ((keyB ^ keyA) - 90 == 0)
			{
				return target.GetCurves();
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static bool AreSameType<T0, T1>(T0 first, T1 second, short keyA, char keyB) where T0 : Type where T1 : Type
		{
			if ((keyA ^ keyB) - 72 == 0)
			{
				return (Type)first == (Type)second;
			}
			return false;
		}

		/// <summary>
		/// fallback serves both as key and as the mismatch result: keyA 'A' (65) with fallback 102
		/// XORs to 39 and returns the count, while other values come back unchanged.
		/// </summary>
		[SecuritySafeCritical]
		internal static int GetCollectionCount<T0>(T0 target, char keyA, int fallback) where T0 : DBObjectCollection
		{
			if ((keyA ^ fallback) - 39 == 0)
			{
				return target.Count;
			}
			return fallback;
		}

		[SecuritySafeCritical]
		internal static void SetEtrValues<T0>(T0 target, double value, char keyA, short keyB) where T0 : CProject
		{
			switch ((keyB ^ keyA) - 94)
			{
			case 0:
				target.RoundVal = value;
				break;
			case 1:
				target.EtrAra1 = value;
				break;
			case 2:
				target.EtrAra2 = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetControlPadding<T0>(T0 target, Padding value, short keyA, short keyB) where T0 : Control
		{
			if ((keyA ^ keyB) - 28 == 0)
			{
				target.Padding = value;
			}
		}

		/// <summary>
		/// Unlike the other getters, a mismatched key pair yields true here, not false.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool ArePointsEqual(Point3d first, Point3d second, short keyA, char keyB)
		{
			if ((keyA ^ keyB) - 62 == 0)
			{
				return first == second;
			}
			return true;
		}
	}
}
