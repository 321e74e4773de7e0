/*
 * Collects a beam's axis, elevation and size from the AutoCAD command line and keeps the form's
 * fields in step with them. RunPromptSequence runs the axis, elevation and size prompts in that
 * order and stops at the first one that is cancelled or rejected. Each step writes its result both
 * into EditedItem and into the matching text box. Both size pickers rely on TryParseDimensions to
 * turn a size string into width and height. The remaining methods refill the form from the current
 * group or list entry, choose a seating combo value, and delete or rename entries in KIRS.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Braviro.Acad;
using LANTAVO.Main;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Picks a match string for the seating type, falling back to a default for types not
        /// listed, then selects the first combo item whose text matches it; if no item matches, the
        /// cell keeps its old value.
        /// </summary>
        void FillSeatingCombo(DataGridViewComboBoxCell cell, OturmaTipi tip)
        {
            string s = LookupCachedString(26551023, typeof(LabelFormat), 6);
            switch (tip)
            {
                case OturmaTipi.Rijit:
                    s = LookupCachedString(26550479, typeof(Selectors), 8);
                    break;
                case OturmaTipi.Yari_Rijit_Dar:
                    s = LookupCachedString(26550488, typeof(BeamPrompts), 1);
                    break;
                case OturmaTipi.Yari_Rijit:
                    s = LookupCachedString(26550484, typeof(AksRightLeftFilter), 7);
                    break;
                case OturmaTipi.Fret:
                    s = LookupCachedString(26551163, typeof(fEtriye), 8);
                    break;
            }
            foreach (object item in cell.Items)
            {
                if (KirisMessages.ContainsText(s, item == null ? null : item.ToString(), 14, 40))
                {
                    cell.Value = item;
                    return;
                }
            }
        }
        bool PickElevation()
        {
            Editor ed = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            PromptDoubleOptions Pr = new PromptDoubleOptions(cmdKiris.DecodeString(null, '¯', 660537528, 3));
            // Negative input is allowed so that elevations below zero can be entered.
            Pr.AllowNegative = true;
            var r = ed.GetDouble(Pr);
            // Any status other than OK, such as a cancel, returns false and leaves EditedItem.Elev
            // unchanged.
            if (r.Status != PromptStatus.OK) return false;

            EditedItem.Elev = r.Value;
            axisSettings.ElevationTextBox.Text = Braviro.Acad.XStr.formatElevation(EditedItem.Elev);

            return true;
        }
        bool RunPromptSequence()
        {
            // The short-circuiting means that once one step fails, the later prompts are never
            // shown.
            if (SelectMainAxis() == false) return false;
            if (PickElevation() == false) return false;
            if (PickEntity() == false) return false;
            return true;
        }
        bool PickText()
        {
            Editor ed = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            PromptStringOptions Pr = new PromptStringOptions(LookupCachedString(26552830, typeof(HeaderFontKey), 8));
            // A space ends the input, so a size such as 30/60 must be typed without spaces.
            Pr.AllowSpaces = false;
            var r = ed.GetString(Pr);
            if (r.Status != PromptStatus.OK)
                return false;
            double x = 0, y = 0;

            // If parsing fails, the method returns false before b or h are touched.
            if (!TryParseDimensions(r.StringResult, ref x, ref y)) return false;

            EditedItem.b = x;
            EditedItem.h = y;
            axisSettings.WidthTextBox.Text = x.ToString(); valueTextBox.Text = y.ToString();
            return true;
        }
        bool PickEntity()
        {
            Editor ed = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            string text = LookupCachedString(26551020, typeof(FallbackAxisMatcher), 5);
            StringCollection SS = new StringCollection();
            double x = 0, y = 0;
            ObjectId ID = new ObjectId();
            // The loop repeats until a picked text yields a valid size; only a failed or cancelled
            // pick leaves it with false.
            while (true)
            {
                if (!KirisMessages.PickText(ed, cmdKiris.DecodeString(null, '\u0091', 660537907, 4), ref text, ref ID, 609, 552))
                    return false;
                App.Icons.FlagState.SplitStringList(text, ' ', ref SS, 226, '\u0084');
                // Text with more than two space-separated tokens is rejected with a message, and
                // the user is asked to pick again.
                if (SS.Count > 2)
                {
                    ed.WriteMessage(cmdKiris.DecodeString(null, '\u0098', 660537878, 6));
                    continue;
                }
                bool bx;
                // With two tokens, the second one is taken as the size, so "K101 25/50" is parsed
                // as "25/50"; a single token is parsed whole.
                if (SS.Count == 2)
                    bx = TryParseDimensions(SS[1], ref x, ref y);
                else
                    bx = TryParseDimensions(SS[0], ref x, ref y);
                if (bx)
                    break;
                ed.WriteMessage(cmdKiris.DecodeString(null, 'ó', 660537880, 8));
            }
            EditedItem.b = x;
            EditedItem.h = y;
            axisSettings.WidthTextBox.Text = x.ToString();
            valueTextBox.Text = y.ToString();

            return true;
        }
        /// <summary>
        /// Separators are tried in the order '/', 'x', 'X', '-', and the first one that gives at
        /// least two parts is used. For "(30x60)", the '/' split gives one part, the 'x' split
        /// gives "(30" and "60)", and trimming the brackets leaves 30 and 60. Only the first two
        /// parts are read.
        /// </summary>
        bool TryParseDimensions(string G1, ref double x, ref double y)
        {
            StringCollection d = new StringCollection();
            App.Icons.FlagState.SplitStringList(G1, '/', ref d, 638, 'Ș');
            if (d.Count < 2)
            {
                App.Icons.FlagState.SplitStringList(G1, 'x', ref d, 65, '\'');
                if (d.Count < 2)
                {
                    App.Icons.FlagState.SplitStringList(G1, 'X', ref d, 231, '\u0081');
                    if (d.Count < 2)
                        App.Icons.FlagState.SplitStringList(G1, '-', ref d, 285, 'Ż');
                }
            }
            // When none of the separators splits the text, it is not a size.
            if (d.Count < 2)
                return false;
            string s = fEtriye.TrimString(d[0], new char[2] { '(', '[' }, 'ά', 990);
            if (s == null)
                return false;
            // x can already be set here even if y fails afterwards; callers copy the values only
            // when the result is true.
            if (!BeamPrompts.TryParseDouble(s, ref x, 421, 455))
                return false;
            s = d[1].TrimEnd(new char[2] { ')', ']' });
            if (!double.TryParse(s, out y))
                return false;
            return true;
        }
        bool SelectMainAxis()
        {
            Editor ed = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            string ab = LookupCachedString(26551009, typeof(KirisHelper), 8);
            ObjectId r = new ObjectId();
            if (!KirisMessages.PickText(ed, LookupCachedString(26552349, typeof(Section.DemirPredicates), 5), ref ab, ref r, 841, 768))
                return false;
            // The picked text must already be one of the axis combo's items; otherwise a warning
            // is shown and the step fails.
            if (!axisComboBox2.Items.Contains(ab))
            {
                MessageBox.Show(cmdKiris.DecodeString(null, '~', 660537410, 3), cmdKiris.DecodeString(null, 'D', 660540269, 6), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            int i = ControlHelpers.FindComboItemIndex(axisComboBox2, ab, 235, 137);
            if (i < 0) return false;
            axisComboBox2.SelectedIndex = i;
            // The axis is stored in both EditedItem and axisSettings so that the two stay in
            // agreement.
            EditedItem.MainAxis = ab;
            axisSettings.MainAxis = ab;
            return true;
        }
        void RefreshDetails()
        {
            // Without a group, the fields keep their current contents.
            if (axisSettings.KirGroup == null) return;
            axisSettings.ElevationTextBox.Text = fCopyMainAxis.FormatElevation(axisSettings.KirGroup.Elev, 757, 'ʋ');
            axisSettings.WidthTextBox.Text = axisSettings.KirGroup.B.ToString();
            valueTextBox.Text = axisSettings.KirGroup.H.ToString();
            valueTextBox2.Text = axisSettings.KirGroup.BenzerAdet.ToString();
        }
        void ShowSelectedItem()
        {
            CKiris cp = KIRS.Find(MatchesNameAlternative);
            // When no entry matches, the form is left unchanged.
            if (cp == null) return;
            int i = ControlHelpers.FindComboItemIndex(axisComboBox2, axisSettings.MainAxis, 356, 262);
            // An index of -1 clears the combo's selection.
            axisComboBox2.SelectedIndex = i;
            AxisComboBox.Text = cp.Grup;
            axisSettings.ElevationTextBox.Text = fCopyMainAxis.FormatElevation(cp.Elev, 450, 'Ƽ');

            axisSettings.WidthTextBox.Text = cp.b.ToString();
            valueTextBox.Text = cp.h.ToString();
            valueTextBox2.Text = cp.BenzerAdet.ToString();
        }
        bool DeleteItem()
        {
            string s = string.Format(cmdKiris.DecodeString(null, 'S', 660537356, 7), LookupCachedString(26552395, typeof(Resources2.CharTable), 7), NameFilter);
            // Every path returns true: answering No, or finding no matching entry, counts as done.
            if (MessageBox.Show(s, cmdKiris.DecodeString(null, '\u001F', 660540266, 1), MessageBoxButtons.YesNo) == DialogResult.No)
                return true;
            int i = KIRS.FindIndex(IsNameMatch);
            if (i < 0)
                return true;
            // Only the first matching entry is removed, after which the grid is redrawn from KIRS.
            KIRS.RemoveAt(i);
            RefreshGrid();
            return true;
        }
        bool AddItem(string current, string name)
        {
            // When the new name matches the current one, there is nothing to rename.
            if (KirisMessages.ContainsText(current, name, 614, 576))
                return true;
            // A name already used by any entry is refused, leaving both the name and NameFilter
            // unchanged.
            if (KIRS.Count(x => x.Name == name) > 0)
            {
                MessageBox.Show(cmdKiris.DecodeString(null, 'Ê', 660537565, 1), cmdKiris.DecodeString(null, '÷', 660540265, 2), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // NameFilter is updated as well, so that later lookups by name find the renamed entry.
            SelectedKiris.Name = name; NameFilter = name;
            return true;
        }
    }
}
