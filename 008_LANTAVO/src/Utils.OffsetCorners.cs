/*
 * Reads a Donati object to find a free child slot, and builds 2D offset outlines and corner points
 * as Point2d lists. CollectOffsetPolylines turns a point list into a temporary polyline and asks
 * SelectSmallerOffsetPolyline for the smaller of two offsets, then copies its vertices back. In
 * the corner builders, kose_pts[0] is the corner and kose_pts[1] and the last point are its
 * neighbours. Their sizes come from eTip times ProjectGlobals.UnitScale.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using Braviro.Rebar;

public partial class Utils
{
    /// <summary>
    /// Returns the index 0 to 4 of the first child slot whose id is not valid, not resident or
    /// erased. It returns -1 when all five are live, when the object is not a Donati, or when
    /// anything throws. The transaction only reads and is disposed in finally.
    /// </summary>
    public static int dntGetAvailableSoftPointerIndex(ObjectId Id)
    {
        Autodesk.AutoCAD.DatabaseServices.Transaction tr = null;
        Donati donati = null;
        ObjectId id;
        int say = -1;
        tr = Id.Database.TransactionManager.StartTransaction();
        try
        {
            donati = tr.GetObject(Id, OpenMode.ForRead) as Donati;
            if (donati == null)
            {
                tr.Commit();
                return -1;
            }
            id = new ObjectId((IntPtr)donati.Child1);
            if (!id.IsValid || !id.IsResident || id.IsErased)
            {
                tr.Commit();
                return 0;
            }
            id = new ObjectId((IntPtr)donati.Child2);
            if (!id.IsValid || !id.IsResident || id.IsErased)
            {
                tr.Commit();
                return 1;
            }
            id = new ObjectId((IntPtr)donati.Child3);
            if (!id.IsValid || !id.IsResident || id.IsErased)
            {
                tr.Commit();
                return 2;
            }
            id = new ObjectId((IntPtr)donati.Child4);
            if (!id.IsValid || !id.IsResident || id.IsErased)
            {
                tr.Commit();
                return 3;
            }
            id = new ObjectId((IntPtr)donati.Child5);
            if (!id.IsValid || !id.IsResident || id.IsErased)
            {
                tr.Commit();
                return 4;
            }
            tr.Commit();
            // say is still -1 here, so five live children look the same to callers as a failure.
            return say;

        }
        catch
        {
            tr.Abort();
            return -1;
        }
        finally
        {
            if (tr != null)
            {
                tr.Dispose();
            }
        }
    }

    /// <summary>
    /// pts is cleared and refilled only on success; on failure it keeps its old contents. Input
    /// vertices get no bulge or width, so the polyline has straight segments only.
    /// </summary>
    internal static bool CollectOffsetPolylines(List<Point2d> pt2ds, double dMesafe, List<Point2d> pts, bool closed)
    {
        // polyline oluştururuyorum
        // offset çekiyorum
        // yine bir polyline alıyorum
        // sonuçta iş bitiyor. polynun pt2dleriniçekiyorum
        Polyline pl = new Polyline();
        for (int i = 0; i < pt2ds.Count; i++)
        {
            pl.AddVertexAt(i, pt2ds[i], 0, 0, 0);
        }
        pl.Closed = closed;
        Polyline pl2 = new Polyline();
        if (SelectSmallerOffsetPolyline(pl, dMesafe, ref pl2))
        {
            pts.Clear();
            for (int i = 0; i < pl2.NumberOfVertices; i++)
            {
                pts.Add(pl2.GetPoint2dAt(i));
            }
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// The second offset of -2*dMesafe starts from the first result, so it lands dMesafe on the
    /// other side of pl. The smaller area wins, so the sign of dMesafe and the vertex order do not
    /// decide the side. For a 10x10 square and dMesafe 1, areas 64 and 144 give the 8x8 outline. If
    /// either offset does not return exactly one curve, it returns false and ptl is untouched.
    /// </summary>
    internal static bool SelectSmallerOffsetPolyline(Polyline pl, double dMesafe, ref Polyline ptl)
    {

        DBObjectCollection inner_pts = new DBObjectCollection();
        DBObjectCollection outer_pts = new DBObjectCollection();
        inner_pts = pl.GetOffsetCurves(dMesafe);
        if (inner_pts.Count != 1)
        {
            inner_pts.Clear();
            return false;
        }

        Polyline pl1 = (Polyline)inner_pts[0];
        outer_pts = pl1.GetOffsetCurves(-2 * dMesafe);

        if (outer_pts.Count != 1)
        {
            outer_pts.Clear();
            return false;
        }
        Polyline pl2 = (Polyline)outer_pts[0];
        ptl = pl1.Area < pl2.Area ? pl1 : pl2;
        return true;
    }

    /// <summary>
    /// alfa is the unsigned corner angle and dtpt is the distance of the first point along the
    /// first edge; a right angle gives beta = pi/4 and dtpt ≈ 0.707*dAlan. The later 45 and 135
    /// degree steps are fixed world directions, not relative to the edges.
    /// </summary>
    internal static void BuildFilletPoints(List<Point2d> kose_pts, List<Point2d> tpt, int eTip, double dAlan)
    {
        double beta;
        double dyarimcap = eTip * ProjectGlobals.UnitScale;
        int say = kose_pts.Count;

        if (say < 3) return;


        Vector2d v1 = kose_pts[1] - kose_pts[0];
        Vector2d v2 = kose_pts[say - 1] - kose_pts[0];


        double alfa = v1.GetAngleTo(v2);
        beta = (Math.PI - alfa) / 2;

        double dtpt = dAlan * Math.Sin(beta);
        Vector2d v1st = Vector2d.XAxis.RotateBy(v1.Angle);
        Point2d recttpt = kose_pts[0] + v1st * dtpt;
        v1st = v1st.RotateBy(Math.PI / 2);
        Point2d tstrt = recttpt + v1st * dAlan;
        v1st = Vector2d.XAxis.RotateBy(Math.PI / 4);
        Point2d rectptbnz = tstrt + v1st * dAlan;
        v1st = v1st.RotateBy(Math.PI / 2);
        Point2d rectptB = rectptbnz + v1st * 5;
        // The length 5 only sets the direction of the 135 degree line; its crossing with the first
        // edge line becomes the second result point.
        Point2d enKesistenB = new Line2d(kose_pts[0], recttpt).IntersectWith(new Line2d(rectptbnz, rectptB))[0];
        tpt.Clear();
        tpt.Add(rectptbnz - v1st * dyarimcap);
        tpt.Add(enKesistenB);
    }

    /// <summary>
    /// Appends four points and always returns true. With eTip 10 and scale 1: dBosluk 2, dyarimcap
    /// 10, dKose ≈ 2.83. The first point lies 12 to the left of pt1, the third 2.83 beyond pt2, and
    /// the fourth 14.83 further at 135 degrees from the pt1 to pt2 direction.
    /// </summary>
    internal static bool AddCornerPoints(Point2d pt1, Point2d pt2, int eTip, List<Point2d> pts)
    {
        double dBosluk = eTip * ProjectGlobals.UnitScale / 5;
        double dyarimcap = eTip * ProjectGlobals.UnitScale;
        double dKose = dBosluk / Math.Sin(Math.PI / 4);
        Vector2d vYon = pt2 - pt1;
        double dAci = vYon.Angle;
        vYon = Vector2d.XAxis.RotateBy(dAci);
        Vector2d vDik = Vector2d.XAxis.RotateBy(dAci + Math.PI / 2);
        Point2d pt = pt1 + vDik * (dBosluk + dyarimcap);
        pts.Add(pt);
        pts.Add(pt1);
        pt = pt2 + vYon * dKose;
        pts.Add(pt);
        vDik = vYon.RotateBy(3 * Math.PI / 4);
        pt += vDik * (dBosluk + dKose + dyarimcap);
        pts.Add(pt);
        return true;
    }

    /// <summary>
    /// A circle of radius dAlan, tangent to the first edge at dtpt, gives two points across the
    /// bisector. Each point is extended by dyarimcap along the bisector, and its base is moved onto
    /// the opposite edge line. The tip then the base is appended to each list without clearing it.
    /// Since alfa is unsigned, vOrta is the bisector only when v2 lies counterclockwise of v1.
    /// </summary>
    internal static bool AddRoundedCornerPoints(List<Point2d> kose_pts, List<Point2d> sol_pts, List<Point2d> sag_pts, int eTip, double dAlan)
    {
        double dyarimcap = eTip * ProjectGlobals.UnitScale;
        int say = kose_pts.Count;

        if (say < 3) return false;

        Vector2d v1 = kose_pts[1] - kose_pts[0];
        Vector2d v2 = kose_pts[say - 1] - kose_pts[0];

        double alfa = v1.GetAngleTo(v2);
        double dOrtaAci = v1.Angle + alfa / 2;
        Vector2d vOrta = Vector2d.XAxis.RotateBy(dOrtaAci);
        double dtpt = dAlan * Math.Sin((Math.PI - alfa) / 2);

        Vector2d vKenar = Vector2d.XAxis.RotateBy(v1.Angle);
        Point2d ptKenar1 = kose_pts[0] + vKenar * dtpt;
        vKenar = vKenar.RotateBy(Math.PI / 2);
        Point2d ptMerkez = ptKenar1 + dAlan * vKenar;
        vKenar = Vector2d.XAxis.RotateBy(v2.Angle);
        Point2d ptKenar2 = kose_pts[0] + vKenar * dtpt;
        vKenar = Vector2d.XAxis.RotateBy(dOrtaAci - Math.PI / 2);
        Point2d ptSol = ptMerkez + dAlan * vKenar;
        Point2d ptSag = ptMerkez - dAlan * vKenar;

        Point2d ptSolUc = ptSol + vOrta * dyarimcap;
        Point2d ptSagUc = ptSag + vOrta * dyarimcap;

        ptSol = new Line2d(ptSol, ptSolUc).IntersectWith(new Line2d(ptKenar2, kose_pts[0]))[0];
        sol_pts.Add(ptSolUc);
        sol_pts.Add(ptSol);
        ptSag = new Line2d(ptSag, ptSagUc).IntersectWith(new Line2d(ptKenar1, kose_pts[0]))[0];
        sag_pts.Add(ptSagUc);
        sag_pts.Add(ptSag);
        return true;
    }
}
