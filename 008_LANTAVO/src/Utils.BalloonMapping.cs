/*
 * Converts rebar balloon data between a Balon entity and a CDemir record, and edits Balon objects
 * in an AutoCAD database. dmrFromBalon fills a CDemir from a Balon, and balFromDemir writes CDemir
 * values back onto a Balon. ReadBalloonData chains the two: it reads the entity behind an ObjectId
 * into a CDemir through dmrFromDonati, then copies that into the caller's Balon. SetBalloonInclBom
 * and RecalculateBalloonLength check the object's class name, open the object for write inside
 * their own transaction, and return false on a class mismatch or any caught exception.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Braviro.Rebar;
using LANTAVO.Main;
using LANTAVO.DemMetraj;
using App.Icons;

public partial class Utils
{
    /// <summary>
    /// Fills Dem from Bal for the eight sizes A to H, the lengths, the gap data, the counts and the
    /// revision and tree fields; each size slot index 0 to 7 is read with a multiplier, a max, a
    /// min and a label. The UseEx argument is not read here.
    /// </summary>
    public static void dmrFromBalon(Balon Bal, ref CDemir Dem, bool UseEx = false)
    {
        Dem.ObjType = DPObjectType.Balon;

        // The multiplier read for each size is cast to int before it is stored in the record.
        Dem.SizeA.Multiplier = (int)CLabel.GetGonFac(Bal, 0, 618, 527);
        Dem.SizeA.Max = Messages.GetBalloonGonAngle(Bal, 0, 584, 'ɞ');
        Dem.SizeA.Min = Messages.GetBalloonGonAngle(Bal, 0, 39, '0');
        Dem.LabelA = fLisans.GetGonText(Bal, 0, '8', 40);
        Dem.SizeB.Multiplier = (int)CLabel.GetGonFac(Bal, 1, 414, 507);
        Dem.SizeB.Max = Messages.GetBalloonGonAngle(Bal, 1, 326, 'Ő');
        Dem.SizeB.Min = Messages.GetBalloonGonAngle(Bal, 1, 259, 'Ĕ');
        Dem.LabelB = fLisans.GetGonText(Bal, 1, 'ť', 373);
        Dem.SizeC.Multiplier = (int)CLabel.GetGonFac(Bal, 2, 260, 353);
        Dem.SizeC.Max = Messages.GetBalloonGonAngle(Bal, 2, 708, '˒');
        Dem.SizeC.Min = Messages.GetBalloonGonAngle(Bal, 2, 955, 'ά');
        Dem.LabelC = fLisans.GetGonText(Bal, 2, 'ɒ', 578);
        Dem.SizeD.Multiplier = (int)CLabel.GetGonFac(Bal, 3, 35, 70);
        Dem.SizeD.Max = Messages.GetBalloonGonAngle(Bal, 3, 609, 'ɷ');
        Dem.SizeD.Min = Messages.GetBalloonGonAngle(Bal, 3, 629, 'ɢ');
        Dem.LabelD = fLisans.GetGonText(Bal, 3, '\u0006', 22);
        Dem.SizeE.Multiplier = (int)CLabel.GetGonFac(Bal, 4, 904, 1005);
        Dem.SizeE.Max = Messages.GetBalloonGonAngle(Bal, 4, 872, '\u037E');
        Dem.SizeE.Min = Messages.GetBalloonGonAngle(Bal, 4, 901, 'Β');
        Dem.LabelE = fLisans.GetGonText(Bal, 4, 'ġ', 305);
        Dem.SizeF.Multiplier = (int)CLabel.GetGonFac(Bal, 5, 124, 25);
        Dem.SizeF.Max = Messages.GetBalloonGonAngle(Bal, 5, 730, 'ˌ');
        Dem.SizeF.Min = Messages.GetBalloonGonAngle(Bal, 5, 446, 'Ʃ');
        Dem.LabelF = fLisans.GetGonText(Bal, 5, 'Ȟ', 526);
        Dem.SizeG.Multiplier = (int)CLabel.GetGonFac(Bal, 6, 688, 725);
        Dem.SizeG.Max = Messages.GetBalloonGonAngle(Bal, 6, 924, 'Ί');
        Dem.SizeG.Min = Messages.GetBalloonGonAngle(Bal, 6, 476, 'ǋ');
        Dem.LabelG = fLisans.GetGonText(Bal, 6, 'ƭ', 445);
        Dem.SizeH.Multiplier = (int)CLabel.GetGonFac(Bal, 7, 863, 826);
        Dem.SizeH.Max = Messages.GetBalloonGonAngle(Bal, 7, 832, '͖');
        Dem.SizeH.Min = Messages.GetBalloonGonAngle(Bal, 7, 750, '˹');
        Dem.LabelH = fLisans.GetGonText(Bal, 7, '˜', 716);

        // AvLen, AvLent and TotLen are each taken from a separate read, so they are not derived
        // from one another here.
        Dem.AvLen = FormatHelpers.GetAvailableLength(Bal, 472, 'ƞ');
        Dem.AvLent = DocReac.GetBalonText(Bal, 'ͭ', 802);
        Dem.TotLen = CLabel.GetTotalLength(Bal, 1004, 988);


        Dem.BkmSay = (int)fDemirTip.ReadBalonCount(Bal, 49, 40);
        Dem.Dia = (int)fBalon.GetBalloonValue(Bal, 'ϼ', 980);
        // Gp starts empty and is filled by evalGapText from the balloon's gap text; it becomes
        // GapEx below, while GapTeX comes from its own read.
        SBoyut Gp = new SBoyut();
        evalGapText(MarkerNames.GetAraText(Bal, 843, 840), ref Gp);
        Dem.IsGap = dpTextStyle.IsGapDimension(Bal, 138, 221);
        Dem.GapTeX = MarkerNames.GetAraText(Bal, 112, 116);
        Dem.GapEx = Gp;

        Dem.GrpAdet = (int)fDemirTip.ReadBalonCount(Bal, 413, 389);
        Dem.IncludeBOM = CStyle.GetIncludeBom(Bal, 717, 'ˁ');
        Dem.Note = DocReac.GetBalonText(Bal, 'ė', 327);
        Dem.PozNo = (int)SecDntJig.GetBalloonNumber(Bal, 1013, 931);
       
        // The label kind is read as a number and cast through int to the EtiketTipi enum, so an
        // int outside the enum's named values is still stored.
        Dem.Pozs = (EtiketTipi)(int)SecDntJig.GetBalloonNumber(Bal, 232, 191);

        Dem.PozType = DocReac.GetBalonText(Bal, 'i', 56);
        Dem.Qty = (int)Bal.Qty;
        Dem.QtyRep = (int)Bal.QtyRep;
        // QtyDec is always reset to zero, whatever the balloon holds.
        Dem.QtyDec = 0;
        Dem.QtyLabel = Bal.QtyText;
        Dem.RevDate = Bal.RevDate;
        Dem.RevNo = Bal.RevNo;
        Dem.RevNote = Bal.RevNote;
        Dem.ShowTotal = Bal.ShowTotal;

        Dem.UseDemIsmi = Bal.UseDemIsmi;
        Dem.DemIsmi = Bal.DemIsmi;
        // The Y1 and Y2 values are copied straight from Bal properties rather than read through
        // helpers; only their factors are cast to int.
        Dem.Y1.Multiplier = (int)Bal.Y1Fac;
        Dem.Y1.Max =  Bal.Y1Max;
        Dem.Y1.Min =  Bal.Y1Min;
        Dem.Y1Txt = Bal.Y1Txt;
        Dem.Y2.Multiplier = (int)Bal.Y2Fac;
        Dem.Y2.Max = Bal.Y2Max;
        Dem.Y2.Min = Bal.Y2Min;
        Dem.Y2Txt = Bal.Y2Txt;

        Dem.Sistem = Bal.Sistem;
        Dem.Code = Bal.Code;
        Dem.ParentCode = Bal.ParentCode;
        Dem.Child1 = Bal.ChildId1;
        Dem.Child2 = Bal.ChildId2;
        Dem.Child3 = Bal.ChildId3;
        Dem.Child4 = Bal.ChildId4;
        Dem.Child5 = Bal.ChildId5;
        Dem.ChildGap = Bal.ChildGap;

    }
    /// <summary>
    /// Returns true and overwrites s only when the read succeeds. On any exception the transaction
    /// is aborted, false is returned, and s keeps its previous contents.
    /// </summary>
    internal static bool ReadBalloonData(ObjectId id, ref Balon s)
   {
        Database data = id.Database;
        CDemir Dem = new CDemir();
        using (Transaction tr = data.TransactionManager.StartTransaction())
        {
            try
            {
                // The entity is opened read-only and cast to Donati. If the id refers to another
                // type, the cast throws and the method returns false.
                Donati Dnt = (Donati)tr.GetObject(id, OpenMode.ForRead);
                Utils.dmrFromDonati(Dnt, ref Dem);
                tr.Commit();
            }
            catch (Exception e)
            {
                tr.Abort();
                return false;
            }
        }

        // The conversion to Balon runs only after the transaction has committed and closed, so it
        // works on the detached CDemir copy.
        Utils.balFromDemir(Dem, ref s);
        return true;
    }

    /// <summary>
    /// Writes Dem onto Bal. The text parts of the gap and of each size go through setter helpers,
    /// and most scalar fields are assigned directly. InUpdate is cleared last, after all other
    /// writes.
    /// </summary>
    public static void balFromDemir(CDemir Dem, ref Balon Bal)
    {
        RebarNative.SetBalonFlags(Bal, true, 134, '\u0088');

        dpTableStyle.SetRebarText(Bal, Dem.GapEx._text, 351, 374);
        SecDntJig.SetTextField(Bal, Dem.GapTeX, 75, 'n');
        DimensionTranslator.SetGapDim(Bal, Dem.IsGap, 482, 'ƈ');

        // Multipliers are cast to uint, so a negative int wraps in an unchecked context; for
        // example, -1 becomes 4294967295.
        StringTables.SetGonFactor(Bal, 0, (uint)Dem.SizeA.Multiplier, 311, 297);
        StringTables.SetGonFactor(Bal, 1, (uint)Dem.SizeB.Multiplier, 556, 562);
        StringTables.SetGonFactor(Bal, 2, (uint)Dem.SizeC.Multiplier, 5, 27);
        StringTables.SetGonFactor(Bal, 3, (uint)Dem.SizeD.Multiplier, 632, 614);
        StringTables.SetGonFactor(Bal, 4, (uint)Dem.SizeE.Multiplier, 261, 283);
        StringTables.SetGonFactor(Bal, 5, (uint)Dem.SizeF.Multiplier, 338, 332);
        StringTables.SetGonFactor(Bal, 6, (uint)Dem.SizeG.Multiplier, 568, 550);
        StringTables.SetGonFactor(Bal, 7, (uint)Dem.SizeH.Multiplier, 529, 527);

        IconResources.SetBalonGonText(Bal, 0, Dem.SizeA._text, 452, 397);
        IconResources.SetBalonGonText(Bal, 1, Dem.SizeB._text, 582, 527);
        IconResources.SetBalonGonText(Bal, 2, Dem.SizeC._text, 366, 295);
        IconResources.SetBalonGonText(Bal, 3, Dem.SizeD._text, 215, 158);
        IconResources.SetBalonGonText(Bal, 4, Dem.SizeE._text, 153, 208);
        IconResources.SetBalonGonText(Bal, 5, Dem.SizeF._text, 679, 750);
        IconResources.SetBalonGonText(Bal, 6, Dem.SizeG._text, 847, 774);
        IconResources.SetBalonGonText(Bal, 7, Dem.SizeH._text, 354, 299);

        SecDntJig.SetTextField(Bal, Dem.Y1._text, 479, 'ǹ');
        SecDntJig.SetTextField(Bal, Dem.Y2._text, 165, '\u0082');

        LayProp.SetQtyRep(Bal, (uint)Dem.QtyRep, 'Đ', 381);
        // Qty and GrpAdet are both written through SetBalonQuantity, each with its own pair of
        // extra arguments.
        RebarMessages.SetBalonQuantity(Bal, (uint)Dem.Qty, 915, 928);
        RebarMessages.SetBalonQuantity(Bal, (uint)Dem.GrpAdet, 251, 201);
        CStyle.SetDiameter(Bal, (uint)Dem.Dia, 749, 655);
        Bal.InclBom = Dem.IncludeBOM;
        // The enum goes through int to uint, which reverses the EtiketTipi cast made in
        // dmrFromBalon.
        Bal.LblType = (uint)(int)Dem.Pozs;
        Bal.Not = Dem.Note;
        Bal.PozNo = (uint)Dem.PozNo;
        Bal.PozType = Dem.PozType;
        Bal.RevDate = Dem.RevDate;
        Bal.RevNo = Dem.RevNo;
        Bal.RevNote = Dem.RevNote;
        Bal.ShowTotal = Dem.ShowTotal;
        Bal.DemIsmi = Dem.DemIsmi;
        Bal.UseDemIsmi = Dem.UseDemIsmi;
        Bal.Code = Dem.Code;
        Bal.ParentCode = Dem.ParentCode;
        Bal.Sistem = Dem.Sistem;

        // InUpdate is set to false only at the end, after every field above has been written.
        Bal.InUpdate = false;
    }
    /// <summary>
    /// Sets the balloon's InclBom flag to car. Objects whose class name differs from the expected
    /// one are rejected before any transaction is started.
    /// </summary>
    internal static bool SetBalloonInclBom(ObjectId id, bool car)
    {

        if (BlockPlacementJig.GetClassName(id.ObjectClass, 628, 'ɰ') != StringTables.DecodeString(1776711137, 'q', 0, null))
            return false;
        Database data = id.Database;
        object o = null;
        using (Transaction tr = data.TransactionManager.StartTransaction())
        {
            try
            {
                // Opened for write so the flag can be changed. A failed cast or open lands in the
                // catch block and returns false.
                o = (Balon)tr.GetObject(id, OpenMode.ForWrite);

                if (o != null)
                    ((Balon)o).InclBom = car;
                // The commit runs whether or not o was null, so a null result still returns true.
                tr.Commit();
            }
            catch (Exception e)
            {
                tr.Abort();
                return false;
            }
        }
 

        return true;
    }
    /// <summary>
    /// Recalculates the balloon's length and then applies a transform in a single write
    /// transaction. It returns false for another class or for any thrown exception.
    /// </summary>
    internal static bool RecalculateBalloonLength(ObjectId _id)
    {
        if (BlockPlacementJig.GetClassName(_id.ObjectClass, 175, '«') != StringTables.DecodeString(1776711140, 'ò', 5, null))
            return false;
        Database data = _id.Database;
        // The matrix is obtained once, before the transaction, and TransformBy applies it after
        // recalculateLen.
        Matrix3d _mat = dpDimStyle.GetIdentityMatrix(1003, 977);
        using (Transaction tr = data.TransactionManager.StartTransaction())
        {
            try
            {
                Balon _bal = (Balon)tr.GetObject(_id, OpenMode.ForWrite);
                _bal.recalculateLen();
                _bal.TransformBy(_mat);
                tr.Commit();
            }
            catch
            {
                tr.Abort();
                return false;
            }
        }
        return true;
    }
}
