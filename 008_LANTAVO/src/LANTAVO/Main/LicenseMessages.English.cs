/*
 * Holds the English license status texts shown to the user, plus small generic helpers that each
 * pass straight through to one AutoCAD, WinForms, stream or web-client member. Several texts are
 * format strings whose placeholders callers fill in, such as remaining uses, an error text, a date
 * or a days/hours/minutes split. The helpers keep no state and need no call order, and each
 * generic constraint limits which object type a helper accepts.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Braviro.Acad;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;

namespace LANTAVO.Main
{
    public static partial class LicenseMessages
    {
        internal const string     LicenseFileUnreachableMessage       = "Couldn't reach your license file!\nCannot load FineRebar due to expired licenses.\n\nPlease check your internet connection and try again.\nPlease contact with Lordevan if problem persists.";
        /// <summary>
        /// {0} takes the remaining use count and {1} the error text, so a count of 3 reads "you
        /// have 3 use(s) left!" followed by the error.
        /// </summary>
        internal const string     LicenseUsesRemainingMessage         = "Because we could not check your license file, \nyou have {0} use(s) left!\nPlease check your internet connection.\n\nError:{1}";
        internal const string     LicenseServerTimeoutMessage         = "We couldn't connect your license server for 7 days!\nCannot load FineRebar due to expired licenses.\n\n1) Try to reach license file on your server.\n2) Check license management software running on your server.\nIf you unable to find a solution please contoct with Lordevan.";
        /// <summary>
        /// The leading newline starts the text on a fresh line, and {0} receives the date up to
        /// which use is still allowed.
        /// </summary>
        internal const string     ContinueUntilMessage                = "\nCouldn't reach your license file!\nYou can continue to use FineRebar till {0}.";
        internal const string     LicenseFileNotOnServerMessage       = "\nCouldn't find license file on server!";
        internal const string     LicenseAcquireFailedMessage         = "\nCouldn't acquire licenses from server!";
        internal const string     DraftsmanLicenseMissingMessage      = "Couldn't find DraftsmanCAD license!";
        internal const string     BeamCadLicenseMissingMessage        = "Couldn't find BeamCAD license!";
        internal const string     RebarScheduleLicenseMissingMessage  = "Couldn't find rebar schedule software license!";
        internal const string     ColumnCadLicenseMissingMessage      = "Couldn't find ColumnCAD license!";
        internal const string     LicenseReadSuccessMessage           = "\nYour license file successfully read.";
        internal const string     LicenseHardwareLockErrorMessage     = "There is a problem with your license and hardware lock!\nPlease contact Lordevan.";
        internal const string     ValidTillMessage                    = "Valid till {0}.";
        /// <summary>
        /// {0} receives the AutoCAD version number that the license covers.
        /// </summary>
        internal const string     LicenseAutoCadVersionMessage        = "\nYour license is valid for AutoCAD {0} and prior versions.";
        internal const string     LicenseNotValidForSoftwareMessage   = "\nYour license is not valid for installed software!";
        /// <summary>
        /// The three placeholders take days, hours and minutes, so 2, 5 and 30 give "2d, 5h, 30m.
        /// !".
        /// </summary>
        internal const string     OfflineRemainingTimeMessage         = "Without an internet connection you can use FineREBAR for\n{0}d, {1}h, {2}m. !";

        /// <summary>
        /// Returns the AutoCAD runtime class registered for the given .NET type through
        /// RXObject.GetClass.
        /// </summary>
        internal static RXClass     GetRxClass<T>(T type, char key, int seed)                      where T:Type { return RXObject.GetClass(type); }
        /// <summary>
        /// Stores iA into the project's EtrAra2 property.
        /// </summary>
        internal static void        SetProjectValue<T>(T project, double iA, short key, short seed) where T:CProject      { project.EtrAra2 = iA; }
        internal static void        SetListFormattingEnabled<T>(T control, bool iA, char key, char seed) where T:ListControl   { control.FormattingEnabled = iA; }
        /// <summary>
        /// Returns the number of bytes actually read, which can be fewer than count and is 0 at end
        /// of stream.
        /// </summary>
        internal static int         ReadStream<T>(T stream, byte[]  by, int ofs, int count, int key, char seed)    where T: Stream { return stream.Read(by, ofs, count); }
        internal static void        SetCellReadOnly<T>(T cell, bool iA, short key, char seed)      where T:DataGridViewCell   { cell.ReadOnly = iA; }
        /// <summary>
        /// iA is cast through object to string, so passing a non-string class throws
        /// InvalidCastException. Only the vertical margin call's result is returned.
        /// </summary>
        internal static bool        ApplyMarginSettings<T,TA>(T db, TA iA, double r, char key, int seed)    where T: Database where TA : class   { SymTbl.tbSetHorMargin(db, (string)(object)iA, r); return SymTbl.tbSetVerMargin(db, (string)(object)iA, r); }
        internal static void        SetLimitsChecked<T>(T options, bool iA, int key, char seed)    where T:PromptCornerOptions    { options.LimitsChecked = iA; }
        /// <summary>
        /// ToArray copies the whole stream contents whatever the current Position is.
        /// </summary>
        internal static byte[]      ToByteArray<T>(T stream, char key, char seed) where T:MemoryStream { return stream.ToArray(); }
        /// <summary>
        /// Days is only the whole-day part, so a span of 1 day 23 hours gives 1.
        /// </summary>
        internal static int         GetDays(ref System.TimeSpan span, short key, int seed) { return span.Days; }
        /// <summary>
        /// r is cast to string and used as the address. The caller owns the returned stream and
        /// must dispose it.
        /// </summary>
        internal static Stream      OpenReadStream<T,TA>(T client, TA r, short key, char seed) where T:System.Net.WebClient where TA : class { return client.OpenRead((string)(object)r); }
        internal static int         GetCount<T>(T DBCT, char key, short seed)  where T:DBObjectCollection { return DBCT.Count; }
    }
}
