namespace LANTAVO.Main
{
    using System.Security;
    using System.Windows.Forms;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Braviro.Rebar;

    public static partial class StringTables
    {
        [SecuritySafeCritical]
        internal static void SetGonFactor<T0>(T0 balon, int index, uint factor, int key1, int key2) where T0 : Balon
        {
            balon.set_GonFac(index, factor);
        }

        [SecuritySafeCritical]
        internal static void MergeTableCells<T0, T1>(T1 table, T0 range, int key1, int key2) where T0 : CellRange where T1 : Table
        {
            table.MergeCells(range);
        }

        [SecuritySafeCritical]
        internal static Curve2d[] GetOffsetCurves<T0>(T0 curve, double distance, OffsetCurveExtensionType extension, int key1, int key2) where T0 : Curve2d
        {
            return curve.GetTrimmedOffset(distance, extension);
        }

        [SecuritySafeCritical]
        internal static DialogResult ShowMessage<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return MessageBox.Show((string)(object)text);
        }

        /// <summary>
        /// (key1 ^ key2) - 65 selects the text: 0 DbTextlayer, 1 PozTxtLay, 2 B2T, 3 B3T, 5 Sistem.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetDonatiTexts<T0>(T0 donati, string text, int key1, int key2) where T0 : Donati
        {
            // A result of 65 sets DbTextlayer, 66 PozTxtLay, 67 B2T, 68 B3T and 70 Sistem. For
            // example, key1 = 64 and key2 = 6 give 70. A result of 69, or any result outside the
            // table, changes nothing.
            switch ((key1 ^ key2) - 65)
            {
                case 0:
                    donati.DbTextlayer = text;
                    break;
                case 1:
                    donati.PozTxtLay = text;
                    break;
                case 2:
                    donati.B2T = text;
                    break;
                case 3:
                    donati.B3T = text;
                    break;
                case 5:
                    donati.Sistem = text;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void ConfigureRadioButton<T0>(T0 button, bool value, int key1, int key2) where T0 : RadioButton
        {
            button.Checked = value;
        }

        [SecuritySafeCritical]
        internal static string GetControlText<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Text;
        }

        [SecuritySafeCritical]
        internal static int GetAderValue(CProject project, int key1, int key2)
        {
            // This has the same name as ABlock.GetAderValue, but no key selects the field here: it
            // always returns AderG.
            return project.AderG;
        }

        [SecuritySafeCritical]
        internal static void ApplyDatabaseDefaults<T0, T1>(T0 entity, T1 database, int key1, int key2) where T0 : Entity where T1 : Database
        {
            entity.SetDatabaseDefaults(database);
        }

        /// <summary>
        /// The direction from the first point to the second in the XY plane, 0 to 2π.
        /// </summary>
        [SecuritySafeCritical]
        internal static double GetAngleBetween(Point3d from, Point3d to, int key1, int key2)
        {
            // Z is ignored. For example, (0,0) to (0,1) gives π/2, and (1,0) to (0,0) gives π.
            return new Vector2d(to.X - from.X, to.Y - from.Y).Angle;
        }

        [SecuritySafeCritical]
        internal static Database GetDocumentDatabase<T0>(T0 document, int key1, int key2) where T0 : Document
        {
            return document.Database;
        }

        [SecuritySafeCritical]
        internal static bool SelectXdataEntities(string appName, string value, bool select, ref ObjectIdCollection ids, int key1, int key2)
        {
            // ids is passed by ref, so the called method may replace the collection the caller
            // holds.
            return Braviro.Acad.Pick.selXdataString(appName, value, select, ref ids);
        }
    }
}
