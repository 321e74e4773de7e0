/*
 * Pairs an abstract named-item base with static helpers that each wrap one AutoCAD, Windows Forms
 * or rebar-library call behind a two-key check. Each gated helper XORs its two key arguments and
 * subtracts a fixed constant. It performs the wrapped call only when the result is zero; otherwise
 * it returns a default (null, false or true) or does nothing. The instance part exposes a Name
 * read from a per-instance holder, while derived classes supply seventy-one string values. The
 * helpers share no state, so they can be called in any order.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Main
{
    /// <summary>
    /// Cannot be instantiated directly; a concrete subclass must implement every abstract string
    /// property below before an instance, and so its Name, exists.
    /// </summary>
    public abstract class NamedItemBase
    {
        /// <summary>
        /// Each of these seventy-one properties is abstract and read-only, so any concrete subclass
        /// has to provide a getter for all of them.
        /// </summary>
        internal abstract string StringProperty01 { get; }
        internal abstract string StringProperty02 { get; }
        internal abstract string StringProperty03 { get; }
        internal abstract string StringProperty04 { get; }
        internal abstract string StringProperty05 { get; }
        internal abstract string StringProperty06 { get; }
        internal abstract string StringProperty07 { get; }
        internal abstract string StringProperty08 { get; }
        internal abstract string StringProperty09 { get; }
        internal abstract string StringProperty10 { get; }
        internal abstract string StringProperty11 { get; }
        internal abstract string StringProperty12 { get; }
        internal abstract string StringProperty13 { get; }
        internal abstract string StringProperty14 { get; }
        internal abstract string StringProperty15 { get; }
        internal abstract string StringProperty16 { get; }
        internal abstract string StringProperty17 { get; }
        internal abstract string StringProperty18 { get; }
        internal abstract string StringProperty19 { get; }
        internal abstract string StringProperty20 { get; }
        internal abstract string StringProperty21 { get; }
        internal abstract string StringProperty22 { get; }
        internal abstract string StringProperty23 { get; }
        internal abstract string StringProperty24 { get; }
        internal abstract string StringProperty25 { get; }
        internal abstract string StringProperty26 { get; }
        internal abstract string StringProperty27 { get; }
        internal abstract string StringProperty28 { get; }
        internal abstract string StringProperty29 { get; }
        internal abstract string StringProperty30 { get; }
        internal abstract string StringProperty31 { get; }
        internal abstract string StringProperty32 { get; }
        internal abstract string StringProperty33 { get; }
        internal abstract string StringProperty34 { get; }
        internal abstract string StringProperty35 { get; }
        internal abstract string StringProperty36 { get; }
        internal abstract string StringProperty37 { get; }
        internal abstract string StringProperty38 { get; }
        internal abstract string StringProperty39 { get; }
        internal abstract string StringProperty40 { get; }
        internal abstract string StringProperty41 { get; }
        internal abstract string StringProperty42 { get; }
        internal abstract string StringProperty43 { get; }
        internal abstract string StringProperty44 { get; }
        internal abstract string StringProperty45 { get; }
        internal abstract string StringProperty46 { get; }
        internal abstract string StringProperty47 { get; }
        internal abstract string StringProperty48 { get; }
        internal abstract string StringProperty49 { get; }
        internal abstract string StringProperty50 { get; }
        internal abstract string StringProperty51 { get; }
        internal abstract string StringProperty52 { get; }
        internal abstract string StringProperty53 { get; }
        internal abstract string StringProperty54 { get; }
        internal abstract string StringProperty55 { get; }
        internal abstract string StringProperty56 { get; }
        internal abstract string StringProperty57 { get; }
        internal abstract string StringProperty58 { get; }
        internal abstract string StringProperty59 { get; }
        internal abstract string StringProperty60 { get; }
        internal abstract string StringProperty61 { get; }
        internal abstract string StringProperty62 { get; }
        internal abstract string StringProperty63 { get; }
        internal abstract string StringProperty64 { get; }
        internal abstract string StringProperty65 { get; }
        internal abstract string StringProperty66 { get; }
        internal abstract string StringProperty67 { get; }
        internal abstract string StringProperty68 { get; }
        internal abstract string StringProperty69 { get; }
        internal abstract string StringProperty70 { get; }
        internal abstract string StringProperty71 { get; }

        /// <summary>
        /// Reads Ⴍ from the holder created with this instance on every access, so it returns
        /// whatever that holder carries at the time of the call.
        /// </summary>
        public string Name
        {
            get
            {
                string text = holder.Ⴍ;
                return text;
            }
        }

        /// <summary>
        /// The field initializer runs before the protected constructor body, so every instance has
        /// its own holder before any member is used.
        /// </summary>
        private fChangeProp.ChangePropertyHolder holder = new fChangeProp.ChangePropertyHolder();

        protected NamedItemBase()
        {
        }

        /// <summary>
        /// Returns the type's assembly only when key1 XOR key2 equals 115; for example key1 115
        /// with key2 0 gives 115 minus 115, zero, so the assembly is returned, while any other pair
        /// yields null.
        /// </summary>
        internal static Assembly GetAssembly<T0>(T0 type, int key1, short key2) where T0 : Type
        {
            if ((key1 ^ key2) - 115 != 0)
                return null;
            return type.Assembly;
        }

        /// <summary>
        /// Returns the dictionary item only if it is a ResultBuffer; an item of another type, a
        /// null result, or keys whose XOR is not 99 all give null. Both name arguments are cast to
        /// string, so passing a non-string object throws InvalidCastException.
        /// </summary>
        internal static ResultBuffer GetDictionaryItem<T0, T1, T2>(T2 database, T1 dictionaryName, T0 itemName, char key1, short key2)
            where T0 : class
            where T1 : class
            where T2 : Database
        {
            if ((key2 ^ key1) - 99 != 0)
                return null;
            object item = Braviro.Acad.XdEx.getDicListItem(database, (string)(object)dictionaryName, (string)(object)itemName);
            return item as ResultBuffer;
        }

        /// <summary>
        /// Yields the project's Cizen value only for a key XOR of 67, otherwise null.
        /// </summary>
        internal static string GetCizenName<T0>(T0 project, short key1, char key2) where T0 : CProject
        {
            if ((key1 ^ key2) - 67 != 0)
                return null;
            return project.Cizen;
        }

        /// <summary>
        /// Leaves the tooltip's ShowAlways unchanged unless the keys XOR to 71.
        /// </summary>
        internal static void SetShowAlways<T0>(T0 toolTip, bool showAlways, short key1, short key2) where T0 : ToolTip
        {
            if ((key2 ^ key1) - 71 != 0)
                return;
            toolTip.ShowAlways = showAlways;
        }

        /// <summary>
        /// Gated the same way with constant 106; on a mismatch the combo box keeps its current
        /// style.
        /// </summary>
        internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, int key1, int key2) where T0 : ComboBox
        {
            if ((key2 ^ key1) - 106 != 0)
                return;
            comboBox.DropDownStyle = style;
        }

        /// <summary>
        /// Inserts a vertex at index with its bulge and widths when the keys XOR to 85; the index
        /// is passed through without any check here.
        /// </summary>
        internal static void AddPolylineVertex<T0>(T0 polyline, int index, Point2d point, double bulge, double startWidth, double endWidth, int key1, char key2) where T0 : Polyline
        {
            if ((key1 ^ key2) - 85 != 0)
                return;
            polyline.AddVertexAt(index, point, bulge, startWidth, endWidth);
        }

        /// <summary>
        /// Here the key pair selects one of five rebar fields to write instead of acting only as a
        /// gate. The value is cast to string first, so a non-string argument throws even when no
        /// field would be written.
        /// </summary>
        internal static void SetBlockFields<T0, T1>(T0 rebar, T1 value, char key1, short key2)
            where T0 : Braviro.Rebar.Donati
            where T1 : class
        {
            string text = (string)(object)value;
            // The offset key1 XOR key2 minus 100 picks the field: for example a XOR of 102 gives 2
            // and sets B1T, while a XOR below 100 or above 104 matches no case and nothing
            // changes.
            switch ((key1 ^ key2) - 100)
            {
                case 0:
                    rebar.Sistem = text;
                    break;
                case 1:
                    rebar.Code = text;
                    break;
                case 2:
                    rebar.B1T = text;
                    break;
                case 3:
                    rebar.B2T = text;
                    break;
                case 4:
                    rebar.DbTextlayer = text;
                    break;
            }
        }

        /// <summary>
        /// Returns the exception's message when the keys XOR to 34, otherwise null.
        /// </summary>
        internal static string GetExceptionMessage<T0>(T0 exception, short key1, char key2) where T0 : Exception
        {
            if ((key1 ^ key2) - 34 != 0)
                return null;
            return exception.Message;
        }

        /// <summary>
        /// Unlike the other gates, a key mismatch here returns true without calling prepareExt;
        /// only a XOR of 55 runs the real preparation and returns its result.
        /// </summary>
        internal static bool PrepareBlock<T0>(T0 block, char key1, int key2) where T0 : Braviro.Acad.Block
        {
            if ((key2 ^ key1) - 55 != 0)
                return true;
            return block.prepareExt();
        }

        /// <summary>
        /// Prompts through the editor with the given options only when the keys XOR to 53; a
        /// mismatch returns null instead of a result object, so callers must check for null before
        /// reading its status.
        /// </summary>
        internal static PromptDoubleResult GetDoubleResult<T0, T1>(T0 editor, T1 options, char key1, char key2)
            where T0 : Editor
            where T1 : PromptDoubleOptions
        {
            if ((key1 ^ key2) - 53 != 0)
                return null;
            return editor.GetDouble(options);
        }

        /// <summary>
        /// Assigns the color to the layer record when the keys XOR to 120, otherwise the layer
        /// keeps its color.
        /// </summary>
        internal static void SetLayerColor<T0, T1>(T1 layer, T0 color, int key1, int key2)
            where T0 : Autodesk.AutoCAD.Colors.Color
            where T1 : LayerTableRecord
        {
            if ((key2 ^ key1) - 120 != 0)
                return;
            layer.Color = color;
        }

        /// <summary>
        /// Reports the balloon's IsGapDim only for a key XOR of 8; any other pair gives false,
        /// which looks the same as a real false flag.
        /// </summary>
        internal static bool GetGapDimFlag<T0>(T0 balloon, int key1, short key2) where T0 : Braviro.Rebar.Balon
        {
            if ((key1 ^ key2) - 8 != 0)
                return false;
            return balloon.IsGapDim;
        }

        /// <summary>
        /// Reads Not and returns it as a string only when the keys XOR to 104; a non-string value
        /// or a key mismatch both give null.
        /// </summary>
        internal static string GetNotValue<T0>(T0 balloon, char key1, int key2) where T0 : Braviro.Rebar.Balon
        {
            if ((key1 ^ key2) - 104 != 0)
                return null;
            object note = balloon.Not;
            return note as string;
        }
    }
}
