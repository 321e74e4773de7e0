/*
 * Holds English message strings for the rebar commands, alongside small generic helpers that each
 * read or set one AutoCAD, Windows Forms or drawing member. Several messages carry placeholders
 * such as {0} that must be formatted before display. Two helpers choose which member to touch by
 * XOR-ing a selector character with an integer key and subtracting a fixed offset, so the caller's
 * pair must land on a handled case. The helpers keep no state of their own.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using Braviro.Acad;
using System.Drawing;
using System.Security;

namespace LANTAVO.Main
{
    /// <summary>
    /// This module is used to keep English globals used in the project.
    /// </summary>
    public static partial class RebarMessages
    {
        internal const string SpacingDistanceInvalid = "Please provide a proper spacing distance!";

        /// <summary>
        /// The leading newline puts the description on its own line; {0} receives the description
        /// text.
        /// </summary>
        internal const string ErrorDescription = "\nError description: {0}";

        internal const string ValidationFailed = "Can not validate one or more values!";

        internal const string BarLengthExceeded = "One or more bar lengts exceeded maximum allowed \nbar length value! Please check your drawing.";
        /// <summary>
        /// \nThere is no room left for selected callout tag!
        /// </summary>
        internal const string NoRoomForCalloutTag = "\nThere is no room left for selected callout tag!";

        internal const string CalloutLinkFailed = "\nUnable to link callout tag!";

        internal const string InvalidBarNumbers = "\nOne or more bar numbers are invalid!";

        /// <summary>
        /// \nGiven rebar diameter is not standard!
        /// </summary>
        internal const string NonStandardDiameter = "\nGiven rebar diameter is not standard!";

        internal const string RegistryWriteError = "\nUnable to write windows registry!";

        /// <summary>
        /// {0} receives the logical segment length that the constant value must equal.
        /// </summary>
        internal const string SegmentLengthMismatch = "Constant value and logical segment length ({0}) can not be different!";

        /// <summary>
        /// {0} is the length being checked, and {1} and {2} are the lower and upper bounds, in that
        /// order.
        /// </summary>
        internal const string SegmentLengthOutOfRange = "Logical segment length ({0}),\nshould be between ({1}) and ({2})!";

        /// <summary>
        /// {0} receives the segment count limit.
        /// </summary>
        internal const string MaxSegmentCount = "\nThe maximum number of segments allowed for FineRebar is {0}!";

        internal const string RebarObjectNotFound = "\nUnable to find a rebar object linked to selected object!";

        /// <summary>
        /// {0} receives the diameter values of the linking callout tag.
        /// </summary>
        internal const string DiameterIncompatible = "\nSelected diameter on callout tag is not compatible with linking callout tag diameter values ({0})!";

        internal const string MultiplierMismatch = "\nMultiplier on selected callout tag is different!";

        /// <summary>
        /// {0} receives the smallest segment length allowed.
        /// </summary>
        internal const string MinSegmentLength = "\nThe minimum segment length allowed is {0}!";

        internal const string SpanLengthInsufficient = "\nThe given span length is unsufficient!";
        /// <summary>
        /// \nThis command cannot be used with extended type schedule!\nTry DP_METRAJ command instead...
        /// </summary>
        internal const string ExtendedScheduleUnsupported = "\nThis command cannot be used with extended type schedule!\nTry DP_METRAJ command instead...";
        /// <summary>
        /// \nUnable to show length value on this callout tag type!
        /// </summary>
        internal const string LengthDisplayUnsupported = "\nUnable to show length value on this callout tag type!";

        /// <summary>
        /// \nSelected callout tag is not suitable for this process!
        /// </summary>
        internal const string CalloutTagUnsuitable = "\nSelected callout tag is not suitable for this process!";

        internal const string ProjectSettingsReadError = "Unable to read project settings!";

        internal const string UncoveredVerticalRebars = "There are uncovered vertical rebars in column section!";

        internal const string InaccurateRebarLayout = "Inaccurate vertical rebar layout!";

        internal const string InsufficientSupportZone = "Insufficient extreme support zone distance!";
        /// <summary>
        /// The clearance value for conrete cover is insufficient!\nContinue anyway?
        /// </summary>
        internal const string InsufficientCoverClearance = "The clearance value for conrete cover is insufficient!\nContinue anyway?";

        [SecuritySafeCritical]
        internal static bool PickTextValue<T0, T1>(T0 editor, T1 prompt, ref string text, ref ObjectId objectId, int key1, short key2) where T0 : Editor where T1 : class
        {
            // The prompt is cast through object to string, so a prompt that is not a string throws
            // InvalidCastException at run time, while null passes through. Text and objectId are
            // passed by ref, so any value Pick.pickText assigns to them reaches the caller.
            return Pick.pickText(editor, (string)(object)prompt, ref text, ref objectId);
        }

        [SecuritySafeCritical]
        internal static void SetDefaultValue<T0>(T0 options, int value, char key1, short key2) where T0 : PromptIntegerOptions
        {
            options.DefaultValue = value;
        }

        [SecuritySafeCritical]
        internal static void SetBlockPosition<T0>(T0 block, Point3d position, short key1, int key2) where T0 : BlockReference
        {
            block.Position = position;
        }

        [SecuritySafeCritical]
        internal static string GetControlText<T0>(T0 control, char selector, int key) where T0 : Control
        {
            // The char is widened to int before the XOR. For example, selector 'a' (97) with key
            // 19 gives 97 ^ 19 = 114, which is case 0 and returns Text. A result of 115 returns
            // Name, and any other result returns null rather than throwing.
            switch ((selector ^ key) - 114)
            {
                case 0:
                    return control.Text;
                case 1:
                    return control.Name;
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static int GetSizeHeight(ref Size size, char key1, int key2)
        {
            // Because size is passed by ref, the Size struct is read in place instead of being
            // copied into the call.
            return size.Height;
        }

        [SecuritySafeCritical]
        internal static void SetButtonResult<T0>(T0 button, DialogResult result, short key1, char key2) where T0 : Button
        {
            button.DialogResult = result;
        }

        [SecuritySafeCritical]
        internal static void SetBandReadOnly<T0>(T0 band, bool readOnly, int key1, int key2) where T0 : DataGridViewBand
        {
            band.ReadOnly = readOnly;
        }

        [SecuritySafeCritical]
        internal static AppDomain GetCurrentAppDomain(char key1, int key2)
        {
            // The result is the application domain the calling code is running in.
            return AppDomain.CurrentDomain;
        }

        [SecuritySafeCritical]
        internal static void UnmergeTableCells<T0, T1>(T0 table, T1 range, short key1, int key2) where T0 : Table where T1 : CellRange
        {
            table.UnmergeCells(range);
        }

        [SecuritySafeCritical]
        internal static void ConfigureCornerOptions<T0>(T0 options, bool value, char selector, int key) where T0 : PromptCornerOptions
        {
            // This uses the same selection scheme with an offset of 91. An XOR result of 91 sets
            // UseDashedLine and 92 sets AllowArbitraryInput. Because there is no default branch,
            // any other result leaves the options unchanged.
            switch ((selector ^ key) - 91)
            {
                case 0:
                    options.UseDashedLine = value;
                    break;
                case 1:
                    options.AllowArbitraryInput = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static ObjectId GetLayerTableId<T0>(T0 database, int key1, int key2) where T0 : Database
        {
            // Returns the ObjectId of the layer table belonging to the given database.
            return database.LayerTableId;
        }
    }
}
