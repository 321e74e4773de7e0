/*
 * Static forwarders on fBar for dialogs, control layout and events, string enumeration, project
 * spacing, dimension styles, block and axis ids, point collections and rebar labels. FitDimStyle
 * opens its own transaction to write a dimension style record. AddEventHandler and
 * GetDimStyleIdByName choose their target from the XOR of their two keys, and the other methods
 * leave the keys unread.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class fBar
    {
        internal static DialogResult ShowDialogResult<T0>(T0 form, int key1, int key2) where T0 : Form
        {
            // ShowDialog blocks until the form closes, then returns the result its buttons or code
            // set.
            return form.ShowDialog();
        }

        internal static void SetLocation<T0>(T0 control, Point location, int key1, char key2) where T0 : Control
        {
            control.Location = location;
        }

        /// <summary>Key xor 88 wires the handler to Click, 89 to TextChanged, 90 to Leave.</summary>
        internal static void AddEventHandler<T0>(T0 control, System.EventHandler handler, int key1, int key2) where T0 : Control
        {
            // Example: keys 80 and 8 give 88 for Click, and 80 and 9 give 89 for TextChanged. A
            // value outside 88 to 90 attaches nothing, and repeating a call attaches the handler a
            // second time.
            switch ((key1 ^ key2) - 88)
            {
                case 0: control.Click += handler; break;
                case 1: control.TextChanged += handler; break;
                case 2: control.Leave += handler; break;
            }
        }

        internal static bool MoveNext<T0>(T0 enumerator, int key1, int key2) where T0 : StringEnumerator
        {
            return enumerator.MoveNext();
        }

        internal static string ToUpperText<T0>(T0 text, int key1, int key2) where T0 : class
        {
            // ToUpper follows the current thread culture, so some letters map differently under
            // different cultures; the cast requires a string.
            return ((string)(object)text).ToUpper();
        }

        internal static double GetEtrAra2<T0>(T0 project, int key1, char key2) where T0 : CProject
        {
            return project.EtrAra2;
        }

        /// <summary>Sets the scale (DIMSCALE) of the named dimension style of db.</summary>
        internal static void FitDimStyle(Database db, string name, double scale, char key1, char key2)
        {
            ObjectId id = SymTbl.GetDimStyleId(db, name);
            // A name that resolves to a null id returns early, before any transaction is started,
            // and the drawing is left unchanged.
            if (id.IsNull) return;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                ((DimStyleTableRecord)tr.GetObject(id, OpenMode.ForWrite)).Dimscale = scale;
                // Without Commit, disposing the transaction aborts it and the new Dimscale is
                // discarded.
                tr.Commit();
            }
        }

        /// <summary>Key xor 38 gives the block definition of that name, 39 the dimension style.</summary>
        internal static ObjectId GetDimStyleIdByName<T0, T1>(T1 db, T0 name, int key1, int key2) where T0 : class where T1 : Database
        {
            // Example: 40 ^ 14 = 38 looks the name up as a block definition. Every other XOR, not
            // only 39, looks it up as a dimension style.
            if ((key1 ^ key2) == 38)
                return Block.getBtrId(db, (string)(object)name);
            return SymTbl.GetDimStyleId(db, (string)(object)name);
        }

        internal static bool GetXdAksId<T0>(T0 name, ref ObjectId id, int key1, int key2) where T0 : class
        {
            // Both the bool result and the id come straight from Utils.xdGetAksId; id travels in
            // and out by reference.
            return Utils.xdGetAksId((string)(object)name, ref id);
        }

        internal static Point2d GetPoint<T0>(T0 points, int index, int key1, int key2) where T0 : Point2dCollection
        {
            return points[index];
        }

        internal static void RemovePointAt<T0>(T0 points, int index, int key1, int key2) where T0 : Point2dCollection
        {
            // Later points shift down by one index after the removal.
            points.RemoveAt(index);
        }

        internal static Point3d GetMidpoint(Point3d first, Point3d second, int key1, int key2)
        {
            return Ge.Midpoint(first, second);
        }

        internal static void SetLabelType<T0>(T0 balon, uint type, int key1, int key2) where T0 : Braviro.Rebar.Balon
        {
            balon.LblType = type;
        }
    }
}
