/*
 * Parses dimension and quantity text, typed or taken from a text box, into the caller's SBoyut,
 * setting Min, Max and Multiplier. Parts split on 'X' are multiplied together, and a separator
 * splits a Min/Max range. evalQtyText and the string evalText report bad input only through their
 * return value. The TextBox evalText also shows a message, selects the text and refocuses the box.
 * The file also copies beam fields into a section, reads end caps from a point count, and makes
 * numbered axis names from a counter kept in the drawing database.
 */
using System;
using System.Collections.Specialized;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using System.Windows.Forms;

using LANTAVO.Main;
using App.Icons;

public partial class Utils
{
	public static bool evalQtyText(string Val, ref SBoyut Dim)
	{
		StringCollection Txts = default(StringCollection);
		int n = default;
		int Tot = default;
		
		if (Val == null)
		{
			return false;
		}
		
		if (dpTextStyle.StringMatches(Val, RebarNative.DecodeString(21, 3, 312221386, 5), 'Ĕ', 'ŗ'))
		{
			return false;
		}
		
		// Resets Dim before parsing, so a false return after this point still leaves Min, Max and
		// Multiplier at 0, 0 and 1.
		Dim.Max = Dim.Min = 0;
		Dim.Multiplier = 1;
		
		Val = ModifyEx.NormalizeString(Val, 626, 'ȫ');
		// Text that does not match goes down the single-number path: Min and Max both take the
		// parsed value and Multiplier stays 1.
		if (!dpTextStyle.StringMatches(Val, EtikTip.DecodeString(14L, 8, 1548110407, typeof(ProjectGlobals)), '\u0091', 'Õ'))
		{
			try
			{
				Dim.Max = Dim.Min = LayProp.ParseDouble(Val, 300, 'ĥ');
				Dim.Multiplier = 1;
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		Txts = new StringCollection();
		FlagState.SplitStringList(Val, 'X', ref Txts, 547, 534);
		// One part means there was no 'X' to split on, so there is no multiplier to read.
		if (Txts.Count < 2)
		{
			return false;
		}
		
		try
		{
			Tot = 0;
			n = 0;
			// Multiplies every part except the last into the multiplier; the last part becomes Min
			// and Max. If the parts are 3, 2 and 12, then Tot = 3 × 2 = 6 and Min = Max = 12.
			while (n < Txts.Count - 1)
			{
				if (n == 0)
				{
					Tot = dpDimStyle.ParseInt(Txts[n], 371, 'Ŝ');
				}
				else
				{
					Tot = Tot * dpDimStyle.ParseInt(Txts[n], 851, 'ͼ');
				}
				n = n + 1;
			}
			
			Dim.Multiplier = Tot;
			Dim.Max = Dim.Min = Convert.ToInt32(Txts[Txts.Count - 1]);
		}
		catch
		{
			return false;
		}
		
		return true;
	}
	
	public static bool evalText(string Val, ref SBoyut Dim)
	{
		int P = default;
		object N1 = default;
		object N2 = default;
		StringCollection Txts = default;
		int Pt = default;
		bool evalText = true;
		
		// Multiplier works here as an input flag. A positive value makes the text required, so
		// these pre-checks reject it; zero or less lets unparseable text pass.
		if (Dim.Multiplier > 0)
		{
			if (dpTextStyle.StringMatches(Val, RebarNative.DecodeString(6, 1, 312221384, 19), 'Ρ', 'Ϣ'))
			{
				return false;
			}
			
			if (RebarNative.GetStringLength(Val, 467, 438) < 1)
			{
				return false;
			}
		}
		
		Val = ModifyEx.NormalizeString(Val, 883, '̪');
		Txts = new StringCollection();
		
		if (dpTextStyle.StringMatches(Val, EtikTip.DecodeString(10L, 7, 1548110408, typeof(CStyle)), 'ǐ', 'Ɣ'))
		{
			FlagState.SplitStringList(Val, 'X', ref Txts, 621, 600);
			try
			{
				Pt = 0;
				P = 0;
				// Unlike evalQtyText, every part, the last one included, goes into the product.
				// Parts 3 and 4 give Min = Max = 12.
				while (P < Txts.Count)
				{
					if (P == 0)
					{
						Pt = dpDimStyle.ParseInt(Txts[P], 737, 'ˎ');
					}
					else
					{
						Pt = Pt * dpDimStyle.ParseInt(Txts[P], 625, 'ɞ');
					}
					P = P + 1;
				}
				
				Dim.Max = Dim.Min = Pt;
			}
			catch
			{
				evalText = false;
			}
			
			return evalText;
		}
		
		if (dpTextStyle.StringMatches(Val, RebarNative.DecodeString(8, 6, 312221282, 27), 'ǩ', 'ƭ'))
		{
			// P is the separator's position. Text before it becomes Min and text after it becomes
			// Max.
			P = BalonJig.IndexOfText(Val, RebarNative.DecodeString(7, 3, 312221287, 29), 551, 'ɑ');
			try
			{
				N1 = FormatHelpers.SliceText(Val, 0, P, 967, 986);
				N2 = fProject.GetSuffix(Val, P + 1, 485, 398);
				Dim.Min = Convert.ToDouble((string)N1);
				// If Max fails to parse, Min has already been overwritten and the method returns
				// false.
				Dim.Max = Convert.ToDouble((string)N2);
			}
			catch
			{
				evalText = false;
			}
			
			return evalText;
		}
		
		try
		{
			Dim.Max = Dim.Min = Convert.ToDouble(Val);
		}
		catch
		{
			// When the value is optional (Multiplier <= 0), unparseable text still returns true
			// and leaves Dim unchanged.
			evalText = (Dim.Multiplier <= 0);
		}
		
		return evalText;
	}
	
	/// <summary>
	/// Follows the same parsing rules as the string overload. On each rejection it also selects the
	/// box's text and returns focus to it, with a message on most paths.
	/// </summary>
	public static bool evalText(TextBox Edit, ref SBoyut Dim)
	{
		int P = default;
		object N1 = default;
		object N2 = default;
		StringCollection Txts = default;
		int Pt = default;
		bool evalTextbox = true;
		
		string Txt = Edit.Text;
		
		if (Dim.Multiplier > 0)
		{
			if (dpTextStyle.StringMatches(Txt, RebarNative.DecodeString(13, 4, 312221389, 6), 'ε', '϶'))
			{
				Edit.Focus();
				return false;
			}
			
			if (RebarNative.GetStringLength(Txt, 680, 717) < 1)
			{
				MessageBox.Show(StringTables.DecodeString(1776711068, '0', 5, null));
				Edit.SelectAll();
				Edit.Focus();
				return false;
			}
		}
		
		Txt = ModifyEx.NormalizeString(Txt, 319, 'Ŧ');
		Txts = new StringCollection();
		
		if (dpTextStyle.StringMatches(Txt, EtikTip.DecodeString(11L, 7, 1548110408, typeof(DwgRole)), 'ɒ', 'Ȗ'))
		{
			FlagState.SplitStringList(Txt, 'X', ref Txts, 543, 554);
			try
			{
				Pt = 0;
				P = 0;
				while (P < Txts.Count)
				{
					if (P == 0)
					{
						Pt = dpDimStyle.ParseInt(Txts[P], 175, '\u0080');
					}
					else
					{
						Pt = Pt * dpDimStyle.ParseInt(Txts[P], 859, '\u0374');
					}
					P = P + 1;
				}
				
				Dim.Max = Dim.Min = Pt;
			}
			catch
			{
				MessageBox.Show(StringTables.DecodeString(1776711071, 'Á', 6, null));
				Edit.SelectAll();
				Edit.Focus();
				evalTextbox = false;
			}
			
			return evalTextbox;
		}
		
		if (dpTextStyle.StringMatches(Txt, RebarNative.DecodeString(2, 0, 312221284, 25), '^', '\u001A'))
		{
			P = BalonJig.IndexOfText(Txt, RebarNative.DecodeString(3, 6, 312221282, 25), 860, '̪');
			try
			{
				N1 = FormatHelpers.SliceText(Txt, 0, P, 677, 696);
				N2 = fProject.GetSuffix(Txt, P + 1, 909, 998);
				Dim.Min = Convert.ToDouble((string)N1);
				Dim.Max = Convert.ToDouble((string)N2);
			}
			catch
			{
				MessageBox.Show(StringTables.DecodeString(1776711071, '¿', 6, null));
				Edit.SelectAll();
				Edit.Focus();
				evalTextbox = false;
			}
			
			return evalTextbox;
		}
		
		try
		{
			Dim.Max = Dim.Min = Convert.ToDouble(Txt);
		}
		catch
		{
			if (Dim.Multiplier <= 0)
			{
				evalTextbox = true;
			}
			else
			{
				MessageBox.Show(StringTables.DecodeString(1776711068, '\u009F', 5, null));
				Edit.SelectAll();
				Edit.Focus();
				evalTextbox = false;
			}
		}
		
		return evalTextbox;
	}
	
	/// <summary>
	/// Copies the beam's dimensions, stirrup settings and circle-bar settings into the section by
	/// field, and sets the section's Kiris to the beam's name.
	/// </summary>
	public static void setKiris2Kesit(CKiris Kir, ref CKesit Kes)
	{
		Kes.B = Kir.b;
		Kes.DblEtrType = Kir.DblEtrType;
		Kes.Ea1 = Kir.EtrAra1;
		Kes.Ea2 = Kir.EtrAra2;
		Kes.EtrDia = Kir.EtrDia1;
		Kes.EtrMid = Kir.DblEtrMid;
		Kes.H = Kir.h;
		Kes.Kiris = Kir.Name;
		Kes.DblEtrWd = Kir.DblEtrWd;
		Kes.TrpEtrWid = Kir.TrpEtrWd;
		Kes.cirDia = Kir.cirDia;
		Kes.cirHQty = Kir.cirHQty;
		Kes.cirVQty = Kir.cirVQty;
		Kes.useCirH = Kir.useCirH;
		Kes.useCirV = Kir.useCirV;
		Kes.GovRows = Kir.govNOR;
		Kes.CirHId = Kir.IdCirH;
	}
	
	public static void sortPoints(Point3dCollection SrcPts, ref Point3dCollection RetPts)
	{
	}
	
	public static void findInHouseCaps(Point2dCollection Pts, ref bool Left, ref bool Right)
	{
		// A count of 2 means no caps and 4 means both. Any other count leaves Left and Right as
		// the caller passed them.
		switch (Pts.Count)
		{
			case 2:
				Left = Right = false;
				return;
			
			case 3:
				// With three points, it checks whether the first two share an X within 0.1; if so
				// the cap is on the left, otherwise on the right.
				if (Math.Abs(Pts[0].X - Pts[1].X) < 0.1)
				{
					Left = true;
					Right = false;
				}
				else
				{
					Left = false;
					Right = true;
				}
				return;
			
			case 4:
				Left = Right = true;
				return;
		}
	}
	
	public static bool dicGetDummyAxisName(ref string Str)
	{
		string Value = RebarNative.DecodeString(18, 4, 312221389, 21);
		Database Db = (Database)BalloonPlacementJig.GetCurrentDatabase(835, 811);
		int N = 0;
		
		if (LayProp.ReadDicString(Db, RebarNative.DecodeString(19, 4, 312221279, 12), EtikTip.DecodeString(14L, 5, 1548110414, typeof(LANTAVO.DemMetraj.fBalon)), ref Value, 'Ì', 238))
		{
			// Turns the stored counter into a number and increments it before saving it back, so
			// each call yields the next value. A stored 4 gives N = 5.
			N = (int)PlineSeg.GetNumericValue(Value, '̬', '͐');
			N++;
			RebarNative.SetDictionaryString(Db, RebarNative.DecodeString(9, 4, 312221279, 9), EtikTip.DecodeString(11L, 2, 1548110409, typeof(fObjectProp)), N.ToString(), 945, 912);
		}
		else
		{
			// When the entry cannot be read, it writes an initial entry and N stays 0. False is
			// returned only if that write also fails.
			if (!RebarNative.SetDictionaryString(Db, RebarNative.DecodeString(21, 0, 312221275, 4), EtikTip.DecodeString(8L, 0, 1548110411, typeof(PlineSeg)), RebarNative.DecodeString(15, 5, 312221384, 24), 95, 126))
			{
				return false;
			}
		}
		
		Str = string.Format(TableTemplate.DecodeString(963052053, null, 1), N.ToString(RebarNative.DecodeString(1, 4, 312221284, 30)));
		return true;
	}
}
