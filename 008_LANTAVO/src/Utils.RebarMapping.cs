/*
 * Converts reinforcing-bar data between a drawing entity (Donati) and an in-memory bar model
 * (CDemir), and reads one label position from the drawing. dmrFromDonati fills a CDemir from an
 * entity, and dntFromDemir writes a CDemir back into an entity. The two directions are not exact
 * mirrors: the write side also stores derived values, a midpoint for each of the eight size
 * ranges, the gap's unit length and text, and the project's full bar length. The read side derives
 * the object type from the bar type. getBarLabelTexPoint opens the entity by ObjectId in its own
 * short read-only transaction on the working database.
 */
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

public partial class Utils
{
	/// <summary>
	/// Copies each property field by field, casting the entity's unsigned counts, factors and enum
	/// codes to Int32. ObjType is set to Rebar first and then settled from DTip at the end.
	/// </summary>
	public static void dmrFromDonati(Donati Dnt, ref CDemir Dem)
	{
		Dem.ObjType = DPObjectType.Rebar;
		Dem.IsEtriye = Dnt.IsEtriye;

		Dem.GapTeX = Dnt.GapTex;
		Dem.GapEx.Max = Dnt.AraMax;
		Dem.GapEx.Min = Dnt.AraMin;
		// dntFromDemir writes no gap multiplier back, so every read sets this multiplier to 1.
		Dem.GapEx.Multiplier = 1;

		Dem.AvLen = Dnt.AvLen;
		Dem.AvLent = Dnt.AvLenT;

		Dem.MaxHt = Dnt.MaxHt;
		Dem.MaxWd = Dnt.MaxWd;

		Dem.SizeA.Max = Dnt.B1max;
		Dem.SizeA.Min = Dnt.B1min;
		// Only the range ends and the multiplier are read; the entity's midpoint B1 is not read,
		// and dntFromDemir recomputes it from Max and Min.
		Dem.SizeA.Multiplier = (Int32)Dnt.B1F;

		Dem.LabelA = Dnt.B1T;

		Dem.SizeB.Max = Dnt.B2max;
		Dem.SizeB.Min = Dnt.B2min;
		Dem.SizeB.Multiplier = (Int32)Dnt.B2F;

		Dem.LabelB = Dnt.B2T;

		Dem.SizeC.Max = Dnt.B3max;
		Dem.SizeC.Min = Dnt.B3min;
		Dem.SizeC.Multiplier = (Int32)Dnt.B3F;

		Dem.LabelC = Dnt.B3T;

		Dem.SizeD.Max = Dnt.B4max;
		Dem.SizeD.Min = Dnt.B4min;
		Dem.SizeD.Multiplier = (Int32)Dnt.B4F;

		Dem.LabelD = Dnt.B4T;

		Dem.SizeE.Max = Dnt.B5max;
		Dem.SizeE.Min = Dnt.B5min;
		Dem.SizeE.Multiplier = (Int32)Dnt.B5F;

		Dem.LabelE = Dnt.B5T;


		Dem.SizeF.Max = Dnt.B6max;
		Dem.SizeF.Min = Dnt.B6min;
		Dem.SizeF.Multiplier = (Int32)Dnt.B6F;

		Dem.LabelF = Dnt.B6T;

		Dem.SizeG.Max = Dnt.B7max;
		Dem.SizeG.Min = Dnt.B7min;
		Dem.SizeG.Multiplier = (Int32)Dnt.B7F;

		Dem.LabelG = Dnt.B7T;

		Dem.SizeH.Max = Dnt.B8max;
		Dem.SizeH.Min = Dnt.B8min;
		Dem.SizeH.Multiplier = (Int32)Dnt.B8F;

		Dem.LabelH = Dnt.B8T;

		// DemType is stored as an unsigned number and passes through Int32 to become a DemirTipi
		// value; LblType is converted the same way below.
		Dem.DTip = (DemirTipi)(Int32)Dnt.DemType;
		Dem.Dia = (Int32)Dnt.Dia;

		Dem.DemIsmi = Dnt.DemIsmi;

		Dem.IncludeBOM = Dnt.InclBom;

		Dem.Note = Dnt.Note;

		Dem.PozNo = (Int32)Dnt.PozNo;

		Dem.PozType = Dnt.PozType;
		Dem.PozLblLev = Dnt.PozLblLev;
		Dem.PozLblPos = Dnt.PozLblPos;
		Dem.Pozs = (EtiketTipi)(Int32)Dnt.LblType;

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


		// SerbestEtriye, Etriye and Ciroz each get their own object type and return early. Every
		// other bar type falls through to Rebar. IsEtriye, copied above, is not consulted here.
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
	/// Returns the entity's LabelTextPoint. Any exception aborts the transaction and returns
	/// Point3d.Origin, so an origin result can also mean the read failed.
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
                // The cast throws if the id refers to an object that is not a Donati, and that
                // exception is handled by the catch block.
                P1 = ((Donati)tr.GetObject(Id, OpenMode.ForRead)).LabelTextPoint;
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
			// Runs after the commit and also after the catch block's early return, so the
			// transaction is released on both paths.
			if (tr is IDisposable) ((IDisposable)tr).Dispose();
		}
		return P1;

