/*
 * Eight handlers on the balloon form each collect a pair of values through Utils.dwgGetLength,
 * write them into one input box and then refresh the form's results. Each handler hides the form,
 * gets a first value with a default of 0.0, then gets a second value with the first passed as its
 * second argument, and shows the form again on every exit path. Both values must be positive, or
 * the handler returns and leaves the box unchanged. Once the box is filled, ReadInputs decides
 * whether Poz.calcLen updates Source in place before ShowDisplayValues runs; the ratio handler
 * calls only ShowDisplayValues.
 */
using System;
using System.Windows.Forms;

namespace LANTAVO.DemMetraj
{
	public partial class fBalon : System.Windows.Forms.Form
	{
        /// <summary>
        /// Fills placement.RotationBox from two picked values. The other handlers follow the same
        /// steps and differ only in their prompt strings and target box.
        /// </summary>
        private void ShowDisplayLength(object sender, System.EventArgs e)
        {
            // The form stays hidden while both values are obtained, so every early return below
            // must call Show() first or the form would stay invisible.
            Hide();
            double first = Utils.dwgGetLength(App.Icons.RebarNative.DecodeString(19, 1, 312220124, 14), 0.0);
            // Zero or a negative value ends the handler before the second request, so no box is
            // changed.
            if (first <= 0)
            {
                Show();
                return;
            }
            // The first value is passed along, so the second request depends on it rather than
            // starting from 0.0.
            double second = Utils.dwgGetLength(LANTAVO.Main.EtikTip.DecodeString(14L, 7, 1548111129, typeof(LANTAVO.Main.TurkishLabels)), first);
            // A non-positive second value also aborts, even though the first was valid. Neither
            // value is kept.
            if (second <= 0)
            {
                Show();
                return;
            }
            Show();

            // The first value is always written, using the format string returned by
            // StringTables.DecodeString.
            string fieldText = first.ToString(LANTAVO.Main.StringTables.DecodeString(1776711296, 'º', 0, sender));
            // A second part is added only when the two values differ. For example, 250 and 300
            // give "250", then the separator, then "300", while 250 and 250 give just "250".
            if (first != second)
            {
                fieldText = fieldText + App.Icons.RebarNative.DecodeString(31, 2, 312221286, 21);
                fieldText = fieldText + second.ToString(LANTAVO.Main.StringTables.DecodeString(1776711299, 'J', 3, sender));
            }

            // Setting the text happens before ReadInputs, which runs right after the box has its
            // new content.
            this.placement.RotationBox.Text = fieldText;
            // When ReadInputs returns false, the box keeps the new text but no recalculation or
            // redisplay happens.
            if (ReadInputs())
            {
                // Source is passed by ref, so calcLen can change or replace it. It must finish
                // before ShowDisplayValues so the display uses the updated Source.
                LANTAVO.Main.Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
        }

        /// <summary>
        /// Same steps as the other handlers, writing the result into placement.ScaleBox.
        /// </summary>
        private void ShowDisplayWidth(object sender, System.EventArgs e)
        {
            Hide();
            double first = Utils.dwgGetLength(App.Icons.RebarNative.DecodeString(12, 5, 312220120, 23), 0.0);
            if (first <= 0)
            {
                Show();
                return;
            }
            // The second request again receives the first value. Any non-positive reply below
            // cancels the whole handler.
            double second = Utils.dwgGetLength(LANTAVO.Main.EtikTip.DecodeString(12L, 0, 1548111134, typeof(LANTAVO.Main.RebarMessages)), first);
            if (second <= 0)
            {
                Show();
                return;
            }
            Show();

            string fieldText = first.ToString(LANTAVO.Main.StringTables.DecodeString(1776711296, '\u0091', 0, null));
            if (first != second)
            {
                fieldText = fieldText + App.Icons.RebarNative.DecodeString(26, 5, 312221281, 24);
                fieldText = fieldText + second.ToString(LANTAVO.Main.StringTables.DecodeString(1776711301, '\u008C', 5, sender));
            }

            // Only ScaleBox changes here. The recalculation that follows is the same as in the
            // other handlers.
            this.placement.ScaleBox.Text = fieldText;
            if (ReadInputs())
            {
                LANTAVO.Main.Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
        }

        /// <summary>
        /// Same steps as the other handlers, writing into textBoxLabelD.
        /// </summary>
        private void ShowDisplayHeight(object sender, System.EventArgs e)
        {
            Hide();
            double first = Utils.dwgGetLength(App.Icons.RebarNative.DecodeString(7, 2, 312220127, 28), 0.0);
            if (first <= 0)
            {
                Show();
                return;
            }
            double second = Utils.dwgGetLength(LANTAVO.Main.EtikTip.DecodeString(1L, 6, 1548111128, typeof(LANTAVO.Main.dpTableStyle)), first);
            if (second <= 0)
            {
                Show();
                return;
            }
            Show();

            // Both ToString calls here use DecodeString results for the numeric format, so the two
            // parts can be formatted differently.
            string fieldText = first.ToString(LANTAVO.Main.StringTables.DecodeString(1776711302, 'n', 6, null));
            if (first != second)
            {
                fieldText = fieldText + App.Icons.RebarNative.DecodeString(16, 4, 312221280, 8);
                fieldText = fieldText + second.ToString(LANTAVO.Main.StringTables.DecodeString(1776711302, '\u009B', 6, null));
            }

            // Filled with one value, or two joined by the separator when they differ.
            this.textBoxLabelD.Text = fieldText;
            if (ReadInputs())
            {
                LANTAVO.Main.Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
        }

        /// <summary>
        /// Same steps as the other handlers, writing into textBoxLabelE.
        /// </summary>
        private void ShowDisplayDepth(object sender, System.EventArgs e)
        {
            Hide();
            double first = Utils.dwgGetLength(App.Icons.RebarNative.DecodeString(20, 1, 312220124, 23), 0.0);
            if (first <= 0)
            {
                Show();
                return;
            }
            double second = Utils.dwgGetLength(LANTAVO.Main.EtikTip.DecodeString(7L, 4, 1548111130, typeof(LANTAVO.Main.BalonJig)), first);
            if (second <= 0)
            {
                Show();
                return;
            }
            Show();

            string fieldText = first.ToString(LANTAVO.Main.StringTables.DecodeString(1776711300, 'I', 4, null));
            if (first != second)
            {
                fieldText = fieldText + App.Icons.RebarNative.DecodeString(3, 4, 312221280, 1);
                fieldText = fieldText + second.ToString(LANTAVO.Main.StringTables.DecodeString(1776711302, '*', 6, sender));
            }

            // The text is set even if ReadInputs then rejects the inputs.
            this.textBoxLabelE.Text = fieldText;
            if (ReadInputs())
            {
                LANTAVO.Main.Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
        }

        /// <summary>
        /// Same steps as the other handlers, writing into placement.LayerBox.
        /// </summary>
        private void ShowDisplayArea(object sender, System.EventArgs e)
        {
            Hide();
            double first = Utils.dwgGetLength(App.Icons.RebarNative.DecodeString(13, 5, 312220120, 5), 0.0);
            if (first <= 0)
            {
                Show();
                return;
            }
            double second = Utils.dwgGetLength(LANTAVO.Main.EtikTip.DecodeString(15L, 1, 1548111135, typeof(LANTAVO.Main.dpDimStyle)), first);
            if (second <= 0)
            {
                Show();
                return;
            }
            Show();

            string fieldText = first.ToString(LANTAVO.Main.StringTables.DecodeString(1776711302, '®', 6, sender));
            if (first != second)
            {
                fieldText = fieldText + App.Icons.RebarNative.DecodeString(27, 5, 312221281, 30);
                fieldText = fieldText + second.ToString(LANTAVO.Main.StringTables.DecodeString(1776711303, '\u007F', 7, sender));
            }

            // Filled from the picked pair. The rest repeats the shared recalculation.
            this.placement.LayerBox.Text = fieldText;
            if (ReadInputs())
            {
                LANTAVO.Main.Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
        }

        /// <summary>
        /// Same steps as the other handlers, writing into textBoxLabelG.
        /// </summary>
        private void ShowDisplayVolume(object sender, System.EventArgs e)
        {
            Hide();
            double first = Utils.dwgGetLength(App.Icons.RebarNative.DecodeString(9, 2, 312220127, 30), 0.0);
            if (first <= 0)
            {
                Show();
                return;
            }
            double second = Utils.dwgGetLength(LANTAVO.Main.EtikTip.DecodeString(7L, 0, 1548111134, typeof(Metraj.ColumnContext)), first);
            if (second <= 0)
            {
                Show();
                return;
            }
            Show();

            // When the values are equal, this single formatted value is the whole box text.
            string fieldText = first.ToString(LANTAVO.Main.StringTables.DecodeString(1776711296, '\u0008', 0, sender));
            if (first != second)
            {
                fieldText = fieldText + App.Icons.RebarNative.DecodeString(25, 3, 312221287, 30);
                fieldText = fieldText + second.ToString(LANTAVO.Main.StringTables.DecodeString(1776711298, 'I', 2, null));
            }

            // Filled before the ReadInputs check, as in every handler.
            this.textBoxLabelG.Text = fieldText;
            if (ReadInputs())
            {
                LANTAVO.Main.Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
        }

        /// <summary>
        /// Same steps as the other handlers, writing into placement.StyleBox.
        /// </summary>
        private void ShowDisplayPerimeter(object sender, System.EventArgs e)
        {
            Hide();
            double first = Utils.dwgGetLength(App.Icons.RebarNative.DecodeString(1, 6, 312220123, 8), 0.0);
            if (first <= 0)
            {
                Show();
                return;
            }
            double second = Utils.dwgGetLength(LANTAVO.Main.EtikTip.DecodeString(14L, 7, 1548111129, typeof(Utils.AxisFilter)), first);
            if (second <= 0)
            {
                Show();
                return;
            }
            Show();

            string fieldText = first.ToString(LANTAVO.Main.StringTables.DecodeString(1776711296, '\u0096', 0, null));
            if (first != second)
            {
                fieldText = fieldText + App.Icons.RebarNative.DecodeString(13, 8, 312221292, 30);
                fieldText = fieldText + second.ToString(LANTAVO.Main.StringTables.DecodeString(1776711300, 'û', 4, null));
            }

            // The shared tail follows: ReadInputs, then calcLen on Source, then ShowDisplayValues.
            this.placement.StyleBox.Text = fieldText;
            if (ReadInputs())
            {
                LANTAVO.Main.Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
        }

        /// <summary>
        /// Same value collection as the other handlers, writing into textBoxY1, but it does not
        /// call Poz.calcLen afterwards.
        /// </summary>
        private void ShowDisplayRatio(object sender, System.EventArgs e)
        {
            Hide();
            double first = Utils.dwgGetLength(App.Icons.RebarNative.DecodeString(23, 7, 312220122, 25), 0.0);
            if (first <= 0)
            {
                Show();
                return;
            }
            double second = Utils.dwgGetLength(LANTAVO.Main.EtikTip.DecodeString(3L, 2, 1548111132, typeof(LANTAVO.Main.BalonJig)), first);
            if (second <= 0)
            {
                Show();
                return;
            }
            Show();

            string fieldText = first.ToString(LANTAVO.Main.StringTables.DecodeString(1776711296, '\u009E', 0, null));
            if (first != second)
            {
                fieldText = fieldText + App.Icons.RebarNative.DecodeString(19, 8, 312221292, 12);
                fieldText = fieldText + second.ToString(LANTAVO.Main.StringTables.DecodeString(1776711296, 'Î', 0, sender));
            }

            // Filled with one value, or two joined by the separator when they differ.
            this.textBoxY1.Text = fieldText;
            if (ReadInputs())
            {
                // Unlike the other handlers, Source is not recalculated here, so the display shows
                // the state ReadInputs leaves behind.
                ShowDisplayValues();
            }
        }
	}
}
