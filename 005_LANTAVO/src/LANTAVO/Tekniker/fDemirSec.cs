using System.Drawing;
using System.Security;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace LANTAVO.Tekniker
{
    /// <summary>Keyed helpers its callers name fDemirSec; nothing else of that class is in the tree.</summary>
    internal static class fDemirSec
    {
        [SecuritySafeCritical]
        internal static Image GetControlImage<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            return control.BackgroundImage;
        }

        [SecuritySafeCritical]
        internal static ComboBox.ObjectCollection GetComboItems<T0>(T0 comboBox, char key1, char key2) where T0 : ComboBox
        {
            return comboBox.Items;
        }

        [SecuritySafeCritical]
        internal static DBObject OpenObject<T0>(T0 transaction, ObjectId id, OpenMode mode, char key1, int key2) where T0 : Transaction
        {
            return transaction.GetObject(id, mode);
        }

        /// <summary>
        /// Sets one value of the section-bar jig: key1 ^ key2 minus 59 picks the angle, the bar
        /// diameter, the spacing, the bar count or the surrounding bar's diameter, in that order.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetJigValue<T0>(T0 jig, double value, int key1, int key2) where T0 : SecDntJig
        {
            switch ((key1 ^ key2) - 59)
            {
                case 0: jig.Ang = value; break;
                case 1: jig.Dia = value; break;
                case 2: jig.Gap = value; break;
                case 3: jig.Qty = value; break;
                case 4: jig.SurDia = value; break;
            }
        }

        [SecuritySafeCritical]
        internal static Vector3d RotateVector(ref Vector3d vector, double angle, Vector3d axis, int key1, int key2)
        {
            return vector.RotateBy(angle, axis);
        }

        [SecuritySafeCritical]
        internal static double GetDistance(ref Point3d point, Point3d other, int key1, char key2)
        {
            return point.DistanceTo(other);
        }

        [SecuritySafeCritical]
        internal static Vector2d ScaleVector(Vector2d vector, double factor, int key1, int key2)
        {
            return vector * factor;
        }
    }
}
