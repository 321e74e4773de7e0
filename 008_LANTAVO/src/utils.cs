/*
 * Reads and edits rebar objects (balloons and Donati entities) in an AutoCAD drawing database.
 * Balloon styling copies layer names, scale and unit factors from ProjectGlobals onto a balloon.
 * The update and query methods look up the object's runtime class name to pick a route, then open
 * their own transaction on the object's database. Most of them commit on success, abort and return
 * false on an exception, and dispose the transaction in finally.
 */
using App.Icons;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using LANTAVO.Main;
using System;
using System.Collections.Generic;
using Braviro.Rebar;

public partial class Utils
{
    /// <summary>
    /// Copies the project's layer assignments from ProjectGlobals.LAYS and its scale factors onto
    /// the balloon. The revision number, date and note are copied only when applyRevision is true,
    /// so a caller can restyle a balloon without changing its revision data.
    /// </summary>
    internal static void ApplyProjectSettings(ref Braviro.Rebar.Balon balon, bool applyRevision = true)
    {
        ABlock.SetLayer<Entity, string>(balon, RebarNative.DecodeString(22, 8, 312221381, 16), 'Ȓ', 512);
        FlagState.ApplyBalonStyle<Braviro.Rebar.Balon>(balon, 0.5, 332, 379);
        FlagState.ApplyBalonStyle<Braviro.Rebar.Balon>(balon, 0.5, 366, 342);
        dpTableStyle.SetRebarText<string, Braviro.Rebar.Balon>(balon, ProjectGlobals.LAYS[LayName.PozLbl], 810, 770);
        LayName.SetBalloonText<string, Braviro.Rebar.Balon>(balon, ProjectGlobals.LAYS[LayName.PozLbl], 0, 67);
        LayName.SetBalloonText<string, Braviro.Rebar.Balon>(balon, ProjectGlobals.LAYS[LayName.DonatiPozTxt], 689, 757);
        LayName.SetBalloonText<string, Braviro.Rebar.Balon>(balon, ProjectGlobals.LAYS[LayName.DonatiPozNo], 276, 343);
        CLabel.SetLabelNames<Braviro.Rebar.Balon, string>(balon, ProjectGlobals.LAYS[LayName.DonatiBukum], 790, '̦');
        LayName.SetBalloonText<string, Braviro.Rebar.Balon>(balon, ProjectGlobals.LAYS[LayName.GreyOut], 753, 692);
        RebarNative.SetBalonFlags<Braviro.Rebar.Balon>(balon, false, 289, 'ĭ');
        // These read ProjectGlobals.CurrentProject, so a current project must be set before this
        // method is called.
        balon.Scale = ProjectGlobals.CurrentProject.BalonScale;
        balon.Cmf = ProjectGlobals.UnitScale;
        balon.Uf = ProjectGlobals.CurrentProject.DbUnitFactor;
        if (applyRevision)
        {
            // The project revision number is cast to uint. Under C#'s default unchecked context, a
            // negative value would wrap to a large unsigned number.
            balon.RevNo = (uint)ProjectGlobals.CurrentProject.RevNo;
            balon.RevDate = ProjectGlobals.CurrentProject.RevDate;
            balon.RevNote = ProjectGlobals.CurrentProject.RevNote;
        }
    }

