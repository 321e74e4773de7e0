using System.Collections.Generic;
using System.Collections.Specialized;
using App.Icons;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

public partial class Utils
{
    /// <summary>
    /// Makes the project kept in db's dictionary (where the project dialog and commands save it)
    /// the current project; false, leaving the current one, when db holds none.
    /// </summary>
    public static bool dicGetProject(Database db)
    {
        // The start-ups pass null for the current drawing.
        if (db == null) db = Braviro.Acad.Dbase.Database;
        CProject prj = EtikTip.ReadDictionaryData(db, RebarNative.DecodeString(3, 5, 312221278, 8), EtikTip.DecodeString(8L, 0, 1548110447, typeof(CProject)), CProject.AssmName) as CProject;
        if (prj == null) return false;
        ProjectGlobals.CurrentProject = prj;
        return true;
    }

    /// <summary>The polyline's line and arc segments as one curve; false when it has none.</summary>
    internal static bool TryConvertPolylineToCurve(Polyline Pl, out CompositeCurve2d curve)
    {
        List<Curve2d> segments = new List<Curve2d>();
        int count = Pl.Closed ? Pl.NumberOfVertices : Pl.NumberOfVertices - 1;
        for (int i = 0; i < count; i++)
        {
            switch (Pl.GetSegmentType(i))
            {
                case SegmentType.Line: segments.Add(Pl.GetLineSegment2dAt(i)); break;
                case SegmentType.Arc: segments.Add(Pl.GetArcSegment2dAt(i)); break;
            }
        }
        curve = segments.Count == 0 ? null : new CompositeCurve2d(segments.ToArray());
        return curve != null;
    }

    /// <summary>Splits line at every separator into col (a line of the support style file).</summary>
    internal static void dimSetFound(string line, char separator, ref StringCollection col)
    {
        col.AddRange(line.Split(separator));
    }

    /// <summary>Fills lays with the name, colour, lineweight and description of every layer of db (null: the working drawing).</summary>
    internal static void listLayers(List<LayProp> lays, Database db)
    {
        lays.Clear();
        if (db == null) db = HostApplicationServices.WorkingDatabase;
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
            LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
            foreach (ObjectId id in lt)
            {
                LayerTableRecord l = (LayerTableRecord)tr.GetObject(id, OpenMode.ForRead);
                lays.Add(new LayProp { name = l.Name, col = l.Color, lwt = l.LineWeight, desc = l.Description });
            }
            tr.Commit();
        }
    }

    /// <summary>Creates in db (null: the working drawing) each project layer (ProjectGlobals.LAYS) missing from lays, and adds it to lays.</summary>
    internal static void createLayNLin(List<LayProp> lays, Database db)
    {
        if (db == null) db = HostApplicationServices.WorkingDatabase;
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
            LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
            foreach (string name in ProjectGlobals.LAYS)
            {
                if (lays.Exists(p => p.name == name) || lt.Has(name)) continue;
                LayerTableRecord l = new LayerTableRecord { Name = name };
                lt.Add(l);
                tr.AddNewlyCreatedDBObject(l, true);
                lays.Add(new LayProp { name = name, col = l.Color, lwt = l.LineWeight, desc = l.Description });
            }
            tr.Commit();
        }
    }

    /// <summary>
    /// Refills lays with the names of db's layers (null: the working drawing) in table order, all
    /// but layer 0, which every drawing has; false when there are none.
    /// </summary>
    internal static bool styleGetLayers(List<string> lays, Database db)
    {
        lays.Clear();
        if (db == null) db = HostApplicationServices.WorkingDatabase;
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
            LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
            foreach (ObjectId id in lt)
            {
                LayerTableRecord l = (LayerTableRecord)tr.GetObject(id, OpenMode.ForRead);
                if (l.Name != "0") lays.Add(l.Name);
            }
            tr.Commit();
        }
        return lays.Count > 0;
    }
}
