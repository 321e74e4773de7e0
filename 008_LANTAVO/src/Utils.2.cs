using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using Autodesk.AutoCAD.Runtime;

using LANTAVO.Main;

using Braviro.Rebar;
using Braviro.Project;

public class Utils
{
	/// <summary>
	/// Fills the record from the entity field by field; dntFromDemir is the reverse and both lists
	/// need matching edits when a field is added.
	/// </summary>
	public static void dmrFromDonati(Donati Dnt, ref CDemir Dem)
	{
		Dem.ObjType = DPObjectType.Rebar;
		Dem.IsEtriye = Dnt.IsEtriye;

		Dem.GapTeX = Dnt.GapTex;
		Dem.GapEx.Max = Dnt.GapExMax;
		Dem.GapEx.Min = Dnt.GapExMin;
		// The entity stores no flag for the gap range, so it is always reset to 1 when reading.
		Dem.GapEx.F = 1;

		Dem.AvLen = Dnt.AvRebarLen;
		Dem.AvLent = Dnt.AvRebarLent;

		Dem.MaxHt = Dnt.MaxHt;
		Dem.MaxWd = Dnt.MaxWd;

		Dem.SizeA.Max = Dnt.AxeMax;
		Dem.SizeA.Min = Dnt.AxeMin;
		Dem.SizeA.F = (Int32)Dnt.Axef;

		Dem.LabelA = Dnt.AxeText;

		Dem.SizeB.Max = Dnt.AxeBMax;
		Dem.SizeB.Min = Dnt.AxeBMin;
		Dem.SizeB.F = (Int32)Dnt.Axebf;

		Dem.LabelB = Dnt.AxeBText;

		Dem.SizeC.Max = Dnt.AxeCMax;
		Dem.SizeC.Min = Dnt.AxeCMin;
		Dem.SizeC.F = (Int32)Dnt.Axecf;

		Dem.LabelC = Dnt.AxeCText;

		Dem.SizeD.Max = Dnt.AxeDMax;
		Dem.SizeD.Min = Dnt.AxeDMin;
		Dem.SizeD.F = (Int32)Dnt.Axedf;

		Dem.LabelD = Dnt.AxeDText;

		Dem.SizeE.Max = Dnt.AxeEMax;
		Dem.SizeE.Min = Dnt.AxeEMin;
		Dem.SizeE.F = (Int32)Dnt.Axeef;

		Dem.LabelE = Dnt.AxeEText;


		Dem.SizeF.Max = Dnt.AxeFMax;
		Dem.SizeF.Min = Dnt.AxeFMin;
		Dem.SizeF.F = (Int32)Dnt.Axeff;

		Dem.LabelF = Dnt.AxeFText;

		Dem.SizeG.Max = Dnt.AxeGMax;
		Dem.SizeG.Min = Dnt.AxeGMin;
		Dem.SizeG.F = (Int32)Dnt.Axegf;

		Dem.LabelG = Dnt.AxeGText;

		Dem.SizeH.Max = Dnt.AxeHMax;
		Dem.SizeH.Min = Dnt.AxeHMin;
		Dem.SizeH.F = (Int32)Dnt.Axehf;

		Dem.LabelH = Dnt.AxeHText;

		Dem.DTip = (DemirTipi)(Int32)Dnt.DTip;
		Dem.Dia = (Int32)Dnt.Dia;

		Dem.DemIsmi = Dnt.DemirIsmi;

		Dem.IncludeBOM = Dnt.IncBOM;

		Dem.Note = Dnt.Note;

		Dem.PozNo = (Int32)Dnt.PozNo;

		Dem.PozType = Dnt.PozType;
		Dem.PozLblLev = Dnt.PozLblLev;
		Dem.PozLblPos = Dnt.PozLblPos;
		Dem.Pozs = (EtiketTipi)(Int32)Dnt.PozTip;

		Dem.UseBalon = Dnt.UseBalon;
		Dem.UseDbText = Dnt.UseDbText;

		Dem.UseDemIsmi = Dnt.UseDemIsmi;

		Dem.Qty = (Int32)Dnt.Qty;
		Dem.QtyRep = (Int32)Dnt.QtyRep;
		Dem.QtyDec = Dnt.QtyDec;

		Dem.QtyLabel = Dnt.QtyT;
		Dem.TotLen = Dnt.TotLen;
		Dem.ShowTotal = Dnt.ShowTotal;

		Dem.GrpAdet = (Int32)Dnt.BenzerAdet;
		Dem.BkmSay = (Int32)Dnt.BkmSay;
		
		Dem.IsGap = Dnt.IsGap;
		
		Dem.Sistem = Dnt.Sistem;
		Dem.Code = Dnt.Code;
		Dem.ParentCode = Dnt.ParentCode;
		
		Dem.StrRole = (StructuralRole)Dnt.StrRole;
		
		Dem.LblFlipY = Dnt.LblFlipY;
		Dem.DbUnitFactor = Dnt.dbUnitFactor;
		
		Dem.RevNo = Dnt.RevNo;
		Dem.RevDate = Dnt.RevDate;
		Dem.RevNote = Dnt.RevNote;
		Dem.PozDate = Dnt.PozDate;
		
		Dem.Child1 = Dnt.Child1;
		Dem.Child2 = Dnt.Child2;
		Dem.Child3 = Dnt.Child3;
		Dem.Child4 = Dnt.Child4;
		Dem.Child5 = Dnt.Child5;
		Dem.ChildGap = Dnt.ChildGap;


		// ObjType set at the top is provisional; the bar type chosen here overrides it, and any
		// type other than these three ends up as Rebar.
		if (Dem.DTip == DemirTipi.SerbestEtriye)
		{
			Dem.ObjType = DPObjectType.SerbestEtriye;
			return;
		}

		if (Dem.DTip == DemirTipi.Etriye)
		{
			Dem.ObjType = DPObjectType.Etriye;
			return;
		}

		if (Dem.DTip == DemirTipi.Ciroz)
		{
			Dem.ObjType = DPObjectType.Ciroz;
			return;
		}

		Dem.ObjType = DPObjectType.Rebar;
	}
	
