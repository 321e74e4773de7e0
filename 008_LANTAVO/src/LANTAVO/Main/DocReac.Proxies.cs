namespace LANTAVO.Main
{
    using System;
    using System.Security;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Braviro.Rebar;

    public partial class DocReac
    {
        [SecuritySafeCritical]
        internal static double ComputeScaledY(ref Point2d point, int key1, int key2)
        {
            return point.Y;
        }

        [SecuritySafeCritical]
        internal static Point2d OffsetPoint(Point2d point, Vector2d offset, int key1, int key2)
        {
            return point + offset;
        }

        /// <summary>
        /// (key1 ^ key2) - 46 selects the angle: 0 EndAngle, 1 StartAngle.
        /// </summary>
        [SecuritySafeCritical]
        internal static double GetArcAngle(CircularArc2d arc, int key1, int key2)
        {
            // A result of 46 returns EndAngle and 47 returns StartAngle. Any other result returns
            // 0.0, which is also a valid angle.
            switch ((key1 ^ key2) - 46)
            {
                case 0:
                    return arc.EndAngle;
                case 1:
                    return arc.StartAngle;
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// (key1 ^ key2) - 79 selects the text: 0 AvLenT, 1 Not, 2 PozType.
        /// </summary>
        [SecuritySafeCritical]
        internal static string GetBalonText<T0>(T0 balon, int key1, int key2) where T0 : Balon
        {
            // A result of 79 returns AvLenT, 80 returns Not and 81 returns PozType. Any other
            // result returns null.
            switch ((key1 ^ key2) - 79)
            {
                case 0:
                    return balon.AvLenT;
                case 1:
                    return balon.Not;
                case 2:
                    return balon.PozType;
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static CellContent GetCellContent<T0>(T0 contents, int index, int key1, int key2) where T0 : CellContentsCollection
        {
            return contents[index];
        }

        [SecuritySafeCritical]
        internal static DateTime GetCurrentDate(int key1, int key2)
        {
            // The local date with its time set to midnight.
            return DateTime.Today;
        }
    }
}
