using System.Security;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Braviro.Rebar;

/// <summary>Keyed helpers and the hidden-text decoder its callers name global::DrawHelpers.</summary>
internal static class DrawHelpers
{
    /// <summary>
    /// Decoder whose table is not in the tree. Returns a stable token "$n" with n = id ^ key (the
    /// entry index); the two longs are never read.
    /// </summary>
    internal static string DecodeString(long unused1, long unused2, int key, int id)
    {
        return "$" + (id ^ key);
    }

    /// <summary>key1 ^ key2 minus 92 picks X (0) or Y (1); any other pair gives 0.</summary>
    [SecuritySafeCritical]
    internal static double GetCoordinate(ref Point3d point, char key1, int key2)
    {
        switch ((key1 ^ key2) - 92)
        {
            case 0: return point.X;
            case 1: return point.Y;
            default: return 0d;
        }
    }

    [SecuritySafeCritical]
    internal static Point3d GetPointAt<T0>(T0 points, int index, int key1, int key2) where T0 : Point3dCollection
    {
        return points[index];
    }

    [SecuritySafeCritical]
    internal static int GetCount<T0>(T0 points, char key1, int key2) where T0 : Point3dCollection
    {
        return points.Count;
    }

    [SecuritySafeCritical]
    internal static PromptResult Drag<T0, T1>(T0 editor, T1 jig, int key1, int key2) where T0 : Editor where T1 : Jig
    {
        return editor.Drag(jig);
    }

    [SecuritySafeCritical]
    internal static Point3d OffsetPoint(Point3d point, Vector3d offset, int key1, char key2)
    {
        return point + offset;
    }

    [SecuritySafeCritical]
    internal static Database GetDatabase(int key1, int key2)
    {
        return Braviro.Acad.Dbase.Database;
    }

    [SecuritySafeCritical]
    internal static string GetLayer(Donati donati, char key1, int key2)
    {
        return donati.Layer;
    }

    [SecuritySafeCritical]
    internal static uint GetStrRole(Donati donati, char key1, char key2)
    {
        return donati.StrRole;
    }
}
