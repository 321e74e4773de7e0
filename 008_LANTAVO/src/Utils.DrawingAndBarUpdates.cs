/*
 * Creates and edits rebar drawing entities in AutoCAD. It builds a bar polyline from per-segment
 * angles and lengths, inserts an elevation block, and adds rotated dimensions, lines and polylines
 * to the current space. It also changes a bar's diameter, quantities and side sizes. Each update
 * method opens its object for write in its own transaction, commits on success, aborts and shows
 * the message on an AutoCAD exception, and disposes the transaction in every case. The fillet
 * helper does not touch the database; it queues a command string on the active document.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Icons;
using LANTAVO.Main;
using Braviro.Rebar;
using Braviro.Acad;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;

public partial class Utils {
    /// <summary>
    /// Fills the polyline from the bar's segments. The first pass seeds vertex 0 at the curve start
    /// point, then segment i adds vertex i+1 from the previous point, so count segments give
    /// count+1 vertices. Example: start (0,0), segment 0 of length 100 at angle 0 gives (100,0),
    /// and segment 1 of length 50 at π/2 gives (100,50). A count of zero or less adds nothing.
    /// </summary>
    internal static void AddPolarVertices(Donati donati, ref Polyline polyline) {
        int count = (int)TableTemplate.GetRebarValue<Donati>(donati, 580, 584);
        // This value is replaced on the first loop pass before any segment step reads it.
        Point2d current = dpTextStyle.GetOrigin2d('˷', 754);
        for (int index = 0; index < count; index++) {
            if (index == 0) {
                Point3d start = fProject.GetStartPoint<Curve>(donati, '\u0014', 84);
                double startX = RebarNative.GetPointX(ref start, '϶', 'Ύ');
                start = fProject.GetStartPoint<Curve>(donati, 'ʖ', 726);
                // The start X and Y come from two separate start-point reads and are combined into
                // one 2D point.
                current = new Point2d(startX, DbReacKir.ReadPointY(ref start, 798, 814));
                TableTemplate.AppendVertex<Polyline>(polyline, 0, current, 0d, 0d, 0d, 'Ɔ', 'Ǖ');
            }
            double angle = EnglishHeaders.GetBarAngle<Donati>(donati, (uint)index, 'Ę', 'Ű');
            double length = LayName.GetBarLength<Donati>(donati, (uint)index, 658, 736);
            Point2d next = Ge.acutPolar(current, length, angle);
            polyline.AddVertexAt(index + 1, next, 0d, 0d, 0d);
            // Each segment's end becomes the next segment's start, so the vertices chain end to
            // end.
            current = next;
        }
    }
    /// <summary>
    /// The command runs only after SendStringToExecute's queue is processed, so true means the
    /// string was queued, not that the fillet happened.
    /// </summary>
    public static bool filletDonati(ObjectId Id, double Rad) {
        Document document = DimensionTranslator.GetActiveDocument<DocumentCollection>(fObjectProp.GetDocumentManager(57, '\u0003'), 715, 645);
        object command = string.Format(EtikTip.DecodeString(1L, 6, 1548110846, typeof(dpTextStyle)), Rad, Messages.GetObjectHandle(ref Id, 406, 429));
        document.SendStringToExecute((string)command, false, false, false);
        return true;
    }
    public static bool addElevationSymbol(Point3d Ipt, string ElevText) {
        Database database = fChangeProp.GetWorkingDatabase('Ƥ', 502);
        // The factor is 0.01 × the project value ÷ UF, and the block scale is ScaleFactor × 0.4 ×
        // factor. Example: a project value of 100 and UF 1 give a factor of 1, and ScaleFactor 50
        // then gives a scale of 20.
        double factor = 0.01 * LayName.GetProjectValue<CProject>(ProjectGlobals.CurrentProject, 783, 'Ͳ') / ProjectGlobals.CurrentProject.UF;
        object supportPath = ProjectGlobals.SUPTPATH;
        string blockFile = TableTemplate.DecodeString(963052093, null, 6);
        Block block = new Block(database, supportPath as string, blockFile, TableTemplate.DecodeString(963052075, null, 2));
        RebarMessages.SetBlockScale<Block>(block, new Scale3d(ProjectGlobals.ScaleFactor * 0.4 * factor), 'ͳ', '͋');
        // Keeps the picked X and Y but forces Z to 0.
        RebarNative.SetInsertPoint<Block>(block, new Point3d(RebarNative.GetPointX(ref Ipt, 'Ġ', 'Ř'), DbReacKir.ReadPointY(ref Ipt, 893, 845), 0d), '\u0380', 945);
        TableTemplate.SetInsertLayer<Block, string>(block, ProjectGlobals.LAYS[LayName.KotBlok], 67, '}');
        // If preparation fails, the method returns false before anything is inserted or any
        // attribute is set.
        if (!SecDntJig.TryPrepareBlock<Block>(block, 'Ë', 146)) {
            return false;
        }
        block.insert();
        // The attribute is written after insert because it needs the inserted block's id.
        Block.modifyAttrib(block.IdRef, EtikTip.DecodeString(4L, 4, 1548110742, typeof(AksNameMatcher)), ElevText, false);
        return true;
    }
    public static bool addDim(string DimSt, Point3d P1, Point3d P2, double AykUz, string DimText = null, bool Up = true, bool NoText = false) {
        double angle = StringTables.GetAngleBetween(P1, P2, '2', '\u0013');
        double side;
        if (Up) {
            side = 1d;
        } else {
            side = -1d;
        }
        // Offsets the dimension line perpendicular to P1→P2 by AykUz, and Up picks the side.
        // Example: P1 (0,0), P2 (100,0) and AykUz 5 give (0,5) when Up is true and (0,−5) when it
        // is false.
        Point3d dimLinePoint = FlagState.PolarPoint(P1, AykUz * side, angle + 1.5707963267948966, 216, 151);
        RotatedDimension dimension = new RotatedDimension();
        ABlock.SetLayer<Entity, string>(dimension, ProjectGlobals.LAYS[LayName.Dim], 'Ǩ', 506);
        DimensionTranslator.SetXLine1Point<RotatedDimension>(dimension, P1, 78, 5);
        PlineSeg.SetDimensionPoints<RotatedDimension>(dimension, P2, 'ˎ', 671);
        PlineSeg.SetDimensionPoints<RotatedDimension>(dimension, dimLinePoint, 't', 38);
        if (DimText != null) {
            FlagState.SetDimensionText<Dimension, string>(dimension, DimText, 488, 'ǫ');
        }
        ABlock.SetDimensionStyle<Dimension>(dimension, DimensionTranslator.FindStyleId<string, Database>(fChangeProp.GetWorkingDatabase('G', 21), DimSt, 706, 'ʒ'), 638, 'ɥ');
        // This runs after DimText is applied, so NoText wins when both are given.
        if (NoText) {
            dimension.DimensionText = RebarNative.DecodeString(11, 2, 312221290, 10);
        }
        // A default Plane is the XY plane, so the rotation is measured about Z. It uses P2→P1,
        // which reverses the direction, so for the example above the rotation is π and not 0.
        Plane plane = new Plane();
        Vector3d direction = P2.GetVectorTo(P1);
        dimension.Rotation = direction.AngleOnPlane(plane);
        SymTbl.AddToCurrentSpaceAndClose(dimension, Dbase.Database);
        return true;
    }
    public static bool addLine(Point3d P1, Point3d P2, string Lay) {
        // Unlike addDim, the line goes into the database returned here and not into
        // Dbase.Database.
        Database database = BalloonPlacementJig.GetCurrentDatabase(19, 123) as Database;
        Line line = new Line(P1, P2);
        ABlock.SetLayer<Entity, string>(line, Lay, 'ɱ', 611);
        SymTbl.AddToCurrentSpaceAndClose(line, database);
        return true;
    }
    /// <summary>
    /// Applies the database defaults and the layer first, then appends Pts in order with zero bulge
    /// and widths. It adds the entity to the current space and returns its new id. An empty Pts
    /// adds no vertices.
    /// </summary>
    public static ObjectId addPline(Database Db, Donati Don, Point2dCollection Pts, string Layer) {
        StringTables.ApplyDatabaseDefaults<Entity, Database>(Don, Db, '±', 142);
        ABlock.SetLayer<Entity, string>(Don, Layer, 'Ī', 312);
        for (int index = 0; index < Pts.Count; index++) {
            TableTemplate.AppendVertex<Polyline>(Don, index, fDemirTip.GetPoint2dAt<Point2dCollection>(Pts, index, 103, '/'), 0d, 0d, 0d, '͍', '̞');
        }
        return SymTbl.AddToCurrentSpaceAndClose(Don, Db);
    }
    /// <summary>
    /// Same steps as the Point2dCollection overload, but for a List.
    /// </summary>
    public static ObjectId addPline(Database Db, Donati Don, List<Point2d> Pts, string Layer) {
        StringTables.ApplyDatabaseDefaults<Entity, Database>(Don, Db, 'ˎ', 753);
        ABlock.SetLayer<Entity, string>(Don, Layer, 'Ǚ', 459);
        for (int index = 0; index < Pts.Count; index++) {
            TableTemplate.AppendVertex<Polyline>(Don, index, Pts[index], 0d, 0d, 0d, '\u0017', 'D');
        }
        return SymTbl.AddToCurrentSpaceAndClose(Don, Db);
    }
    internal static bool IsObjectLocked(ObjectId id) {
        IntPtr pointer = ModifyEx.GetOldIdPointer(ref id, 960, 'ϑ');
        // The id's pointer is passed as a 64-bit integer, and the result is whatever _updChildQty
        // returns for it.
        return _updChildQty(pointer.ToInt64());
    }
    public static bool dntUpdateDia(ObjectId Id, int Dia) {
        bool result = true;
        Transaction transaction = CStyle.BeginTransaction<TransactionManager>(LayProp.GetTransactionManager<Database>(DatabaseHelper.GetDatabase(ref Id, 410, 433), 393, 390), '7', 68) as Transaction;
        try {
            Donati donati = fProject.GetDbObject<Transaction>(transaction, Id, OpenMode.ForWrite, '˙', 674) as Donati;
            // If the object is not a Donati, this early return skips Commit, and the finally block
            // disposes the uncommitted transaction.
            if (fProject.CompareReferences<DisposableWrapper, DisposableWrapper>(donati, null, '%', 95)) {
                return false;
            }
            // The diameter is written only when it differs from the stored value.
            if (fLisans.GetRebarProperty<Donati>(donati, 'r', 71) != Dia) {
                dpDimStyle.SetDiameter<Donati>(donati, (uint)Dia, 436, 504);
            }
            transaction.Commit();
        } catch (Autodesk.AutoCAD.Runtime.Exception ex) {
            transaction.Abort();
            result = false;
            MessageBox.Show(ex.Message);
        } finally {
            if (transaction != null) {
                transaction.Dispose();
            }
        }
        return result;
    }
    public static bool dntUpdateQty(ObjectId Id, SBoyut Qty) {
        bool result = true;
        Transaction transaction = CStyle.BeginTransaction<TransactionManager>(LayProp.GetTransactionManager<Database>(DatabaseHelper.GetDatabase(ref Id, 967, 1004), 108, 99), 'Ē', 353) as Transaction;
        try {
            Donati donati = fProject.GetDbObject<Transaction>(transaction, Id, OpenMode.ForWrite, 'Β', 1001) as Donati;
            if (fProject.CompareReferences<DisposableWrapper, DisposableWrapper>(donati, null, 'ɒ', 552)) {
                return false;
            }
            // Qty.Max and Qty.Multiplier are stored as unsigned values in one commit, so both
            // change or neither does.
            fProject.SetFaceQuantities<Donati>(donati, (uint)Qty.Max, 1006, 'Λ');
            PlineSeg.SetDonatiValues<Donati>(donati, (uint)Qty.Multiplier, 496, 403);
            transaction.Commit();
        } catch (Autodesk.AutoCAD.Runtime.Exception ex) {
            transaction.Abort();
            result = false;
            MessageBox.Show(ex.Message);
        } finally {
            if (transaction != null) {
                transaction.Dispose();
            }
        }
        return result;
    }
    public static bool dntUpdateEtrBoyut(ObjectId Id, double A, double B) {
        bool result = true;
        Transaction transaction = CStyle.BeginTransaction<TransactionManager>(LayProp.GetTransactionManager<Database>(DatabaseHelper.GetDatabase(ref Id, 20, 63), 533, 538), '̕', 870) as Transaction;
        try {
            Donati donati = fProject.GetDbObject<Transaction>(transaction, Id, OpenMode.ForWrite, 'Ƶ', 462) as Donati;
            if (fProject.CompareReferences<DisposableWrapper, DisposableWrapper>(donati, null, 'ʿ', 709)) {
                return false;
            }
            // Side A is written to both numeric calls and to its text form, and B is written to
            // bounds, B2max and B2T.
            fObjectProp.SetSideA<Donati>(donati, A, 485, 477);
            fObjectProp.SetSideA<Donati>(donati, A, 468, 483);
            // ToString() uses the current culture, so the stored text's decimal separator follows
            // system settings.
            fObjectProp.SetSideAText<string, Donati>(donati, A.ToString(), 599, 622);
            fProject.SetBlockBounds<Donati>(donati, B, 977, 962);
            donati.B2max = B;
            donati.B2T = B.ToString();
            transaction.Commit();
        } catch (Autodesk.AutoCAD.Runtime.Exception ex) {
            transaction.Abort();
            result = false;
            MessageBox.Show(ex.Message);
        } finally {
            if (transaction != null) {
                transaction.Dispose();
            }
        }
        return result;
    }
}
