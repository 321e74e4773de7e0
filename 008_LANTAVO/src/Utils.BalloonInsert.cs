/*
 * Creates and updates balloon entities on rebar drawings and builds the point lists for their
 * leader outlines. FilletPolyline reduces a corner to two points, a guide point and a tangent
 * point. RebuildPolylinePoints splices two such pairs around a closed point list. The insert
 * methods fill a new Balon from project settings and a source entity, then add it to the current
 * space and link source entities to it. The balFromBalon overloads copy balloon data from one
 * Balon into another, either from an open entity or from an ObjectId inside its own read
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braviro.Acad;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Braviro.Rebar;
using LANTAVO.DemMetraj;
using LANTAVO.Main;
using App.Icons;

public partial class Utils
{
    internal static void FilletPolyline(List<Point2d> points, List<Point2d> result, int offset, double radius)
    {
        // The offset is scaled to drawing units, so an offset of 10 with UnitScale 2 gives 20.
        double offsetLength = offset * ProjectGlobals.UnitScale;
        int count = points.Count;
        // With fewer than three points the method returns early, and result keeps its previous
        // contents.
        if (count < 3) return;
        var firstEdge = points[1] - points[0];
        Vector2d lastEdge = points[count - 1] - points[0];
        // This is the corner angle at points[0], measured between the first edge and the edge back
        // from the last point. For a right angle, halfAngle is (π − π/2)/2 = π/4.
        double angle = firstEdge.GetAngleTo(lastEdge);
        double halfAngle = (Math.PI - angle) / 2;
        double tangentLength = radius * IconResources.ApplyMathOperation(halfAngle, 32, 'y');
        Vector2d axis = fLisans.GetAxisVector(213, 137);
        Vector2d direction = axis.RotateBy(lastEdge.Angle);
        var tangentPoint = points[0] + direction * tangentLength;
        // Rotating by 1.5π turns the direction a quarter turn clockwise, so the center lies one
        // radius off the tangent line.
        direction = direction.RotateBy(Math.PI * 1.5);
        var center = tangentPoint + direction * radius;
        axis = fLisans.GetAxisVector(868, 824);
        direction = axis.RotateBy(Math.PI * 1.25);
        var arcPoint = center + direction * radius;
        direction = direction.RotateBy(Math.PI / 2);
        var guidePoint = arcPoint + direction * 5;
        // The tangent point is moved to where the line from points[0] through the first tangent
        // point crosses the line through arcPoint along the new direction.
        tangentPoint = new Line2d(points[0], tangentPoint).IntersectWith(new Line2d(arcPoint, guidePoint))[0];
        guidePoint = arcPoint + direction * offsetLength;
        // result always ends with exactly two points, guide first and tangent second.
        result.Clear();
        result.Add(guidePoint);
        result.Add(tangentPoint);
    }

    /// <summary>
    /// For points A,B,C with startPoints S0,S1 and endPoints E0,E1, the result is S0,S1,B,C,E1,E0.
    /// points[0] is replaced at both ends, and the end pair comes out reversed. points must be
    /// non-empty and each pair must hold at least two points.
    /// </summary>
    internal static void RebuildPolylinePoints(List<Point2d> points, List<Point2d> startPoints, List<Point2d> endPoints, List<Point2d> result)
    {
        result.Clear();
        result.AddRange(points);
        result.Add(points[0]);
        result.Insert(0, startPoints[0]);
        result[1] = startPoints[1];
        result.Add(endPoints[0]);
        result[result.Count - 2] = endPoints[1];
    }

    internal static bool InsertBalloonsFromIds(Point3d position, List<ObjectId> ids)
    {
        // Returns false before creating anything if there are no ids or the first one is null,
        // because the first id supplies the balloon data.
        if (ids == null) return false;
        if (ids.Count < 1) return false;
        if (ids[0] == ObjectId.Null) return false;

        Balon balon = new Balon();
        ApplyProjectSettings(ref balon, true);
        ReadBalloonData(ids[0], ref balon);
        // The project flag picks label type 0 or 1 and the matching flag set. The later
        // SetBalonFlags call still runs after either branch.
        if (ProjectGlobals.CurrentProject.useKirEtrL)
        {
            BalloonPlacementJig.SetLabelType(balon, 0u, '\u032E', 834);
            RebarNative.SetBalonFlags(balon, true, 96, 'm');
        }
        else
        {
            BalloonPlacementJig.SetLabelType(balon, 1u, 'ƚ', 502);
            RebarNative.SetBalonFlags(balon, false, 140, '\u0081');
        }
        SecDntJig.SetInclBom(balon, false, 387, 'Ǡ');
        balon.Center = position;
        DimensionTranslator.SetGapDim(balon, false, 800, '\u034A');
        RebarNative.SetBalonFlags(balon, false, 475, 'Ǘ');
        var balonId = SymTbl.AddToCurrentSpaceAndClose(balon, fChangeProp.GetWorkingDatabase('\u0366', 820));
        // Every non-null id is linked to the new balloon, including the first. Null ids after the
        // first are skipped.
        for (int i = 0; i < ids.Count; i++)
        {
            if (ids[i] != ObjectId.Null)
                ApplyChildGap(ids[i], balonId);
        }
        IsObjectLocked(balonId);
        return true;
    }

    internal static bool InsertBalloonForEntity(Point3d position, ObjectId entityId)
    {
        // A negative index means the entity has no free slot, so nothing is created and false is
        // returned.
        var index = dntGetAvailableSoftPointerIndex(entityId);
        if (index < 0) return false;
        Balon balon = new Balon();
        ApplyProjectSettings(ref balon, true);
        ReadBalloonData(entityId, ref balon);
        BalloonPlacementJig.SetLabelType(balon, 1u, 'ʠ', 716);
        SecDntJig.SetInclBom(balon, false, 425, 'Ǌ');
        balon.Center = position;
        DimensionTranslator.SetGapDim(balon, false, 525, 'ɧ');
        balon.UseDemIsmi = false;
        var balonId = SymTbl.AddToCurrentSpaceAndClose(balon, Dbase.Database);
        // The result depends on the link step, even though the balloon is already added to the
        // database by this point.
        return SetChildIds(entityId, balonId, index);
    }

    private static bool UpdateBalloonRevision(ObjectId balonId, CDemir demir)
    {
        // The class name is checked before any transaction opens, so other object types are
        // rejected without being opened.
        if (balonId.ObjectClass.Name != "DemirKirilim")
            return false;
        using (Transaction tr = balonId.Database.TransactionManager.StartTransaction())
        {
            try
            {
                Balon balon = (Balon)tr.GetObject(balonId, OpenMode.ForWrite);
                if (balon != null)
                {
                    // The position number and revision fields are copied from demir onto the
                    // balloon opened for write.
                    BalloonPlacementJig.SetLabelType(balon, (uint)demir.PozNo, 'ū', 262);
                    balon.RevNo = demir.RevNo;
                    balon.RevDate = demir.RevDate;
                    balon.RevNote = demir.RevNote;
                }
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

    public static bool balFromBalon(ObjectId Id, ref Balon Dst, bool InclBom)
    {
        using (Transaction tr = Id.Database.TransactionManager.StartTransaction())
        {
            try
            {
                // The overload below writes into Dst step by step, so Dst can be left partly
                // filled if an exception interrupts it.
                balFromBalon((Balon)tr.GetObject(Id, OpenMode.ForRead), ref Dst, InclBom);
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

    public static void balFromBalon(Balon Src, ref Balon Dst, bool InclBom)
    {
        // Unit factors are written first, from the current project and not from Src.
        BlockPlacementJig.SetBalonValues(Dst, ProjectGlobals.CurrentProject.DbUnitFactor, 232, '\u0088');
        BlockPlacementJig.SetBalonValues(Dst, ProjectGlobals.UnitScale, 922, 'ϻ');
        dpTableStyle.SetRebarText(Dst, MarkerNames.GetAraText(Src, 181, 182), 360, 321);

        // Slots 0 through 7 are copied one by one. Each text and each factor is read from Src at
        // an index and written to Dst at the same index.
        IconResources.SetBalonGonText(Dst, 0, fLisans.GetGonText(Src, 0, '·', 919), 715, 642);
        IconResources.SetBalonGonText(Dst, 1, fLisans.GetGonText(Src, 1, 'ÿ', 239), 947, 1018);
        IconResources.SetBalonGonText(Dst, 2, fLisans.GetGonText(Src, 2, 'ƿ', 431), 846, 775);
        IconResources.SetBalonGonText(Dst, 3, fLisans.GetGonText(Src, 3, '\u034E', 862), 719, 646);
        IconResources.SetBalonGonText(Dst, 4, fLisans.GetGonText(Src, 4, 'Ĩ', 312), 239, 166);
        IconResources.SetBalonGonText(Dst, 5, fLisans.GetGonText(Src, 5, 'P', 64), 909, 964);
        IconResources.SetBalonGonText(Dst, 6, fLisans.GetGonText(Src, 6, 'n', 126), 928, 1001);
        IconResources.SetBalonGonText(Dst, 7, fLisans.GetGonText(Src, 7, 'Λ', 907), 294, 367);

        StringTables.SetGonFactor(Dst, 0, CLabel.GetGonFac(Src, 0, 729, 700), 867, 893);
        StringTables.SetGonFactor(Dst, 1, CLabel.GetGonFac(Src, 1, 903, 994), 694, 680);
        StringTables.SetGonFactor(Dst, 2, CLabel.GetGonFac(Src, 2, 244, 145), 453, 475);
        StringTables.SetGonFactor(Dst, 3, CLabel.GetGonFac(Src, 3, 409, 508), 936, 950);
        StringTables.SetGonFactor(Dst, 4, CLabel.GetGonFac(Src, 4, 625, 532), 965, 987);
        StringTables.SetGonFactor(Dst, 5, CLabel.GetGonFac(Src, 5, 241, 148), 120, 102);
        StringTables.SetGonFactor(Dst, 6, CLabel.GetGonFac(Src, 6, 3, 102), 226, 252);
        StringTables.SetGonFactor(Dst, 7, CLabel.GetGonFac(Src, 7, 365, 264), 684, 690);

        RebarMessages.SetBalonQuantity(Dst, fDemirTip.ReadBalonCount(Src, 525, 533), 604, 622);
        Dst.Dia = fBalon.GetBalloonValue(Src, '\u0381', 937);
        // InclBom comes from the caller, not from Src. Every field after it is a direct copy from
        // Src.
        Dst.InclBom = InclBom;
        Dst.LblType = Src.LblType;
        Dst.Not = Src.Not;
        Dst.PozNo = Src.PozNo;
        Dst.PozType = Src.PozType;
        Dst.QtyRep = Src.QtyRep;
        Dst.QtyText = Src.QtyText;
        Dst.RevDate = Src.RevDate;
        Dst.RevNo = Src.RevNo;
        Dst.RevNote = Src.RevNote;
        Dst.ShowTotal = Src.ShowTotal;
        Dst.UseDemIsmi = Src.UseDemIsmi;
        Dst.Y1Txt = Src.Y1Txt;
        Dst.Y2Txt = Src.Y2Txt;
        Dst.Scale = Src.Scale;
        Dst.Layer = Src.Layer;
        Dst.PozBalLay = Src.PozBalLay;
        Dst.PozNumLay = Src.PozNumLay;
        Dst.PozTxtLay = Src.PozTxtLay;
        Dst.GreyOutLay = Src.GreyOutLay;
        Dst.Code = Src.Code;
        Dst.ParentCode = Src.ParentCode;
        Dst.Sistem = Src.Sistem;
    }
}
