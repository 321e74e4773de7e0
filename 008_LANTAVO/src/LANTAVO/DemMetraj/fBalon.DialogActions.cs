/*
 * Event handlers for a Windows Forms dialog that edits the balloon settings held in Source, plus
 * static accessors that return a real value only for matching key pairs. Most handlers call
 * ReadInputs first and stop if it returns false, then change Source and redraw through
 * ShowDisplayValues or ShowPreview. The IsReady, Accepted and GapEnabled flags are shared between
 * the save, OK and refresh paths. The static constructor calls fProject.RegisterResolvers once,
 * before any instance or static member of the class is used.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using LANTAVO.Main;
using App.Icons;
using Braviro.Rebar;

namespace LANTAVO.DemMetraj
{
    public partial class fBalon : Form
    {
        static fBalon()
        {
            fProject.RegisterResolvers();
        }

        /// <summary>
        /// Reads a first length, then a second one with the first passed as its second argument,
        /// and stops if either is not positive. The message starts from Len00 and gets the second
        /// length appended only when the two differ. For example, lengths 5 and 5 give just the
        /// first part, while 5 and 7 add a suffix built from the 7.
        /// </summary>
        void UpdateGapText(object sender, EventArgs e)
        {
            IconResources.SetControlVisible<Control>(this, 'Â', 171);
            double Len00 = Utils.dwgGetLength(RebarNative.DecodeString(15, 7, 312220122, 12), 0d);
            if (Len00 <= 0)
            {
                IconResources.SetControlVisible<Control>(this, '\u0080', 234);
                return;
            }
            double Len11 = Utils.dwgGetLength(EtikTip.DecodeString(13L, 2, 1548111132, typeof(BalloonPlacementJig)), Len00);
            if (Len11 <= 0)
            {
                IconResources.SetControlVisible<Control>(this, '¿', 213);
                return;
            }

            IconResources.SetControlVisible<Control>(this, 'ʈ', 738);
            object msg = fLisans.FormatValue<string>(ref Len00, StringTables.DecodeString(1776711302, 'ù', 6, null), 298, 259);
            if (Len00 != Len11)
            {
                msg = EtikTip.ConcatStrings<string, string>(msg as string, RebarNative.DecodeString(5, 2, 312221286, 22), '¶', 239);
                msg = (msg as string) + Len11.ToString(StringTables.DecodeString(1776711298, '+', 2, sender));
            }

            textBoxY2.Text = msg as string;
            // Display values are refreshed only after textBoxY2 is set and the inputs parse.
            if (!ReadInputs())
                return;
            ShowDisplayValues();
        }

        /// <summary>
        /// If ReadInputs fails, the method returns early and the form stays open.
        /// </summary>
        void OnCancelClicked(object sender, EventArgs e)
        {
            if (!ReadInputs())
                return;
            if (ValidateInput())
                IconResources.SetControlVisible<Control>(this, 'Ȫ', 579);

            Close();
        }

        void OnDiaSelected(object sender, EventArgs e)
        {
            int i;

            // A negative index means nothing is selected, so Source.Dia is left unchanged.
            i = CStyle.GetSelectedIndex<ListControl>(placement.StyleCombo, 490, 403);
            if (i < 0)
            {
                return;
            }
            // Takes the key of the i-th entry of DDIAS in its enumeration order, so the combo
            // items must be listed in that same order.
            Source.Dia = ProjectGlobals.DDIAS.ElementAt(i).Key;
            ShowDisplayValues();
            pictureBoxShape.Visible = false;
        }

        void OnCalcClicked(object sender, EventArgs e)
        {
            IconResources.SetControlVisible<Control>(this, 'Ή', 992);
            // The pick result is stored first, so the following call runs whether or not picking
            // succeeded. Recalculation happens only on success.
            bool v = PickEntity();
            IconResources.SetControlVisible<Control>(this, 'ź', 272);
            if (v)
            {
                if (!ReadInputs())
                    return;
                // Source is passed by ref, so calcLen can replace it before it is redisplayed.
                Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
        }

        void OnOkClicked(object sender, EventArgs e)
        {
            if (!ReadInputs())
                return;
            if (!ValidateInput())
                return;

            IconResources.SetControlVisible<Control>(this, 'y', 16);
            // A balloon is created only when GapEnabled is set, but the dimension style is saved
            // and the form closed either way.
            if (GapEnabled)
                CreateBalloon();
            SaveDimStyle();
            Close();
        }

        void OnShowTotalChanged(object sender, EventArgs e)
        {
            Source.ShowTotal = DatabaseHelper.IsChecked<CheckBox>(checkBoxShowTotal, 723, 'ʉ');
            ShowPreview();
        }

        void OnSaveClicked(object sender, EventArgs e)
        {
            IsReady = false;
            Accepted = false;
            if (!ParseSlashText())
            {
                RefreshState();
                return;
            }

            RefreshState();
            // If Accepted was set during parsing or refresh, the method stops without evaluating
            // the gap text.
            if (Accepted)
            {
                RefreshState();
                return;
            }

            SBoyut v = new SBoyut();
            // Multiplier starts at 1 before evalGapText fills in the rest of v.
            v.Multiplier = 1;
            BalloonPlacementJig.SetControlVisible<Control>(pictureBoxShape, false, 732, 681);
            if (!Utils.evalGapText(textBoxGap, ref v))
            {
                StringTables.ShowMessage<string>(EtikTip.DecodeString(8L, 2, 1548111527, typeof(Utils.KirGroupFilter)), '͒', 790);
                PlaceBesideControl(textBoxGap);
                RefreshState();
                return;
            }

            // A non-positive unit length resets the text box and stores its text in Source.GapTeX.
            // Source.GapEx keeps its old value, and RefreshState is not called on this path.
            if (v.UnitLen <= 0)
            {
                IsReady = false;
                CStyle.SetControlText<string, Control>(textBoxGap, RebarNative.DecodeString(16, 4, 312221389, 1), 797, 874);
                Source.GapTeX = StringTables.GetControlText<Control>(textBoxGap, 386, 462);
                return;
            }

            Source.GapEx = v;
            IsReady = true;
            RefreshState();
            ShowDisplayValues();
        }

        void OnUnitChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }

        void OnValueChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }

        void OnReopenClicked(object sender, EventArgs e)
        {
            IconResources.SetControlVisible<Control>(this, 'æ', 143);
            ParseInput();
            Show();
        }

        void OnRefreshClicked(object sender, EventArgs e)
        {
            ReadTextBoxes();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns id.IsErased only when key1 XOR key2 is 12, and true otherwise. For example, keys
        /// 4 and 8 give 12, so the real check runs.
        /// </summary>
        internal static bool IsEntityErased(ref ObjectId id, int key1, int key2)
        {
            if ((key1 ^ key2) - 12 != 0)
                return true;
            return id.IsErased;
        }

        /// <summary>
        /// Converts only when the keys XOR to 54, such as 50 and 4. Any other pair returns the
        /// fixed constant instead.
        /// </summary>
        internal static double ConvertToDouble<T0>(T0 value, short key1, int key2)
        {
            if ((key2 ^ key1) - 54 != 0)
                return 0.8628309222574401;
            return Convert.ToDouble(value);
        }

        /// <summary>
        /// Returns the grid's rows only when the keys XOR to 122, and null otherwise.
        /// </summary>
        internal static DataGridViewRowCollection GetRows<T0>(T0 grid, char key1, char key2) where T0 : DataGridView
        {
            if ((key1 ^ key2) - 122 != 0)
                return null;
            return grid.Rows;
        }

        /// <summary>
        /// Returns the cell style only when the keys XOR to 64, and null otherwise.
        /// </summary>
        internal static DataGridViewCellStyle GetCellStyle<T0>(T0 cell, char key1, char key2) where T0 : DataGridViewCell
        {
            if ((key2 ^ key1) - 64 != 0)
                return null;
            return cell.Style;
        }

        /// <summary>
        /// The XOR of the keys selects the colour: 12 gives Gainsboro, 13 LightGreen and 14
        /// SystemColors.Control. For example, keys 1 and 15 XOR to 14. Any other value returns an
        /// empty Color.
        /// </summary>
        internal static Color GetDefaultColor(int key1, short key2)
        {
            switch ((key1 ^ key2) - 12)
            {
                case 0:
                    return Color.Gainsboro;
                case 1:
                    return Color.LightGreen;
                case 2:
                    return SystemColors.Control;
                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// The XOR of the keys selects the member: 17 gives B5F, 18 B6F and 19 PozLblLev. Any other
        /// value returns 0.
        /// </summary>
        internal static uint GetRebarValue<T0>(T0 bar, short key1, char key2) where T0 : Donati
        {
            switch ((key2 ^ key1) - 17)
            {
                case 0:
                    return bar.B5F;
                case 1:
                    return bar.B6F;
                case 2:
                    return bar.PozLblLev;
                default:
                    return default(uint);
            }
        }

        /// <summary>
        /// Returns the width only when the keys XOR to 38, and 0 otherwise.
        /// </summary>
        internal static int GetControlWidth<T0>(T0 control, char key1, short key2) where T0 : Control
        {
            if ((key1 ^ key2) - 38 != 0)
                return 0;
            return control.Width;
        }

        /// <summary>
        /// Returns the balloon's Dia only when the keys XOR to 40, and 0 otherwise.
        /// </summary>
        internal static uint GetBalloonValue<T0>(T0 balloon, char key1, int key2) where T0 : Balon
        {
            if ((key1 ^ key2) - 40 != 0)
                return default(uint);
            return balloon.Dia;
        }
    }
}
