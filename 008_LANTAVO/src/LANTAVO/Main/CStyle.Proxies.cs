namespace LANTAVO.Main
{
    using System;
    using System.Security;
    using System.Windows.Forms;
    using Autodesk.AutoCAD.DatabaseServices;
    using Braviro.Acad;
    using Braviro.Rebar;

    public partial class CStyle
    {
        [SecuritySafeCritical]
        internal static void SetControlText<T0, T1>(T1 control, T0 text, int key1, int key2) where T0 : class where T1 : Control
        {
            // A text that is not a string throws InvalidCastException before Text is set.
            control.Text = (string)(object)text;
        }

        [SecuritySafeCritical]
        internal static Transaction BeginTransaction<T0>(T0 manager, int key1, int key2) where T0 : TransactionManager
        {
            // The caller owns the returned transaction and must commit or dispose it.
            return manager.StartTransaction();
        }

        [SecuritySafeCritical]
        internal static int GetSelectedIndex<T0>(T0 control, int key1, int key2) where T0 : ListControl
        {
            return control.SelectedIndex;
        }

        [SecuritySafeCritical]
        internal static void SetDiameter<T0>(T0 balon, uint diameter, int key1, int key2) where T0 : Balon
        {
            balon.Dia = diameter;
        }

        [SecuritySafeCritical]
        internal static bool GetIncludeBom<T0>(T0 balon, int key1, int key2) where T0 : Balon
        {
            return balon.InclBom;
        }

        [SecuritySafeCritical]
        internal static long PointerToInt64(ref IntPtr pointer, int key1, int key2)
        {
            return pointer.ToInt64();
        }

        [SecuritySafeCritical]
        internal static void SaveXdData<T0, T1, T2, T3>(T2 data, T1 database, T0 dictionary, T3 key, int key1, int key2)
            where T0 : class where T1 : Database where T2 : XdBase where T3 : class
        {
            // The type parameters are in a different order from the parameters: T0 is the
            // dictionary name, passed third. A non-string dictionary or key throws before
            // setDicData runs.
            data.setDicData(database, (string)(object)dictionary, (string)(object)key);
        }
    }
}
