/*
 * Holds one layer's colour, lineweight, name, transparency and description in public fields.
 * Alongside them sit static helpers, each wrapping a single AutoCAD, Windows Forms or Braviro
 * member access, such as reading a transaction manager, setting balloon quantities, formatting
 * text or rotating vectors. The helpers keep no state and need no call order; each returns or
 * assigns just what the wrapped member gives.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using Braviro.Rebar;

namespace LANTAVO.Main
{
    public class LayProp
    {
        /// <summary>
        /// These five fields together describe the display properties of a single layer.
        /// </summary>
        public Color col;
        public LineWeight lwt;
        public string name;
        public Transparency trns;
        public string desc;

        internal static TransactionManager GetTransactionManager<T>(T db, int key1, int key2) where T : Database
        {
            TransactionManager tm = db.TransactionManager;

            return tm;
        }

        internal static void SetChildGap<T>(T b, long value, int key1, int key2) where T : Donati
        {
            b.ChildGap = value;
        }

        /// <summary>
        /// RotateBy returns a new vector, so Vec itself keeps its value despite being passed by
        /// ref; the angle is in radians, so rotating (1,0) by π/2 gives about (0,1).
        /// </summary>
        internal static Vector2d RotateVector(ref Vector2d Vec, double angle, int key1, int key2)
        {
            Vector2d vec = Vec.RotateBy(angle);

            return vec;
        }

        /// <summary>
        /// The returned int is the position ObjectIdCollection.Add reports for the new id.
        /// </summary>
        internal static int AddObjectId<T>(T lst, ObjectId id, int key1, int key2) where T : ObjectIdCollection
        {
            int i = lst.Add(id);

            return i;
        }

        /// <summary>
        /// The placeholders {0}, {1} and {2} take arg0, arg1 and arg2 in parameter order, whatever
        /// their type letters; with "{0}-{1}", 5 and 10 the result is "5-10".
        /// </summary>
        internal static string FormatText<T0, T1, T2, T3>(T0 str, T2 arg0, T3 arg1, T1 arg2, int key1, int key2) where T0 : class
        {
            string _str = string.Format(str as string, arg0, arg1, arg2);

            return _str;
        }

        internal static void SetImageAlign<T>(T lbl, System.Drawing.ContentAlignment image) where T : Label
        {
            lbl.ImageAlign = image;
        }

        internal static string GetQtyText<T>(T b, int key1, int key2) where T : Balon
        {
            string qty = b.QtyText;

            return qty;
        }

        internal static double ParseDouble<T>(T str, int key1, int key2) where T : class
        {
            double val = System.Convert.ToDouble(str);

            return val;
        }

        /// <summary>
        /// key and val are cast with as string, and the result of XData.getDicString, together with
        /// whatever it writes to str, is passed straight back.
        /// </summary>
        internal static bool ReadDicString<T, T1, T2>(T2 db, T1 key, T val, ref string str, int key1, int key2) where T : class
                                                        where T1 : class
                                                        where T2 : Database
        {
            bool TF = XData.getDicString(db, key as string, val as string, ref str);
            return TF;
        }

        internal static void AddCellContents<T>(T cc, int key1, int key2) where T : CellContentsCollection
        {
            cc.Add();
        }

        internal static void SetQtyRep<T>(T b, uint value, int key1, int key2) where T : Balon
        {
            b.QtyRep = value;
        }

        internal static long GetChildId2<T>(T b) where T : Balon
        {
            long id2 = b.ChildId2;

            return id2;
        }

        internal static int GetItemIndex<T>(T e) where T : DrawItemEventArgs
        {
            int i = e.Index;

            return i;
        }

        internal static System.Drawing.Rectangle GetItemBounds<T>(T e) where T : DrawItemEventArgs
        {
            System.Drawing.Rectangle r = e.Bounds;

            return r;
        }

        internal static void SetDrawMode<T>(T combo, DrawMode draw) where T : ComboBox
        {
            combo.DrawMode = draw;
        }

        /// <summary>
        /// Subtracting a vector moves the point backwards along it, so (5,5,0) minus (1,2,0) gives
        /// (4,3,0).
        /// </summary>
        internal static Point3d SubtractVector(Point3d lhs, Vector3d rhs)
        {
            Point3d result = lhs - rhs;

            return result;
        }
    }
}
