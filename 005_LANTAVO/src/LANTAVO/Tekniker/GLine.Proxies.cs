using System.Security;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Tekniker
{
    public partial class GLine
    {
        [SecuritySafeCritical]
        internal static void SetInsertAngle<T0>(T0 block, double angle, int key1, char key2) where T0 : Braviro.Acad.Block
        {
            block.InsAngle = angle;
        }

        [SecuritySafeCritical]
        internal static void ClearPoints<T0>(T0 points, int key1, int key2) where T0 : Point3dCollection
        {
            points.Clear();
        }

        [SecuritySafeCritical]
        internal static int AddPoint<T0>(T0 points, Point3d point, char key1, int key2) where T0 : Point3dCollection
        {
            return points.Add(point);
        }
    }
}
