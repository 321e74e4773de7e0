namespace LANTAVO.Main
{
    using System.Security;
    using System.Windows.Forms;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;
    using Braviro.Rebar;

    /// <summary>
    /// Only its keyed proxies are left in the tree (and its name as a decoder type argument).
    /// </summary>
    public partial class fObjectProp
    {
        [SecuritySafeCritical]
        internal static int GetCount(Point2dCollection points, int key1, char key2)
        {
            // key2 is a char here, unlike the int keys elsewhere, so an int argument needs an
            // explicit cast.
            return points.Count;
        }

        [SecuritySafeCritical]
        internal static DocumentCollection GetDocumentManager(int key1, char key2)
        {
            return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
        }

        [SecuritySafeCritical]
        internal static PromptStatus GetStatus<T0>(T0 result, char key1, int key2) where T0 : PromptResult
        {
            // key1 is a char here, so an int argument needs an explicit cast.
            return result.Status;
        }

        [SecuritySafeCritical]
        internal static bool FocusControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Focus();
        }

        [SecuritySafeCritical]
        internal static void WriteEditorMessage<T0, T1>(T0 editor, T1 message, object[] args, int key1, int key2) where T0 : Editor where T1 : class
        {
            // message is formatted with args the way string.Format formats, so a literal brace in
            // it must be doubled.
            editor.WriteMessage((string)(object)message, args);
        }

        /// <summary>
        /// (key1 ^ key2) - 56 selects the text: 0 GapExText, 1 B1T, 2 B4T, 3 B5T, 6 QtyT,
        /// 7 ParentCode.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetDonatiString<T0>(T0 donati, string text, int key1, int key2) where T0 : Donati
        {
            // A result of 56 sets GapExText, 57 B1T, 58 B4T, 59 B5T, 62 QtyT and 63 ParentCode.
            // Results of 60, 61 and anything outside the table change nothing.
            switch ((key1 ^ key2) - 56)
            {
                case 0:
                    donati.GapExText = text;
                    break;
                case 1:
                    donati.B1T = text;
                    break;
                case 2:
                    donati.B4T = text;
                    break;
                case 3:
                    donati.B5T = text;
                    break;
                case 6:
                    donati.QtyT = text;
                    break;
                case 7:
                    donati.ParentCode = text;
                    break;
            }
        }

        /// <summary>The text branch of SetDonatiString for a generic text argument (57 sets B1T).</summary>
        [SecuritySafeCritical]
        internal static void SetSideAText<T0, T1>(T1 donati, T0 text, int key1, int key2) where T0 : class where T1 : Donati
        {
            // A non-string text throws InvalidCastException before any field is set.
            SetDonatiString(donati, (string)(object)text, key1, key2);
        }

        /// <summary>
        /// (key1 ^ key2) - 55 selects the value: 0 B1max, 1 B1min, 21 Cmf, 22 PozScl, 24 AraMax,
        /// 25 B2max, 27 B5min. SetDonatiValue, SetSideA, SetDonatiProperty and SetProjectScale are
        /// other names of it (their keys fall in the same table).
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetDonatiDouble<T0>(T0 donati, double value, int key1, int key2) where T0 : Donati
        {
            // For example, key1 = 72 and key2 = 4 give 76, which is case 21 and sets Cmf. Results
            // of 57 to 75 and 78, and any result outside the table, change nothing.
            switch ((key1 ^ key2) - 55)
            {
                case 0:
                    donati.B1max = value;
                    break;
                case 1:
                    donati.B1min = value;
                    break;
                case 21:
                    donati.Cmf = value;
                    break;
                case 22:
                    donati.PozScl = value;
                    break;
                case 24:
                    donati.AraMax = value;
                    break;
                case 25:
                    donati.B2max = value;
                    break;
                case 27:
                    donati.B5min = value;
                    break;
            }
        }

        /// <summary>
        /// These forward unchanged. A key passed to any of these names sets whatever field this
        /// table maps it to, whatever the name suggests.
        /// </summary>
        internal static void SetDonatiValue<T0>(T0 donati, double value, int key1, int key2) where T0 : Donati => SetDonatiDouble(donati, value, key1, key2);

        internal static void SetSideA<T0>(T0 donati, double value, int key1, int key2) where T0 : Donati => SetDonatiDouble(donati, value, key1, key2);

        internal static void SetDonatiProperty<T0>(T0 donati, double value, int key1, int key2) where T0 : Donati => SetDonatiDouble(donati, value, key1, key2);

        internal static void SetProjectScale<T0>(T0 donati, double value, int key1, int key2) where T0 : Donati => SetDonatiDouble(donati, value, key1, key2);
    }
}
