/*
 * Static helpers over lists of axes (CAks) and beams (CKiris): finding an axis by main axis plus
 * name or Index, building distinct sorted lists of main axes and beam groups, picking the run of
 * axes a beam group spans, and filling a CDemir bar record from a beam group's fields. Lookups
 * signal no match with null, -1, 0 or false instead of throwing. The two range searches scan a
 * list from its end and return the first value inside the range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LANTAVO.Main;

public partial class Utils
{
	public static CAks getAks(List<CAks> Akss, string MainAxis, string AksName)
	{
		int ax;
		// An empty AksName matches on name alone and ignores MainAxis.
		if (AksName == "")
		{
			ax = Akss.FindIndex(aks => aks.Name == AksName);
			if (ax < 0) return null;
			return Akss[ax];
		}
		ax = Akss.FindIndex(aks => ((CAks)aks).MainAxis == MainAxis && ((CAks)aks).Name == AksName);
		if (ax < 0) return null;
		return Akss[ax];
	}
	//	Kiriş grup demir bilgileri
	internal static bool TrySetSingleQty(CKiris gr, ref CDemir d, int unused)
	{
		if (gr == null) return false;
		d.Qty = 1;
		return true;
	}
	internal static bool TryFillBar(CKiris gr, DemirTipi t, ref CDemir d, Dir dir = Dir.Left)
	{
		if (gr == null) return false;

		switch (t)
		{
			case DemirTipi.Aciklik:
				d.Qty = gr.ackQty;
				d.Dia = gr.ackDia;
				break;
			case DemirTipi.UstIlave:
				// Dir.Right picks the right-side fields; any other direction, including the
				// default Left, picks the left-side ones.
				d.Qty = dir == Dir.Right ? gr.uiRQty : gr.uiLQty;
				d.Dia = dir == Dir.Right ? gr.uiRDia : gr.uiLDia;
				break;
			case DemirTipi.AltIlave:
				d.Qty = dir == Dir.Right ? gr.aiRQty : gr.aiLQty;
				d.Dia = dir == Dir.Right ? gr.aiRDia : gr.aiLDia;
				break;
			case DemirTipi.Montaj:
				d.Qty = gr.monQty;
				d.Dia = gr.monDia;
				break;
			case DemirTipi.Govde:
				// QtyRep is set only in this case; other bar types keep whatever QtyRep the
				// caller's record already had.
				d.QtyRep = gr.govNOR;
				d.Qty = gr.govQty;
				d.Dia = gr.govDia;
				d.govRows = gr.govNOR;
				break;
			case DemirTipi.Etriye:
				// Only Qty is set here, from EtrDia1; Dia keeps its incoming value.
				d.Qty = gr.EtrDia1;
				break;
		}

		// With QtyRep 3 and Qty 2 the label is "3x2"; with QtyRep 0 or 1 it is just "2".
		d.QtyLabel = d.QtyRep <= 1 ? d.Qty.ToString() : string.Format("{0}x{1}", d.QtyRep, d.Qty);
		d.DTip = t;
		d.IncludeBOM = true;
		d.Mult = 1;
		d.GrpAdet = gr.BenzerAdet;
		return true;
	}
	// belirli aralıktaki en büyük girilen rdusunu bul
	internal static double FindValueInRange(List<double> Rnds, double r1, double r2)
	{
		double r;
		// Returns the last value in list order that lies in [r1, r2]. This is the largest one only
		// when Rnds is ascending: {5, 10, 15} with range 6 to 12 gives 10.
		for (int i = (Rnds.Count - 1); i >= 0; i--)
		{
			r = Rnds[i];
			if (r < r1) continue;
			if (r <= r2) { return r; }
		}
		return 0;
	}
	internal static int PickRandomIndex(double MaxRd, double StepR)
	{
		// Refreshes RoundValues from the current project's RndVals before they are scanned.
		ProjectGlobals.Rnds2Doubles(ProjectGlobals.CurrentProject.RndVals);
		double r;
		int ret = 0;
		for (int i = (ProjectGlobals.RoundValues.Count - 1); i >= 0; i--)
		{
			r = ProjectGlobals.RoundValues[i];
			if (r < MaxRd) continue;
			// The matched value is divided by UnitScale and truncated to an int; 0 is returned
			// when no value fits.
			if (r <= StepR) { return (int)(r / ProjectGlobals.UnitScale); }
		}
		return ret;
	}
	public static void getKirGrpList(List<CKiris> Kirs, string MainAxis, List<string> Grps)
	{
		// The output list is reused, so earlier contents are discarded.
		Grps.Clear();

		foreach (CKiris kir in Kirs.Where(kir => kir.MainAxis == MainAxis))
		{
			if (Grps.Contains(kir.Grup)) continue;
			Grps.Add(kir.Grup);
		}
		Grps.Sort();
	}
	public static void getMainAxisList(List<CAks> Akss, List<string> MAkss)
	{
		MAkss.Clear();
		for (int i = 0; i < Akss.Count; i++)
		{
			if (MAkss.Contains(Akss[i].MainAxis)) continue;
			MAkss.Add(Akss[i].MainAxis);
		}
		MAkss.Sort();
	}
	public static bool containsAks(List<CAks> Akss, string MainAxis, string Name)
	{
		CAks aks;
		for (int i = 0; i < Akss.Count; i++)
		{
			aks = Akss[i];
			if (aks.MainAxis != MainAxis) continue;
			if (aks.Name != Name) continue;
			return true;
		}
		return false;
	}
	public static int getNextAksIndex(List<CAks> Akss, string MainAxis)
	{
		int i = 0;
		i = 1;
		// Returns the smallest Index from 1 upward that is unused on MainAxis; with indices 1, 2
		// and 4 taken it returns 3.
		while (i >= 0)
		{
			if (getAksIndex(Akss, MainAxis, i) < 0) return i;
			i++;
		}
		return i;
	}
	/// <summary>
	/// Returns the list position, not the axis Index.
	/// </summary>
	public static int getAksIndex(List<CAks> Akss, string MainAxis, string Name)
	{
		CAks aks;
		for (int i = 0; i < Akss.Count; i++)
		{
			aks = Akss[i];
			if (aks.MainAxis != MainAxis) continue;
			if (aks.Name != Name) continue;
			return i;
		}
		return -1;
	}
	public static bool getGrupAkses(List<CAks> Akss, CKiris KirFirst, CKiris KirLast, ref List<CAks> GrpAkss)
	{
		// A "Baş" end is replaced by the other end's axis name. The group is the axes of the last
		// beam's main axis between the two end axes, by Index.
		var Akss2 = (Akss.Where(aks => aks.MainAxis == KirLast.MainAxis).OrderBy(aks => aks.Index)).ToList();
		string LFirst = KirFirst.AksL == "Baş" ? KirFirst.AksR : KirFirst.AksL;
		string LLast = KirLast.AksR == "Baş" ? KirLast.AksL : KirLast.AksR;
		// On a missing end axis, GrpAkss is left as it was.
		if (Akss2.Count(a => a.Name == LFirst) <= 0) return false; // akslar sıkıntılı
		if (Akss2.Count(a => a.Name == LLast) <= 0) return false; // akslar sıkıntılı
		int Idx1 = Akss2.First(a => a.Name == LFirst).Index;
		int Idx2 = Akss2.First(a => a.Name == LLast).Index;
		// If the first end's Index is greater than the last end's, the group is empty but true is
		// still returned.
		GrpAkss = Akss2.Where(a => a.Index >= Idx1 && a.Index <= Idx2).ToList();
		return true;
	}
	public static int getAksIndex(List<CAks> Akss, string MainAxis, int Idx)
	{
		CAks aks;
		for (int i = 0; i < Akss.Count; i++)
		{
			aks = Akss[i];
			if (aks.MainAxis != MainAxis) continue;
			if (aks.Index != Idx) continue;
			return i;
		}
		return -1;
	}
	public static List<CAks> getAksesOnMainAks(List<CAks> Akss, string MainAxis)
	{
		return Akss.Where(a => a.MainAxis == MainAxis).OrderBy(k => k.Index).ToList();
	}
	public static int getAksCount(List<CAks> Akss, string MainAxis)
	{
		return Akss.Count(aks => aks.MainAxis == MainAxis);
	}
}
