/*
 * Holds the English command-line prompts, status lines and confirmation texts as compile-time
 * constants. The C# compiler copies a constant's value into each place that uses it, so any code
 * built against these values must be rebuilt after a text changes. Most one-line prompts start
 * with "\n" so they print on a fresh line. The multi-line yes/no questions have no leading newline
 * and break their lines with "\n" inside the text. Texts that contain {0}, {1}… are composite
 * format strings, and a caller that passes fewer arguments than there are placeholders gets a
 * FormatException.
 */
using System.Linq;

namespace LANTAVO.Main
{
    /// <summary>
    /// Static class, so it is never instantiated. The public constants can be seen outside the
    /// assembly, and the internal ones only inside it.
    /// </summary>
    public static class EnglishMessages
    {

        /// <summary>
        /// GETLN1 and GETLN2 are a pair of prompts that ask for a first length and then a second
        /// length.
        /// </summary>
        public const string GETLN1 = "\nPick length:";
        public const string GETLN2 = "\nPick second length:";
        /// <summary>
        /// Asks a question rather than giving an order: the blank line from "\n\n" separates the
        /// warning from the question "Enumerate them?".
        /// </summary>
        public const string POZNUM = "\nThere are callout tags not marked!\n\nEnumerate them?";
        public const string SELLBL = "\nSelect callout tags:";
        public const string GETMUL = "\nMultiply all bar qauntities by:";
        public const string PICKLN = "\nSelect line or text entity to specify length:";
        public const string METRTABH = "\nEnter schedule table header text:";
        internal const string SelectRebarObjectPrompt = "\nSelect smart rebar object:";
        internal const string SelectDiameterTextPrompt = "\nSelect a text entity to specify diamter, quantity and spacing values:";
        internal const string SelectCalloutTagPrompt = "\nSelect callout tag:";
        internal const string SelectRebarOrTagPrompt = "\nSelect smart rebar or callout tag object:";
        internal const string OnlyRebarOrTagAllowed = "\nYou can only select smart rebar or callout tag objects!";
        internal const string HardwareLockError = "\nYour hardware lock is not inserted or mulfunctioning!";
        internal const string PickStirrupCornerPoints = "\nPick corner points for stirrup (including clearance)";
        internal const string PickFirstPointPrompt = "\nPick first point:";
        internal const string PickSecondPointPrompt = "\nPick second point:";
        internal const string PickNextPointPrompt = "\nPick next point:";
        internal const string BeamModuleLoadedMessage = "\nFineRebar beam module loaded...";
        internal const string ScheduleModuleLoadedMessage = "\nFineRebar scheduling module loaded...";
        internal const string DraftsmanToolsLoadedMessage = "\nFineRebar draftsman tools loaded...";
        internal const string ColumnModuleLoadedMessage = "\nFineRebar column module loaded...";
        /// <summary>
        /// Has one placeholder, e.g. formatting with "layers.txt" gives "\nCustimized layer list
        /// read (layers.txt).".
        /// </summary>
        internal const string CustomLayerListReadMessage = "\nCustimized layer list read ({0}).";
        internal const string PickInsertionPointPrompt = "\nPick insertion point:";
        /// <summary>
        /// Confirmation text spread over four lines by its embedded newlines. It states that the
        /// revision number goes to 0 and that all callout tag bar numbers are cleared.
        /// </summary>
        internal const string ResetRevisionHistoryConfirm = "You are about to reset revision history!\nRevision number for the drawing will be set to 0 and revision date will be updated.\nAll assigned bar numbers in callout tags will be reset!\nContinue anyway?";
        internal const string RevisionHistoryResetDone = "Revision history has been reset.";
        /// <summary>
        /// Narrower than ResetRevisionHistoryConfirm: only bar numbers in the current revision are
        /// affected.
        /// </summary>
        internal const string ResetCurrentRevisionBarNumbersConfirm = "All assigned bar numbers in callout tags will be reset!\nOnly current revision will be affected.";
        internal const string RevisionInfoFormat = "Revision info: {0}, {1}";
        internal const string SelectCalloutTagToLinkPrompt = "\nSelect callout tag to link:";
        internal const string LinkedTagExcludedFromSchedule = "\nThe linked callout tag object will not be included scheduling!";
        internal const string SelectCalloutTagTypePrompt = "\nSelect callout tag type:";
        internal const string ReassignCurrentRevisionBarNumbers = "All bar numbers assigned in callout tags\nwill be reassigned!  (only current revision)";
        internal const string ReassignAllBarNumbers = "All bar numbers assigned in callout tags\nwill be reassigned for entire drawing!";
        internal const string SelectObjectForAutoIdentify = "\nSelect a suitable object for automatic identification:";
        internal const string OnlyLinesPolylinesOrRebarAllowed = "\nOnly lines, polylines or smart rebar objets are allowed!";
        internal const string NumberOfBarsLabel = "\nNumber of bars";
        internal const string QuantityMultiplierLabel = "\nQuantity multiplier (N x qty)";
        internal const string DiameterLabel = "\nDiameter";
        internal const string SpacingLabel = "\nSpacing";
        internal const string PickLayoutSpanPrompt = "\nPick layout span to calculate number of bars:";
        internal const string LookUpBarDiameterPrompt = "\nBar diameter to look up:";
        internal const string NewDiameterPrompt = "\nNew diameter:";
        internal const string StirrupDiameterFilterPrompt = "\nEnter stirrup diameter to filter:";
        /// <summary>
        /// The single placeholder sits inside the parentheses, e.g. 120 gives "\nEnter new hook
        /// length (120):".
        /// </summary>
        internal const string NewHookLengthPrompt = "\nEnter new hook length ({0}):";
        internal const string SelectRebarOrTagObjectsPrompt = "\nSelect smart rebar or callout tag objects:";
        /// <summary>
        /// {0} takes the count of changed objects, e.g. 3 gives "\n3 stirrup object(s) was
        /// changed.Please check yor section schemas!".
        /// </summary>
        internal const string StirrupObjectsChangedMessage = "\n{0} stirrup object(s) was changed.Please check yor section schemas!";
        internal const string NewStirrupHeightPrompt = "\nNew stirrup height:";
        internal const string NewStirrupWidthPrompt = "\nNew stirrup width:";
        internal const string NetTieBarLengthPrompt = "\nNet tie bar length excluding hooks:";
        internal const string FirstTieAreaPointPrompt = "\nFirst point for tie insertion area:";
        internal const string SecondTieAreaPointPrompt = "\nSecond point for tie insertion area:";
        internal const string LayerListMismatchWarning = "The read and recent layer lists are different!\nLayer list will be updated. Please check layer table.";
        /// <summary>
        /// Has no leading "\n", unlike the neighbouring prompts, so it prints right after whatever
        /// text came before it.
        /// </summary>
        internal const string NewDrawingScalePrompt = "Ener new scale for drawing:";
        internal const string OnlyRecurringRebarAllowed = "\nOnly recurring type smart bar objects are allowed!";
        internal const string PickBarLayingAreaPoints = "\nPick two points to indicate bar laying area:";
        internal const string CalloutTagInsertionAnglePrompt = "\nInsertion angle for callout tag:";
        /// <summary>
        /// The placeholders fill in the order diameter, quantity, spacing. For example 12, 5 and
        /// 200 give "\nDiameter=12, Quantity=5, Spacing:200".
        /// </summary>
        internal const string BarSummaryFormat = "\nDiameter={0}, Quantity={1}, Spacing:{2}";
        /// <summary>
        /// The codes 0, 1 and 2 are only listed in the text; the string itself does not limit the
        /// range.
        /// </summary>
        internal const string SelectArrowheadTypePrompt = "\nSelect arrowhead type (0=Closed filled, 1=Pin-head, 2=Open 30):";
        internal const string EnterAxisNamePrompt = "\nEnter axis name:";
        internal const string EnterAxisSpanPrompt = "\nEnter axis span:";
        internal const string EnterSegmentLengthPrompt = "\nEnter segment length:";
        /// <summary>
        /// The text tells the user that 0 means no surrounding bar.
        /// </summary>
        internal const string EnterSurroundingBarDiameterPrompt = "\nEnter surrounding bar diameter (mm) (enter 0 for none)";
        internal const string CheckTypeWarning = "** Please check the brave type!";
        internal const string ClearanceDistancePrompt = "\nClearance distance:";
        /// <summary>
        /// The public constants from here to RSTCOLBARQTY are status and confirmation texts and can
        /// be reached from other assemblies.
        /// </summary>
        public const string PRJDEFSTL = "\nFineRebar settings has been read from the template drawing.";
        public const string PRJDEFDEF = "\nFineRebar settings has been set to default values.";
        public const string KOLYUKDEG = "You have changed column height!\nThis will also change the connecting beam elevations!\nContinue anyway?";
        public const string OWRITEPRJ = "Current project settings will be overwritten \nwith the values from template drawing.\nContinue anyway?";
        public const string RSTCOLBARQTY = "Reset vertical bar layout to default values!\nContinue anyway?";
        internal const string SelectCommonPointPrompt = "\nSelect common point to indicator lines:";
        /// <summary>
        /// Answer texts for yes/no choices.
        /// </summary>
        internal const string YesAnswer = "Yes";
        internal const string NoAnswer = "No";

        /// <summary>
        /// A mutable static field, not readonly and not set here, so it stays null until something
        /// assigns it. Every caller in the process shares the one reference.
        /// </summary>
        internal static char[] CharBuffer;
    }
}