	/// <summary>
	/// Opens its own transaction on the working database, so the id must belong to that database.
	/// </summary>
	public static Point3d getBarLabelTexPoint(ObjectId Id)
	{
		#region Implementation Of getBarLabelTexPoint

		var P1 = new Point3d();
		Database db = HostApplicationServices.WorkingDatabase;
		var tr = db.TransactionManager.StartTransaction();
		try
		{
			{
                // A failed cast or a missing or erased object lands in the catch below, so callers
                // get Point3d.Origin instead of an exception; an origin result cannot be told
                // apart from a label that really sits at the origin.
                P1 = ((Donati)tr.GetObject(Id, OpenMode.ForRead)).GetLblInsertPoint();
			}
			tr.Commit();
		}
		catch
		{
			tr.Abort();
			return Point3d.Origin;
		}
		finally
		{
			if (tr is IDisposable) ((IDisposable)tr).Dispose();
		}
		return P1;

		#endregion
	}
	
	public static void dntFromDemir(CDemir Dem, ref Donati Don)
	{
		Don.IsEtriye = Dem.IsEtriye;

		// The gap text and unit length are written here but dmrFromDonati never reads them back,
		// so they do not survive a round trip through the record.
		Don.GapExText = Dem.GapEx._text;
		Don.GapTex = Dem.GapTeX;
		Don.GapExMax = Dem.GapEx.Max;
		Don.GapExMin = Dem.GapEx.Min;
		Don.GapExUnitLen = Dem.GapEx.UnitLen;

		Don.AvRebarLen = Dem.AvLen;
		Don.AvRebarLent = Dem.AvLent;

		Don.AxeMax = Dem.SizeA.Max;
		Don.AxeMin = Dem.SizeA.Min;
		// F is an Int32 on the record and a UInt32 on the entity; a negative F wraps to a large
		// unsigned value here and wraps back when read by dmrFromDonati.
		Don.Axef = (UInt32)Dem.SizeA.F;
		// The drawing keeps a single nominal length per side as the midpoint of the range, e.g.
		// Max 120 and Min 100 give 110; a fixed size with Max equal to Min keeps its own value.
		Don.Axe = (Dem.SizeA.Max + Dem.SizeA.Min) / 2d;
		Don.AxeText = Dem.LabelA;
		Don.AxeBMax = Dem.SizeB.Max;
		Don.AxeBMin = Dem.SizeB.Min;
		Don.Axebf = (UInt32)Dem.SizeB.F;
		Don.AxeB = (Dem.SizeB.Max + Dem.SizeB.Min) / 2d;
		Don.AxeBText = Dem.LabelB;
		Don.AxeCMax = Dem.SizeC.Max;
		Don.AxeCMin = Dem.SizeC.Min;
		Don.Axecf = (UInt32)Dem.SizeC.F;
		Don.AxeC = (Dem.SizeC.Max + Dem.SizeC.Min) / 2d;
		Don.AxeCText = Dem.LabelC;
		Don.AxeDMax = Dem.SizeD.Max;
		Don.AxeDMin = Dem.SizeD.Min;
		Don.Axedf = (UInt32)Dem.SizeD.F;
		Don.AxeD = (Dem.SizeD.Max + Dem.SizeD.Min) / 2d;
		Don.AxeDText = Dem.LabelD;
		Don.AxeEMax = Dem.SizeE.Max;
		Don.AxeEMin = Dem.SizeE.Min;
		Don.Axeef = (UInt32)Dem.SizeE.F;
		Don.AxeE = (Dem.SizeE.Max + Dem.SizeE.Min) / 2d;
		Don.AxeEText = Dem.LabelE;
		Don.AxeFMax = Dem.SizeF.Max;
		Don.AxeFMin = Dem.SizeF.Min;
		Don.Axeff = (UInt32)Dem.SizeF.F;
		Don.AxeF = (Dem.SizeF.Max + Dem.SizeF.Min) / 2d;
		Don.AxeFText = Dem.LabelF;
		Don.AxeGMax = Dem.SizeG.Max;
		Don.AxeGMin = Dem.SizeG.Min;
		Don.Axegf = (UInt32)Dem.SizeG.F;
		Don.AxeG = (Dem.SizeG.Max + Dem.SizeG.Min) / 2d;
		Don.AxeGText = Dem.LabelG;
		Don.AxeHMax = Dem.SizeH.Max;
		Don.AxeHMin = Dem.SizeH.Min;
		Don.Axehf = (UInt32)Dem.SizeH.F;
		Don.AxeH = (Dem.SizeH.Max + Dem.SizeH.Min) / 2d;
		Don.AxeHText = Dem.LabelH;
		Don.DTip = (UInt32)Dem.DTip;
		Don.Dia = (UInt32)Dem.Dia;
		Don.DemirIsmi = Dem.DemIsmi;
		Don.IncBOM = Dem.IncludeBOM;
		Don.Note = Dem.Note;
		Don.PozNo = (UInt32)Dem.PozNo;
		// PozLblLev and PozLblPos are written further down; the three values read next to them in
		// dmrFromDonati (PozTip, BkmSay, MaxHt/MaxWd) have no write-back here.
		Don.PozType = Dem.PozType;

		Don.UseBalon = Dem.UseBalon;
		Don.UseDbText = Dem.UseDbText;

		Don.UseDemIsmi = Dem.UseDemIsmi;

		Don.Qty = (UInt32)Dem.Qty;
		Don.QtyRep = (UInt32)Dem.QtyRep;
		Don.QtyDec = Dem.QtyDec;
		Don.QtyT = Dem.QtyLabel;
		Don.TotLen = Dem.TotLen;
		Don.ShowTotal = Dem.ShowTotal;

		Don.BenzerAdet = (UInt32)Dem.GrpAdet;

		Don.PozLblLev = Dem.PozLblLev;
		Don.PozLblPos = Dem.PozLblPos;

		Don.IsGap = Dem.IsGap;

		// MaxLen comes from the current project, not from the record, so writing the same record
		// under another project can store a different value; dmrFromDonati does not read it back.
		Don.MaxLen = ProjectGlobals.CurrentProject.TamBoyCm;

		Don.dbUnitFactor = Dem.DbUnitFactor;

		Don.Sistem = Dem.Sistem;
		Don.Code = Dem.Code;
		Don.ParentCode = Dem.ParentCode;
		Don.StrRole = (UInt32)Dem.StrRole;
		Don.LblFlipY = Dem.LblFlipY;

		Don.RevNo = Dem.RevNo;
		Don.RevDate = Dem.RevDate;
		Don.RevNote = Dem.RevNote;
		Don.PozDate = Dem.PozDate;

		Don.Child1 = Dem.Child1;
		Don.Child2 = Dem.Child2;
		Don.Child3 = Dem.Child3;
		Don.Child4 = Dem.Child4;
		Don.Child5 = Dem.Child5;
		Don.ChildGap = Dem.ChildGap;
	}
}
