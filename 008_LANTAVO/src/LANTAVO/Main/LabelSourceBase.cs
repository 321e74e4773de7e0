/*
 * Gathers small static wrappers that pass calls through to AutoCAD events and editors, WinForms
 * dialogs and buttons, and setters on Donati, Balon and CProject objects. It also declares a set
 * of abstract text properties that every derived label source must supply. Several setters take
 * two extra char or short arguments. The XOR of those two arguments, minus a fixed offset, picks
 * which property gets the value, and a selector outside the listed cases changes nothing. The
 * static wrappers share no state; Name reads from a holder created with each instance.
 */
#pragma warning disable
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Braviro.Rebar;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;


namespace LANTAVO.Main
{
    public abstract class LabelSourceBase
    {
        /// <summary>
        /// Name reads the Ⴍ member of this instance's own holder, so it shows whatever that holder
        /// carries at the time.
        /// </summary>
        public string Name
        {
            get
            {
                return propertyHolder.Ⴍ;
            }
        }
        /// <summary>
        /// Each instance creates one holder when it is constructed, and Name has nothing else to
        /// read from.
        /// </summary>
        fChangeProp.ChangePropertyHolder propertyHolder = new fChangeProp.ChangePropertyHolder();
        /// <summary>
        /// The constructor is protected, so only derived classes can create an instance.
        /// </summary>
        protected LabelSourceBase() { }

        /// <summary>
        /// Returns the document carried by a document collection event; the char and short
        /// arguments play no part in the result.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Document GetEventDocument<T0>(T0 eventArgs, char first, short second)
            where T0 : DocumentCollectionEventArgs
        {
            return eventArgs.Document;
        }


        [System.Security.SecuritySafeCritical]
        internal static void WriteEditorMessage<T0, T1>(T1 editor, T0 message, int first, char second)
            where T0 : class
            where T1 : Editor
        {
            // A message that is not a string becomes null through the as cast before it reaches
            // WriteMessage.
            editor.WriteMessage(message as string);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBarDimensions<T0>(T0 donati, double value, char first, char second)
            where T0 : Donati
        {
            // Selectors 0 to 6 map to the cases below. For example, 'A' (65) XOR '\f' (12) is 77,
            // which gives 0 and sets DbTextHt. 'A' XOR '\r' (13) is 76, which gives -1, matches no
            // case and changes nothing.
            switch ((first ^ second) - 77)
            {
                case 0: donati.DbTextHt = value; break;
                case 1: donati.B1min = value; break;
                case 2: donati.B2min = value; break;
                case 3: donati.B3max = value; break;
                case 4: donati.B3min = value; break;
                case 5: donati.B4max = value; break;
                case 6: donati.B5max = value; break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static string FormatMessage<T0, T1, T2, T3>(T1 format, T2 arg0, T3 arg1, T0 arg2, char first, char second)
            where T1 : class
        {
            // Always passes exactly three arguments, so a format string must only use placeholders
            // {0} to {2}.
            return string.Format(format as string, arg0, arg1, arg2);
        }

        [System.Security.SecuritySafeCritical]
        internal static TypedValue ReadNextTypedValue<T0>(T0 enumerator, char first, int second)
            where T0 : ResultBufferEnumerator
        {
            // Returns Current without moving the enumerator, so the caller must call MoveNext
            // before each read.
            return enumerator.Current;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ArePointsEqual(Point3d firstPoint, Point3d secondPoint, short first, int second)
        {
            return firstPoint == secondPoint;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetProjectApprovals<T0, T1>(T1 project, T0 value, int first, char second)
            where T0 : class
            where T1 : CProject
        {
            // A first of 70 with second '\0' gives 0 and sets Onay. A non-string value is stored
            // as null.
            switch ((first ^ second) - 70)
            {
                case 0: project.Onay = value as string; break;
                case 1: project.Kontrol = value as string; break;
                case 2: project.RevBy = value as string; break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static DialogResult ShowMessageDialog<T0, T1>(T0 text, T1 caption, int first, char second)
            where T0 : class
            where T1 : class
        {
            // Uses the overload that shows only an OK button and returns the button that closed
            // the dialog.
            return MessageBox.Show(text as string, caption as string);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetButtonVisualStyle<T0>(T0 button, bool value, short first, short second)
            where T0 : ButtonBase
        {
            button.UseVisualStyleBackColor = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDonatiFlags<T0>(T0 donati, bool value, short first, char second)
            where T0 : Donati
        {
            switch ((first ^ second) - 23)
            {
                case 0: donati.ShowTotal = value; break;
                case 1: donati.InUpdate = value; break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static PromptPointResult PromptForPoint<T0, T1>(T1 editor, T0 options, int first, int second)
            where T0 : PromptPointOptions
            where T1 : Editor
        {
            // The result is handed back unchecked, so the caller must test its Status before using
            // the point.
            return editor.GetPoint(options);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetChildSpacing<T0>(T0 donati, long value, char first, char second)
            where T0 : Donati
        {
            // 'b' is 98, so 'b' with '\0' sets ChildGap and 'c' with '\0' sets Child4.
            switch ((first ^ second) - 98)
            {
                case 0: donati.ChildGap = value; break;
                case 1: donati.Child4 = value; break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPositionTextHeight<T0>(T0 balloon, double value, char first, short second)
            where T0 : Balon
        {
            balloon.PozTxtHt = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetGonValue<T0>(T0 balloon, int index, short first, short second)
                    where T0 : Balon
        {
            // XOR does not depend on operand order. For example, 40 XOR 4 is 44, which reads
            // GonMax at index, and 45 reads GonMin. Any other selector returns 0.0, which the
            // caller cannot tell apart from a stored 0.0.
            switch ((second ^ first) - 44)
            {
                case 0: return balloon.get_GonMax(index);
                case 1: return balloon.get_GonMin(index);
                default: return 0.0;
            }
        }

        /// <summary>
        /// Every concrete label source must give a getter for each of these strings; none of them
        /// can be set through this base.
        /// </summary>
        internal abstract string TitleText { get; }
        internal abstract string LabelText { get; }
        internal abstract string ValueText { get; }
        internal abstract string NoteText { get; }
        internal abstract string CaptionText { get; }
        internal abstract string DescriptionText { get; }
        internal abstract string FooterText { get; }
        internal abstract string SubtitleText { get; }
        internal abstract string PrefixText { get; }
        internal abstract string SuffixText { get; }
        internal abstract string HeaderText { get; }
        internal abstract string TooltipText { get; }
        internal abstract string ErrorText { get; }
        internal abstract string WarningText { get; }
        internal abstract string InfoText { get; }
        internal abstract string HintText { get; }
        internal abstract string ExampleText { get; }
        internal abstract string PlaceholderText { get; }
        internal abstract string ButtonText { get; }
        internal abstract string LinkText { get; }
        internal abstract string StatusText { get; }
        internal abstract string ReasonText { get; }
        internal abstract string ResultText { get; }
        internal abstract string OutcomeText { get; }
        internal abstract string ModeText { get; }
        internal abstract string TypeText { get; }
        internal abstract string KindText { get; }
        internal abstract string GroupText { get; }
        internal abstract string ItemText { get; }
        internal abstract string EntryText { get; }
        internal abstract string RowText { get; }
        internal abstract string ColumnText { get; }
        internal abstract string SectionText { get; }
        internal abstract string ColorText { get;}
    }
}
