/*
 * Static helpers on the form each forward one call to WinForms, AutoCAD geometry, editor and
 * database objects, or Braviro.Acad routines, and return that call's result. They share no state
 * and need no call order. Generic constraints let callers pass typed objects, while string
 * arguments go through `as string`, so a class argument that is not a string reaches the
 * underlying call as null.
 */
#region

using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using Braviro.Acad;

#endregion

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        internal static Vector3d RotateVector(ref Vector3d vector, double angle, Vector3d axis, short tag1, int tag2)
        {
            // RotateBy returns a new rotated vector and leaves the ref argument unchanged, and the
            // angle is in radians about the given axis.
            return vector.RotateBy(angle, axis);
        }

        internal static void SetTabLocation<T0>(T0 page, Point location, char tag1, short tag2) where T0 : TabPage
        {
            page.Location = location;
        }

        internal static void SetCellWrapMode<T0>(T0 style, DataGridViewTriState mode, char tag1, char tag2)
            where T0 : DataGridViewCellStyle
        {
            style.WrapMode = mode;
        }

        internal static string GetColumnName<T0>(T0 column, int tag1, short tag2) where T0 : DataGridViewColumn
        {
            return column.Name;
        }

        internal static void SetDimensionText<T0, T1>(T0 dimension, T1 text, short tag1, short tag2)
            where T0 : Dimension where T1 : class
        {
            // If text is not a string, `as string` gives null and the dimension text is set to
            // null.
            dimension.DimensionText = text as string;
        }

        internal static bool ModifyBlockAttribute<T0, T1>(ObjectId blockId, T0 tag, T1 value, bool flag, int tag1, char tag2)
            where T0 : class where T1 : class
        {
            // Both the attribute tag and its value pass through `as string`, and the boolean
            // result is whatever modifyAttrib reports.
            return Braviro.Acad.Block.modifyAttrib(blockId, tag as string, value as string, flag);
        }

        internal static string GetTextValue(ref SBoyut size, short tag1, int tag2)
        {
            return size.Text;
        }

        internal static CDemir CloneDemir<T0>(T0 demir, short tag1, int tag2) where T0 : CDemir
        {
            // Clone returns object, so the cast throws InvalidCastException if the clone is not a
            // CDemir.
            return (CDemir)demir.Clone();
        }

        internal static ObjectId AddPolyline<T0, T1, T2>(T1 demir, T2 points, T0 layer, double width, bool flag1,
            bool flag2, StructuralRole role, bool flag3, int tag1, short tag2)
            where T0 : class where T1 : CDemir where T2 : Point2dCollection
        {
            // The layer is converted with `as string`, and the returned ObjectId comes straight
            // from addPlineEx.
            return Utils.addPlineEx(demir, points, layer as string, width, flag1, flag2, role, flag3);
        }

        internal static void AddPointRange<T0>(T0 points, Point2d[] range, short tag1, char tag2)
            where T0 : Point2dCollection
        {
            // AddRange appends the array after any points already in the collection.
            points.AddRange(range);
        }

        internal static Point2d GetOriginPoint(int tag1, short tag2)
        {
            return Point2d.Origin;
        }

        internal static IEnumerator GetPointEnumerator<T0>(T0 points, int tag1, short tag2) where T0 : Point3dCollection
        {
            // The enumerator is non-generic, so each point comes back as a boxed object that
            // callers must cast to Point3d.
            return points.GetEnumerator();
        }

        internal static void SetArbitraryInput<T0>(T0 options, bool value, char tag1, short tag2)
            where T0 : PromptKeywordOptions
        {
            // With this set, the prompt can accept text that matches no keyword.
            options.AllowArbitraryInput = value;
        }

        internal static void AddKeyword<T0, T1, T2>(T2 keywords, T0 globalName, T1 localName, char tag1, char tag2)
            where T0 : class where T1 : class where T2 : KeywordCollection
        {
            // The global name is the keyword code compares against, and the local name is the one
            // shown to the user.
            keywords.Add(globalName as string, localName as string);
        }

        internal static Editor GetActiveEditor(char tag1, short tag2)
        {
            // If GetCurEditor returns anything other than an Editor, `as Editor` yields null.
            return Braviro.Acad.Dbase.GetCurEditor() as Editor;
        }

        internal static void SetAllowNegative<T0>(T0 options, bool value, char tag1, char tag2)
            where T0 : PromptNumericalOptions
        {
            options.AllowNegative = value;
        }

        internal static bool GetXData<T0>(ObjectId id, T0 appName, ref string value, char tag1, short tag2)
            where T0 : class
        {
            // The found value is written back through the ref parameter, and the boolean result
            // comes from getXdata.
            return Braviro.Acad.XData.getXdata(id, appName as string, ref value);
        }

        internal static void CommitTransaction<T0>(T0 transaction, int tag1, char tag2) where T0 : Transaction
        {
            transaction.Commit();
        }
    }
}
