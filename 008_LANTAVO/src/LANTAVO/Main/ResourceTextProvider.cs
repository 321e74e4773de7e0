/*
 * Supplies text for each label slot of LabelSourceBase and hosts small static wrappers around
 * AutoCAD, Windows Forms, HASP and BinaryReader calls. Each text property obtains its string from
 * one of four helper calls with fixed arguments. Each wrapper performs its call only when two of
 * its arguments XOR to a fixed constant. On a mismatch it returns a default value or does nothing.
 * The wrappers share no state. The static constructor calls fProject.RegisterResolvers once,
 * before the type is first used.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Braviro.Acad;
using Autodesk.AutoCAD.EditorInput;
using LANTAVO.DemMetraj;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;
using Braviro.Rebar;
using Aladdin.HASP;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;

namespace LANTAVO.Main
{
    public class ResourceTextProvider : LabelSourceBase
    {
        /// <summary>
        /// Nothing caches the result, so every read of this or any other text property calls its
        /// helper again.
        /// </summary>
        public string Name { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(4, typeof(PositionFinder.LookupKey), 966131491); } }

        #region Literals
        /// <summary>
        /// Each override below follows the same pattern: a single helper call with fixed arguments,
        /// with no local logic.
        /// </summary>
        internal override string TitleText { get { return FormatHelper.GetString(1180219164, 17, null, 8); } }
        internal override string LabelText { get { return StringDecoder.Decode(7, 7, 1855799440, null); } }
        internal override string ValueText { get { return EnglishLicenseStrings.DecodeString(219710137, null, typeof(ResourceBase), 6); } }
        internal override string NoteText { get { return Numerator.DecodeText(1, typeof(fChangeProp), null, 8283478); } }
        internal override string CaptionText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(4, typeof(LayProp), 966131481); } }
        internal override string DescriptionText { get { return FormatHelper.GetString(1180219096, 29, null, 7); } }
        internal override string FooterText { get { return StringDecoder.Decode(6, 7, 1855799501, null); } }
        internal override string SubtitleText { get { return EnglishLicenseStrings.DecodeString(219709793, null, typeof(EnglishStrings2), 5); } }
        internal override string PrefixText { get { return Numerator.DecodeText(3, typeof(LANTAVO.DemMetraj.Metraj), null, 8283440); } }
        internal override string SuffixText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(7, typeof(LicenseBase), 966131702); } }
        internal override string HeaderText { get { return FormatHelper.GetString(1180219128, 9, null, 3); } }
        internal override string TooltipText { get { return StringDecoder.Decode(1, 12, 1855800126, null); } }
        internal override string ErrorText { get { return EnglishLicenseStrings.DecodeString(219709764, null, typeof(LocalizedLabels), 6); } }
        internal override string WarningText { get { return Numerator.DecodeText(3, typeof(LayProp), null, 8283371); } }
        internal override string InfoText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(7, typeof(PositionFinder.LookupDetail), 966131675); } }
        internal override string HintText { get { return FormatHelper.GetString(1180218972, 25, null, 7); } }
        internal override string ExampleText { get { return StringDecoder.Decode(8, 15, 1855800160, null); } }
        internal override string PlaceholderText { get { return EnglishLicenseStrings.DecodeString(219709887, null, typeof(MetricSettings), 2); } }
        internal override string ButtonText { get { return Numerator.DecodeText(8, typeof(SecDntJig), null, 8283336); } }
        internal override string LinkText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(4, typeof(TrialLicense), 966131647); } }
        internal override string StatusText { get { return FormatHelper.GetString(1180218995, 24, null, 1); } }
        internal override string ReasonText { get { return StringDecoder.Decode(7, 9, 1855800144, null); } }
        internal override string ResultText { get { return EnglishLicenseStrings.DecodeString(219709921, null, typeof(Dir), 4); } }
        internal override string OutcomeText { get { return Numerator.DecodeText(4, typeof(PdsData), null, 8283289); } }
        internal override string ModeText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(0, typeof(EnglishStrings2), 966130811); } }
        internal override string TypeText { get { return FormatHelper.GetString(1180218934, 29, null, 0); } }
        internal override string KindText { get { return StringDecoder.Decode(3, 0, 1855800318, null); } }
        internal override string GroupText { get { return EnglishLicenseStrings.DecodeString(219709502, null, typeof(ResourceBase), 7); } }
        internal override string ItemText { get { return Numerator.DecodeText(3, typeof(global::Utils.UtilityHelperA), null, 8283248); } }
        internal override string EntryText { get { return LANTAVO.DemMetraj.fBalon.ResolveLabel(6, typeof(fDemirTip), 966130775); } }
        internal override string RowText { get { return FormatHelper.GetString(1180217751, 15, null, 2); } }
        internal override string ColumnText { get { return StringDecoder.Decode(4, 5, 1855799856, null); } }
        internal override string SectionText { get { return EnglishLicenseStrings.DecodeString(219709561, null, typeof(global::Utils.UtilityHelperB), 7); } }
        internal override string ColorText { get { return Numerator.DecodeText(0, typeof(Dir), null, 8283189); } }
        #endregion Literals

        public ResourceTextProvider()
        {
        }

        /// <summary>
        /// The runtime runs this before the first instance is created or any static member is
        /// accessed, so resolver registration precedes every property read and wrapper call.
        /// </summary>
        static ResourceTextProvider()
        {
            fProject.RegisterResolvers();
        }

        /// <summary>
        /// The call succeeds only when check XOR key equals 83; for example, check 80 with key 3
        /// gives 83. Any other pair returns null, so callers must test the result before use.
        /// </summary>
        internal static DocumentCollection GetDocumentManager(int key, char check)
        {
            if ((check ^ key) != 83)
                return null;
            return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
        }

        /// <summary>
        /// On a matching pair it returns the lock from Document.LockDocument. The caller owns that
        /// lock and must dispose it to release the document; on a mismatch no lock is taken and
        /// null comes back.
        /// </summary>
        internal static DocumentLock LockDocument2<T0>(T0 document, int key, int check) where T0 : Document
        {
            if ((key ^ check) != 125)
                return null;
            return document.LockDocument();
        }

        /// <summary>
        /// A mismatched pair leaves RoundVal unchanged without any signal, so a wrong key is
        /// silent.
        /// </summary>
        internal static void SetRoundValue<T0>(T0 project, double value, char key, short check) where T0 : CProject
        {
            if ((check ^ key) == 20)
                project.RoundVal = value;
        }

        /// <summary>
        /// TabStop is assigned only when check XOR key equals 36; otherwise the group box is
        /// untouched.
        /// </summary>
        internal static void SetTabStop<T0>(T0 groupBox, bool value, int key, int check) where T0 : GroupBox
        {
            if ((check ^ key) == 36)
                groupBox.TabStop = value;
        }

        /// <summary>
        /// Add(int) appends count new rows and its return value is passed through. On a mismatch
        /// the method returns the check argument itself rather than a fixed sentinel.
        /// </summary>
        internal static int AddRow<T0>(T0 rows, int count, char key, int check) where T0 : DataGridViewRowCollection
        {
            if ((key ^ check) != 15)
                return check;
            return rows.Add(count);
        }

        /// <summary>
        /// The cast goes through object to string, so a T1 that is not a string at run time throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetCellText<T0, T1>(T0 cell, T1 text, char key, int check) where T0 : Cell where T1 : class
        {
            if ((check ^ key) == 87)
                cell.TextString = (string)(object)text;
        }

        /// <summary>
        /// LblType is converted to uint. A mismatch yields 0, which callers cannot tell apart from
        /// a real value of 0.
        /// </summary>
        internal static uint GetLabelType<T0>(T0 donati, int key, char check) where T0 : Donati
        {
            if ((check ^ key) != 112)
                return 0;
            return (uint)donati.LblType;
        }

        /// <summary>
        /// The XOR result minus 98 picks the lookup. With key 98 and check 0 the result is 0, so a
        /// dimension style id is returned. With key 98 and check 1 the XOR is 99, giving 1 and a
        /// block table record id. Anything else returns the default ObjectId. The name must be a
        /// string at run time.
        /// </summary>
        internal static ObjectId GetStyleOrBlockId<T0, T1>(T1 database, T0 name, char key, short check) where T0 : class where T1 : Database
        {
            switch ((check ^ key) - 98)
            {
                case 0:
                    return SymTbl.GetDimStyleId(database, (string)(object)name);
                case 1:
                    return Block.getBtrId(database, (string)(object)name);
                default:
                    return default(ObjectId);
            }
        }

        /// <summary>
        /// Returns the HaspFile for fileId from the given Hasp only when check XOR key equals 49,
        /// otherwise null.
        /// </summary>
        internal static HaspFile GetHaspFile<T0>(T0 hasp, HaspFileId fileId, int key, int check) where T0 : Hasp
        {
            if ((check ^ key) != 49)
                return null;
            return hasp.GetFile(fileId);
        }

        /// <summary>
        /// Both shorts are widened to int before the XOR. FilePos is set only when the result is
        /// 127.
        /// </summary>
        internal static void SetFilePosition<T0>(T0 file, int position, short key, short check) where T0 : HaspFile
        {
            if ((key ^ check) == 127)
                file.FilePos = position;
        }

        /// <summary>
        /// ReadString consumes a length-prefixed string and advances the stream. Reading past the
        /// end throws EndOfStreamException, while a mismatched pair returns null without reading.
        /// </summary>
        internal static string ReadStringValue<T0>(T0 reader, int key, char check) where T0 : BinaryReader
        {
            if ((key ^ check) != 92)
                return null;
            return reader.ReadString();
        }

        /// <summary>
        /// A mismatch returns default(Point2d), which is the origin (0,0) and looks like a valid
        /// point.
        /// </summary>
        internal static Point2d GetStartPoint<T0>(T0 segment, short key, short check) where T0 : LineSegment2d
        {
            if ((key ^ check) != 88)
                return default(Point2d);
            return segment.StartPoint;
        }
    }
}
