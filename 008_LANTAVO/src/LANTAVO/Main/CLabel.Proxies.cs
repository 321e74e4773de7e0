namespace LANTAVO.Main
{
    using System;
    using System.Security;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Braviro.Rebar;

    public partial class CLabel
    {
        [SecuritySafeCritical]
        internal static CellRange GetCells<T0>(T0 table, int key1, int key2) where T0 : Table
        {
            return table.Cells;
        }

        [SecuritySafeCritical]
        internal static uint GetGonFac<T0>(T0 balon, int index, int key1, int key2) where T0 : Balon
        {
            return balon.get_GonFac(index);
        }

        [SecuritySafeCritical]
        internal static double GetTotalLength<T0>(T0 balon, int key1, int key2) where T0 : Balon
        {
            return balon.TotLen;
        }

        /// <summary>
        /// (key1 ^ key2) - 73 selects the text: 0 Sistem, 1 Code.
        /// </summary>
        [SecuritySafeCritical]
        internal static string GetLabelText<T0>(T0 balon, int key1, int key2) where T0 : Balon
        {
            // For example, key1 ^ key2 = 73 returns Sistem and 74 returns Code. Any other result
            // returns null, so callers must handle null.
            switch ((key1 ^ key2) - 73)
            {
                case 0:
                    return balon.Sistem;
                case 1:
                    return balon.Code;
                default:
                    return null;
            }
        }

        /// <summary>
        /// (key1 ^ key2) - 48 selects the text: 0 DemIsmiLay, 1 Sistem.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetLabelNames<T0, T1>(T0 balon, T1 text, int key1, int key2) where T0 : Balon where T1 : class
        {
            // A result of 48 sets DemIsmiLay and 49 sets Sistem, the same field GetLabelText reads
            // at 73. Other results leave the balon unchanged.
            switch ((key1 ^ key2) - 48)
            {
                case 0:
                    balon.DemIsmiLay = (string)(object)text;
                    break;
                case 1:
                    balon.Sistem = (string)(object)text;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetRevisionBy(CProject project, string text, int key1, int key2)
        {
            project.RevBy = text;
        }

        [SecuritySafeCritical]
        internal static int ToInt(object value, int key1, int key2)
        {
            // Convert.ToInt32 rounds fractions to the nearest even integer, so 2.5 gives 2 and 3.5
            // gives 4. Null gives 0, and a value it cannot convert throws.
            return Convert.ToInt32(value);
        }

        [SecuritySafeCritical]
        internal static double ComputeAngle(ref Vector2d vector, int key1, int key2)
        {
            // The angle is measured counterclockwise from the X axis and runs from 0 to 2π.
            return vector.Angle;
        }
    }
}
