using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;

public partial class Utils
{
    /// <summary>
    /// A dashed line from P1 to P2 on layer Lay in Db (the column designer's beam and footing
    /// connectors); the DASHED linetype is used when the drawing has it, else the layer's.
    /// </summary>
    public static bool addLineDashense(Point3d P1, Point3d P2, string Lay, Database Db)
    {
        Line line = new Line(P1, P2);
        line.SetDatabaseDefaults(Db);
        line.Layer = Lay;
        using (Transaction tr = Db.TransactionManager.StartTransaction())
        {
            LinetypeTable lt = (LinetypeTable)tr.GetObject(Db.LinetypeTableId, OpenMode.ForRead);
            if (lt.Has("DASHED")) line.Linetype = "DASHED";
            tr.Commit();
        }
        SymTbl.AddToCurrentSpaceAndClose(line, Db);
        return true;
    }
}
