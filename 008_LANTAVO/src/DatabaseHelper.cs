/*
 * Thin static wrappers that forward to AutoCAD, Windows Forms and Braviro calls, each returning
 * the wrapped call's result or setting one property, plus a nested holder for a bill-of-materials
 * table's data. Only GetCellIndex and SetProjectDimensions branch: each picks a target from an XOR
 * of two of its arguments. The wrappers share no state.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;

using Braviro;
using LANTAVO.Main;


internal sealed class DatabaseHelper
{
    internal static char ReadCharAt(string text, int index, short key1, short key2)
    {
        // The string indexer throws IndexOutOfRangeException when index is negative or not below
        // text.Length.
        return text[index];
    }

    internal static Database GetDatabase(ref ObjectId objId, short s, int n)
    {
        Database dbReturn = null;

        // Gives the database that owns the object the id refers to.
        dbReturn = objId.Database;
        return dbReturn;
    }

    internal static PromptIntegerResult PromptForInteger(Editor oEd, PromptIntegerOptions options, int n, short s)
    {
        object oReturn = null;
        oReturn = oEd.GetInteger(options);
        // Editor.GetInteger returns a PromptIntegerResult, so the cast back from object succeeds;
        // callers still need to check its Status.
        return (PromptIntegerResult)oReturn;
    }

    internal static Vector2d ScaleVector(double db, Vector2d v2d, char c, short s)
    {
        // Scales both components: 2 * (1, 3) gives (2, 6).
        return db * v2d;
    }

    internal static bool IsChecked<T>(T oChk, short n, char c) where T : CheckBox
    {
        return oChk.Checked;
    }

    internal static void SetDialogResult(Form oForm, DialogResult oDlgResult, char c1, char c2)
    {
        oForm.DialogResult = oDlgResult;
    }

    internal static Point2d RotatePoint(ref Point2d point, double angle, Point2d center, char c, short s)
    {
        // The angle is in radians and positive values turn counterclockwise about center; the ref
        // argument itself is not moved.
        return point.RotateBy(angle, center);
    }

    internal static bool PickByDxfName(string dxfName, ObjectIdCollection ids, char c, short s)
    {
        return Braviro.Acad.Pick.selDxfName(dxfName, ids);
    }

    internal static void SetTooltipReshowDelay(ToolTip oTip, int delay, char c1, char c2)
    {
        oTip.ReshowDelay = delay;
    }

    internal static int GetCellIndex(DataGridViewCellEventArgs e, int n, char c)
    {
        int nReturn = n;
        // The XOR picks the index: c ^ n of 17 returns the row index and 18 the column index. Any
        // other value returns n unchanged.
        switch ((c ^ n) - 17)
        {
            case 0:
                nReturn = e.RowIndex;
                break;
            case 1:
                nReturn = e.ColumnIndex;
                break;
        }
        return nReturn;
    }

    internal static void SetCellStyle(CellRange range, string style, int n, short s)
    {
        range.Style = style;
    }

    internal static bool PickText(Editor oEd, string message, ref string text, ref ObjectId objId, short s, char c)
    {
        return Braviro.Acad.Pick.pickText(oEd, message, ref text, ref objId);
    }

    internal static void SetProjectDimensions(CProject project, double value, short key1, short key2)
    {
        // key1 ^ key2 of 56 (for example 56 and 0) sets TamBoyCm and 57 sets RoundRad. Any other
        // value changes nothing.
        switch ((key1 ^ key2) - 56)
        {
            case 0:
                project.TamBoyCm = value;
                break;
            case 1:
                project.RoundRad = value;
                break;
        }
    }

    internal static string GetControlName(Control oControl, short s, char c)
    {
        return oControl.Name;
    }

    internal static Pen GetGrayPen(char c, int n)
    {
        return Pens.DarkGray;
    }

    internal static void SetTooltipShowAlways(ToolTip oTip, bool showAlways, int n, char c)
    {
        oTip.ShowAlways = showAlways;
    }

    internal static ResultBuffer GetDictionaryItem(Database db, string dictionaryName, string itemName, char c, int n)
    {
        // The as cast yields null when the item is not a ResultBuffer.
        return Braviro.Acad.XDataExtensions.getDicListItem(db, dictionaryName, itemName) as ResultBuffer;
    }

    internal static void AddDocumentBecameCurrentHandler(DocumentCollection docs, DocumentCollectionEventHandler handler, int n, short s)
    {
        // Each call adds one more subscription, so a handler added twice runs twice per event.
        docs.DocumentBecameCurrent += handler;
    }

    internal sealed class MetrajState
    {
        /// <summary>The bars of the table (the bill of materials).</summary>
        internal List<CDemir> Items;
        /// <summary>The diameters, one table column each.</summary>
        internal List<int> Diameters;
        /// <summary>How many times the picked bars count (asked before the table; 1 by default).</summary>
        internal int StartNumber;
        internal Point3d InsertionPoint;
        internal TableTemplate Template;
        /// <summary>The diameter format with the chosen diameter sign.</summary>
        internal string SignText;

        /// <summary>
        /// Sets nothing, so the lists stay null and StartNumber stays 0 until a caller assigns
        /// them.
        /// </summary>
        internal MetrajState()
        {
        }
    }
}