    /// <summary>
    /// Picks a route from the object's class name. A match with the first decoded name goes to
    /// UpdateBalloonRevision. If the name differs from the second decoded name, the method returns
    /// false without opening a transaction. Otherwise the object is opened for write, and Dem's
    /// position number and revision fields are copied onto it.
    /// </summary>
    public static bool donUpdateRev(ObjectId Id, LANTAVO.Main.CDemir Dem)
    {
        if (dpTextStyle.StringMatches<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref Id, 307, 'Ď'), 172, '¨'), StringTables.DecodeString(1776711139, 'e', 2, null), 'y', ':'))
        {
            return UpdateBalloonRevision(Id, Dem);
        }
        if (IconResources.AreTextsDifferent<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref Id, 700, 'ʁ'), 560, 'ȴ'), StringTables.DecodeString(1776711151, 'Q', 1, null), 'Ŕ', 'ĺ'))
        {
            return false;
        }

        // The database comes from the ObjectId itself rather than from the working database, so
        // objects in any open drawing can be updated.
        Database db = DatabaseHelper.GetDatabase(ref Id, 66, 105);
        Transaction tr = CStyle.BeginTransaction<TransactionManager>(LayProp.GetTransactionManager<Database>(db, 5, 10), 'ǐ', 419);
        try
        {
            // The direct cast throws if the object is not a Donati. The catch below turns that
            // into a false result.
            Braviro.Rebar.Donati d1 = (Braviro.Rebar.Donati)fProject.GetDbObject<Transaction>(tr, Id, OpenMode.ForWrite, 'σ', 952);
            if (fProject.CompareReferences<DisposableWrapper, DisposableWrapper>(d1, null, 'Â', 187))
            {
                BlockPlacementJig.SetDonatiFlags<Braviro.Rebar.Donati>(d1, true, 470, 505);
                d1.PozNo = (uint)Dem.PozNo;
                d1.RevNo = Dem.RevNo;
                d1.RevDate = Dem.RevDate;
                d1.RevNote = Dem.RevNote;
            }
            tr.Commit();
        }
        catch
        {
            // Aborting discards every change made to the object in this transaction.
            tr.Abort();
            return false;
        }
        finally
        {
            if (tr != null)
            {
                tr.Dispose();
            }
        }
        return true;
    }

    /// <summary>
    /// Balloons go to balUpdatePozNo, and its result is returned. On the other path, the boolean
    /// from SetDonatiPozNo is not checked, so the method returns true after that call.
    /// </summary>
    public static bool donUpdatePozNo(ObjectId Id, LANTAVO.Main.CDemir Dem)
    {
        if (dpTextStyle.StringMatches<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref Id, 74, 'w'), 225, 'å'), StringTables.DecodeString(1776711142, 'u', 7, null), 'ȡ', 'ɢ'))
        {
            return balUpdatePozNo(Id, Dem.PozNo);
        }
        SetDonatiPozNo(Id, Dem.PozNo);
        // For a gap bar, the object's raw id is passed as a 64-bit integer to _updateChildPozNo.
        if (Dem.IsGap)
        {
            IntPtr ID = Id.OldIdPtr;
            _updateChildPozNo(ID.ToInt64());
        }
        return true;
    }

    /// <summary>
    /// The class name is checked inside the transaction. If it does not match, the transaction is
    /// committed with no changes and the method still returns true.
    /// </summary>
    private static bool SetDonatiPozNo(ObjectId ID, int PozNo)
    {
        Transaction tr = CStyle.BeginTransaction<TransactionManager>(LayProp.GetTransactionManager<Database>(DatabaseHelper.GetDatabase(ref ID, 603, 624), 857, 854), 'H', 59);
        try
        {
            if (dpTextStyle.StringMatches<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref ID, 599, 'ɪ'), 92, 'X'), StringTables.DecodeString(1776711150, '±', 0, null), 'ˋ', 'ʈ'))
            {
                Braviro.Rebar.Donati d1 = (Braviro.Rebar.Donati)fProject.GetDbObject<Transaction>(tr, ID, OpenMode.ForWrite, '˔', 687);
                if (fProject.CompareReferences<DisposableWrapper, DisposableWrapper>(d1, null, '̰', 841))
                {
                    // IsPropEntry is set in the same transaction as the new position number, so
                    // both changes commit together or neither does.
                    d1.IsPropEntry = true;
                    d1.PozNo = (uint)PozNo;
                }
            }
            tr.Commit();
        }
        catch
        {
            tr.Abort();
            return false;
        }
        finally
        {
            if (tr != null)
            {
                tr.Dispose();
            }
        }
        return true;
    }

    /// <summary>
    /// Opens the object read-only and hands it to the overload, which fills Dem.
    /// </summary>
    public static bool dmrFromDonati(ObjectId Id, ref LANTAVO.Main.CDemir Dem)
    {
        Transaction tr = CStyle.BeginTransaction<TransactionManager>(LayProp.GetTransactionManager<Database>(DatabaseHelper.GetDatabase(ref Id, 239, 196), 835, 844), 'ƀ', 499);
        try
        {
            dmrFromDonati((Braviro.Rebar.Donati)fProject.GetDbObject<Transaction>(tr, Id, OpenMode.ForRead, 'c', 24), ref Dem);
            // Assigned after the fill, so Dem.Id ends up as the source object's id whatever the
            // overload wrote.
            Dem.Id = Id;
            fDemirTip.CommitTransaction<Transaction>(tr, 844, 831);
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(DimensionTranslator.GetExceptionMessage<System.Exception>(ex, 229, 197));
            tr.Abort();
            return false;
        }
        finally
        {
            if (tr != null)
            {
                tr.Dispose();
            }
        }
        return true;
    }

    /// <summary>
    /// Idx is cast to uint, so a negative index wraps to a large value. Len is written only when
    /// the read succeeds. On failure the caller's value is left unchanged and the method returns
    /// false.
    /// </summary>
    public static bool getSegmentLength(ObjectId Id, int Idx, ref double Len)
    {
        Transaction tr = CStyle.BeginTransaction<TransactionManager>(LayProp.GetTransactionManager<Database>(DatabaseHelper.GetDatabase(ref Id, 854, 893), 59, 52), 'ò', 129);
        try
        {
            Braviro.Rebar.Donati d1 = (Braviro.Rebar.Donati)fProject.GetDbObject<Transaction>(tr, Id, OpenMode.ForRead, 'œ', 296);
            Len = LayName.GetBarLength<Braviro.Rebar.Donati>(d1, (uint)Idx, 612, 534);
            fDemirTip.CommitTransaction<Transaction>(tr, 485, 406);
        }
        catch
        {
            tr.Abort();
            return false;
        }
        finally
        {
            if (tr != null)
            {
                tr.Dispose();
            }
        }
        return true;
    }

    /// <summary>
    /// Uses the working database, not the database of the id. The vertices of the Donati are
    /// rebuilt into a new in-memory Polyline that is never added to a database. Only its straight
    /// segments are appended to L. L is not cleared first, and segments added before an exception
    /// stay in it.
    /// </summary>
    internal static bool ExtractPolylineSegments(ObjectId ID, List<LineSegment2d> L)
    {
        bool b = true;
        Database db = fChangeProp.GetWorkingDatabase('͆', 788);
        Transaction tr = CStyle.BeginTransaction<TransactionManager>(LayProp.GetTransactionManager<Database>(db, 179, 188), 'ǟ', 428);
        try
        {
            // The as-cast gives null instead of throwing when the object is not a Donati.
            Braviro.Rebar.Donati D = fProject.GetDbObject<Transaction>(tr, ID, OpenMode.ForRead, 'Ȅ', 639) as Braviro.Rebar.Donati;
            if (fProject.CompareReferences<DisposableWrapper, DisposableWrapper>(D, null, 'Ǹ', 386))
            {
                // This early path commits the read-only transaction before returning false.
                fDemirTip.CommitTransaction<Transaction>(tr, 801, 850);
                return false;
            }

            Polyline Pl = new Polyline();
            AddPolarVertices(D, ref Pl);
            if (EnglishHeaders.IsPolylineClosed<Polyline>(Pl, '6', 13))
            {
                BlockPlacementJig.GetVertexCount<Polyline>(Pl, 39, 51);
            }
            else
            {
                BlockPlacementJig.GetVertexCount<Polyline>(Pl, 748, 760);
            }

            for (int i = 0; i < Pl.NumberOfVertices; i++)
            {
                // Arc segments are skipped; only segments reported as SegmentType.Line are
                // collected.
                if (TableTemplate.ReadSegmentType<Polyline>(Pl, i, 712, '˔') == SegmentType.Line)
                {
                    object o = EnglishHeaders.GetSegmentAt<Polyline>(Pl, i, 652, 654);
                    L.Add((LineSegment2d)o);
                }
            }
            tr.Commit();
        }
        catch
        {
            b = false;
            tr.Abort();
        }
        finally
        {
            if (tr != null)
            {
                tr.Dispose();
            }
        }
        return b;
    }

    /// <summary>
    /// Chooses which vertex of the Donati to read. When PozType matches the decoded name, index is
    /// 1 and the second vertex is returned. Any other PozType gives index 0, the first vertex.
    /// </summary>
    public static bool getDntInsPt(ObjectId Id, string PozType, ref Point3d Ipt)
    {
        int index;
        Database db = DatabaseHelper.GetDatabase(ref Id, 801, 778);
        if (dpTextStyle.StringMatches<string, string>(PozType, TableTemplate.DecodeString(963052097, null, 7), '͎', '̍'))
        {
            index = 1;
        }
        else
        {
            index = 0;
        }

        Transaction tr = CStyle.BeginTransaction<TransactionManager>(LayProp.GetTransactionManager<Database>(db, 275, 284), 'Σ', 976);
        try
        {
            Braviro.Rebar.Donati d1 = (Braviro.Rebar.Donati)fProject.GetDbObject<Transaction>(tr, Id, OpenMode.ForRead, 'ˍ', 694);
            // Ipt is assigned only when the read succeeds. If the object cannot be read, the
            // method returns false and Ipt keeps the caller's value.
            Ipt = Messages.GetPolylinePoint<Polyline>(d1, index, 443, 388);
            tr.Commit();
        }
        catch
        {
            tr.Abort();
            return false;
        }
        finally
        {
            if (tr != null)
            {
                tr.Dispose();
            }
        }
        return true;
    }
}