		#endregion
	}
	
	/// <summary>
	/// Writes the model back into the entity. ObjType is not stored; the bar type travels in
	/// DemType, and dmrFromDonati re-derives the object type from it.
	/// </summary>
	public static void dntFromDemir(CDemir Dem, ref Donati Don)
	{
		Don.IsEtriye = Dem.IsEtriye;

		Don.GapExText = Dem.GapEx._text;
		Don.GapTex = Dem.GapTeX;
		Don.AraMax = Dem.GapEx.Max;
		Don.AraMin = Dem.GapEx.Min;
		// Ara takes the gap's computed unit length, while AraMax and AraMin keep the raw range.
		Don.Ara = Dem.GapEx.UnitLen;

		Don.AvLen = Dem.AvLen;
		Don.AvLenT = Dem.AvLent;

		Don.B1max = Dem.SizeA.Max;
		Don.B1min = Dem.SizeA.Min;
		Don.B1F = (UInt32)Dem.SizeA.Multiplier;
		// The midpoint is computed in floating point: Max 120 and Min 100 give B1 = 110. When Max
		// equals Min, B1 equals both.
		Don.B1 = (Dem.SizeA.Max + Dem.SizeA.Min) / 2d;
		Don.B1T = Dem.LabelA;
		Don.B2max = Dem.SizeB.Max;
		Don.B2min = Dem.SizeB.Min;
		Don.B2F = (UInt32)Dem.SizeB.Multiplier;
		Don.B2 = (Dem.SizeB.Max + Dem.SizeB.Min) / 2d;
		Don.B2T = Dem.LabelB;
		Don.B3max = Dem.SizeC.Max;
		Don.B3min = Dem.SizeC.Min;
		Don.B3F = (UInt32)Dem.SizeC.Multiplier;
		Don.B3 = (Dem.SizeC.Max + Dem.SizeC.Min) / 2d;
		Don.B3T = Dem.LabelC;
		Don.B4max = Dem.SizeD.Max;
		Don.B4min = Dem.SizeD.Min;
		Don.B4F = (UInt32)Dem.SizeD.Multiplier;
		Don.B4 = (Dem.SizeD.Max + Dem.SizeD.Min) / 2d;
		Don.B4T = Dem.LabelD;
		Don.B5max = Dem.SizeE.Max;
		Don.B5min = Dem.SizeE.Min;
		Don.B5F = (UInt32)Dem.SizeE.Multiplier;
		Don.B5 = (Dem.SizeE.Max + Dem.SizeE.Min) / 2d;
		Don.B5T = Dem.LabelE;
		Don.B6max = Dem.SizeF.Max;
		Don.B6min = Dem.SizeF.Min;
		Don.B6F = (UInt32)Dem.SizeF.Multiplier;
		Don.B6 = (Dem.SizeF.Max + Dem.SizeF.Min) / 2d;
		Don.B6T = Dem.LabelF;
		Don.B7max = Dem.SizeG.Max;
		Don.B7min = Dem.SizeG.Min;
		Don.B7F = (UInt32)Dem.SizeG.Multiplier;
		Don.B7 = (Dem.SizeG.Max + Dem.SizeG.Min) / 2d;
		Don.B7T = Dem.LabelG;
		Don.B8max = Dem.SizeH.Max;
		Don.B8min = Dem.SizeH.Min;
		Don.B8F = (UInt32)Dem.SizeH.Multiplier;
		Don.B8 = (Dem.SizeH.Max + Dem.SizeH.Min) / 2d;
		Don.B8T = Dem.LabelH;
		// The enum is stored as its numeric value, and dmrFromDonati casts it back through Int32.
		Don.DemType = (UInt32)Dem.DTip;
		Don.Dia = (UInt32)Dem.Dia;
		Don.DemIsmi = Dem.DemIsmi;
		Don.InclBom = Dem.IncludeBOM;
		Don.Note = Dem.Note;
		Don.PozNo = (UInt32)Dem.PozNo;
		// PozLblLev and PozLblPos are written further down; MaxHt/MaxWd, read next to them in
		// dmrFromDonati, are the entity's own and have no write-back here.
		Don.PozType = Dem.PozType;
		Don.LblType = (UInt32)Dem.Pozs;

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
		Don.BkmSay = (UInt32)Dem.BkmSay;

		Don.PozLblLev = Dem.PozLblLev;
		Don.PozLblPos = Dem.PozLblPos;

		Don.IsGap = Dem.IsGap;

		// MaxLen comes from the current project's setting rather than from Dem, so it reflects the
		// project at the time of writing and is not read back by dmrFromDonati.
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
