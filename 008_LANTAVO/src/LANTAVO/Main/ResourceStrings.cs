/*
 * Provides a set of text properties and a group of small static dispatch helpers for AutoCAD and
 * Windows Forms objects. Each text property calls one of several static lookup methods with fixed
 * arguments on every read, so nothing is cached here. Each helper XORs its key with its selector
 * and acts only when the result equals a fixed code; any other result leaves its arguments
 * untouched and returns a fallback. The static constructor runs fProject.RegisterResolvers before
 * the first instance is created or any static member is used.
 */
using System.Security;using System;
namespace LANTAVO.Main {
	using Autodesk.AutoCAD.ApplicationServices;
	using Autodesk.AutoCAD.DatabaseServices;
	using Autodesk.AutoCAD.EditorInput;
	using Autodesk.AutoCAD.Geometry;
	using Autodesk.AutoCAD.Runtime;

    /// <summary>
    /// Each override reads through one of four lookup methods in turn, passing the integer and type
    /// arguments exactly as written, so changing an argument changes which text the property
    /// returns.
    /// </summary>
    public class ResourceStrings : LabelSourceBase {
        public string Name { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(1, typeof(global::Utils), 966130743); } }
        internal override string TitleText { get { return FormatHelper.GetString(1180217689, 18, null, 5); } }
        internal override string LabelText { get { return StringDecoder.Decode(5, 5, 1855799829, null); } }
        internal override string ValueText { get { return EnglishLicenseStrings.DecodeString(219709515, null, typeof(TrajectoryReportHeaders), 3); } }
        internal override string NoteText { get { return Numerator.DecodeText(4, typeof(LabelSourceBase), null, 8283083); } }
        internal override string CaptionText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(2, typeof(global::Utils.UtilityHelperA), 966130734); } }
        internal override string DescriptionText { get { return FormatHelper.GetString(1180217721, 29, null, 8); } }
        internal override string FooterText { get { return StringDecoder.Decode(5, 3, 1855799935, null); } }
        internal override string SubtitleText { get { return EnglishLicenseStrings.DecodeString(219711260, null, typeof(StringDecoder), 1); } }
        internal override string PrefixText { get { return Numerator.DecodeText(3, typeof(Numerator), null, 8283050); } }
        internal override string SuffixText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(1, typeof(FormulaType), 966131696); } }
        internal override string HeaderText { get { return FormatHelper.GetString(1180217644, 29, null, 1); } }
        internal override string TooltipText { get { return StringDecoder.Decode(1, 3, 1855799900, null); } }
        internal override string ErrorText { get { return EnglishLicenseStrings.DecodeString(219711351, null, typeof(PlineSeg), 2); } }
        internal override string WarningText { get { return Numerator.DecodeText(2, typeof(PdsData), null, 8283039); } }
        internal override string InfoText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(7, typeof(LocalizedLabels), 966130696); } }
        internal override string HintText { get { return FormatHelper.GetString(1180217589, 23, null, 6); } }
        internal override string ExampleText { get { return StringDecoder.Decode(3, 0, 1855799995, null); } }
        internal override string PlaceholderText { get { return EnglishLicenseStrings.DecodeString(219711321, null, typeof(GlyphTable), 8); } }
        internal override string ButtonText { get { return Numerator.DecodeText(3, typeof(global::Utils.UtilityHelperB), null, 8282999); } }
        internal override string LinkText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(6, typeof(PositionFinder.PositionEntry), 966130924); } }
        internal override string StatusText { get { return FormatHelper.GetString(1180217517, 27, null, 1); } }
        internal override string ReasonText { get { return StringDecoder.Decode(7, 11, 1855800039, null); } }
        internal override string ResultText { get { return EnglishLicenseStrings.DecodeString(219711405, null, typeof(fDemirTip.TipItem), 3); } }
        internal override string OutcomeText { get { return Numerator.DecodeText(7, typeof(EtikTip), null, 8282911); } }
        internal override string ModeText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(2, typeof(Position.Coordinate), 966130878); } }
        internal override string TypeText { get { return FormatHelper.GetString(1180217435, 5, null, 6); } }
        internal override string KindText { get { return StringDecoder.Decode(4, 7, 1855800631, null); } }
        internal override string GroupText { get { return EnglishLicenseStrings.DecodeString(219711480, null, typeof(StructuralRole), 7); } }
        internal override string ItemText { get { return Numerator.DecodeText(4, typeof(fLisans), null, 8282865); } }
        internal override string EntryText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(0, typeof(PlineSeg), 966130836); } }
        internal override string RowText { get { return FormatHelper.GetString(1180217376, 31, null, 3); } }
        internal override string ColumnText { get { return StringDecoder.Decode(6, 12, 1855800678, null); } }
        internal override string SectionText { get { return EnglishLicenseStrings.DecodeString(219711028, null, typeof(PositionFinder.PositionOption), 3); } }
        internal override string ColorText { get { return Numerator.DecodeText(5, typeof(EnglishSettings), null, 8282785); } }

        public ResourceStrings() {
        }

        [SecuritySafeCritical]
        static ResourceStrings() {
            // Runs once per application domain, before any property or helper below is first
            // reached, so whatever these calls depend on gets registered first.
            fProject.RegisterResolvers();
        }

        [SecuritySafeCritical]
        internal static void ToggleDocumentHandlers<T0>(T0 documents, DocumentCollectionEventHandler handler, char key, short selector) where T0 : DocumentCollection {
            int mode = selector ^ key;
            if (mode == 120)
                documents.DocumentBecameCurrent += handler;
            else if (mode == 121)
                documents.DocumentToBeDeactivated -= handler;
        }

        [SecuritySafeCritical]
        internal static string ConvertToText<T0>(T0 value, char key, char selector) {
            // The cast to object boxes value types; when the codes match, a null reference value
            // throws NullReferenceException, and otherwise null is returned.
            return (selector ^ key) == 37 ? ((object)value).ToString() : null;
        }

        [SecuritySafeCritical]
        internal static void ConfigureNumericalOptions<T0>(T0 options, bool allow, int key, char selector) where T0 : PromptNumericalOptions {
            // A result of 86 sets AllowNegative and 87 sets AllowZero; every other result changes
            // neither flag.
            int mode = selector ^ key;
            if (mode == 86)
                options.AllowNegative = allow;
            else if (mode == 87)
                options.AllowZero = allow;
        }

        [SecuritySafeCritical]
        internal static Point3d OffsetPoint(Point3d point, Vector3d offset, char key, int selector) {
            // For example key 'a' (97) with selector 63 gives 94, so the offset is subtracted; any
            // other pair returns the point unchanged.
            return (key ^ selector) == 94 ? point - offset : point;
        }

        [SecuritySafeCritical]
        internal static Vector2d ScaleVector(Vector2d vector, double factor, char key, char selector) {
            // A mismatch yields default(Vector2d), the zero vector, not the input vector.
            return (key ^ selector) == 89 ? vector * factor : default(Vector2d);
        }

        [SecuritySafeCritical]
        internal static int ReadTextBoxInt<T0>(T0 textBox, int key, char selector) where T0 : System.Windows.Forms.TextBox {
            // Returns 15 when the XOR is not 2, without reading the text box.
            return (selector ^ key) == 2 ? Braviro.Acad.XStr.getInt(textBox) : 15;
        }

        [SecuritySafeCritical]
        internal static void ApplyBalonSettings<T0>(T0 balon, uint value, int key, char selector) where T0 : Braviro.Rebar.Balon {
            // A result of 97 writes the value to Dia and 98 writes it to LblType; at most one of
            // the two is set per call.
            int mode = selector ^ key;
            if (mode == 97)
                balon.Dia = value;
            else if (mode == 98)
                balon.LblType = value;
        }

        [SecuritySafeCritical]
        internal static string ConvertObjectToString<T0>(T0 value, short key, char selector) {
            // Unlike ConvertToText, Convert.ToString accepts a null argument without throwing.
            return (key ^ selector) == 40 ? System.Convert.ToString((object)value) : null;
        }

        [SecuritySafeCritical]
        internal static void ApplyAllowNone<T0>(T0 options, bool allow, char key, short selector) where T0 : PromptNumericalOptions {
            // Only AllowNone is touched, and only when the XOR equals 4.
            if ((selector ^ key) == 4)
                options.AllowNone = allow;
        }

        [SecuritySafeCritical]
        internal static System.Globalization.CultureInfo GetCultureByName<T0>(T0 name, int key, int selector) where T0 : class {
            // The name is cast to string, so a T0 that is not a string throws
            // InvalidCastException; an unknown name throws CultureNotFoundException from
            // GetCultureInfo.
            return (key ^ selector) == 6 ? System.Globalization.CultureInfo.GetCultureInfo((string)(object)name) : null;
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Image GetControlBackgroundImage<T0>(T0 control, int key, short selector) where T0 : System.Windows.Forms.Control {
            // Returns the control's current BackgroundImage reference only when the XOR equals 18,
            // otherwise null.
            return (key ^ selector) == 18 ? control.BackgroundImage : null;
        }
    }
}
