using System.Security;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace BalloonLayout
{
    internal sealed partial class ReinforcementDrawer
    {
        [SecuritySafeCritical]
        internal static Matrix3d GetTransformMatrix(int key1, int key2)
        {
            return Matrix3d.Identity;
        }

        [SecuritySafeCritical]
        internal static void SetBlockScale<T0>(T0 block, Scale3d scale, int key1, char key2) where T0 : Braviro.Acad.Block
        {
            block.setScale(scale);
        }

        [SecuritySafeCritical]
        internal static bool ReadDemirFromEntity(ObjectId id, ref CDemir demir, int key1, int key2)
        {
            return Utils.dmrFromDonati(id, ref demir);
        }

        /// <summary>key1 ^ key2 minus 2 picks the X axis (0) or the Z axis (1); any other pair gives a zero vector.</summary>
        [SecuritySafeCritical]
        internal static Vector3d GetAxisVector(char key1, int key2)
        {
            switch ((key1 ^ key2) - 2)
            {
                case 0: return Vector3d.XAxis;
                case 1: return Vector3d.ZAxis;
                default: return default(Vector3d);
            }
        }

        [SecuritySafeCritical]
        internal static double GetProjectValue<T0>(T0 project, int key1, char key2) where T0 : CProject
        {
            return project.PasPay;
        }
    }
}
