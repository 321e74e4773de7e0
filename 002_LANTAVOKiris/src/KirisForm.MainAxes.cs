/*
 * Edits main axes and their aks entries on the form, working on shared state in aksList,
 * axisSettings (MainAxis, MainAxes, CurrentAks), KIRS and axisComboBox2. Most edit methods find an
 * entry with Utils.getAksIndex from the current main axis and the key b. They store it in
 * CurrentAks, change it, and then call UpdateKirisFromAks so the kirises follow the change. File
 * loading, copying and deleting keep aksList, MainAxes, the path list and the combo box in step.
 * The small CKiris predicates at the end test name, group and main-axis fields against the form's
 * filter fields through KirisMessages.ContainsText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using LANTAVO;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// Finds the aks entry for key b on the current main axis and returns silently when none
        /// matches. It stores the number parsed from h in S2A, and copies it to S2U only while S2U
        /// is zero. Example: if S2U is 0 and h parses to 3.5, both become 3.5; if S2U is 2, only
        /// S2A changes.
        /// </summary>
        private void ApplyAksLevelTwo(string b, string h)
        {
            int index = Utils.getAksIndex(this.aksList, this.axisSettings.MainAxis, b);
            if (index < 0)
            {
                return;
            }
            this.axisSettings.CurrentAks = this.aksList[index];
            this.axisSettings.CurrentAks.S2A = KirisMessages.ParseNumber(h, 'R', 102);
            if (this.axisSettings.CurrentAks.S2U == 0.0)
            {
                this.axisSettings.CurrentAks.S2U = this.axisSettings.CurrentAks.S2A;
            }
            this.UpdateKirisFromAks(b, this.axisSettings.CurrentAks);
        }

        /// <summary>
        /// Works like ApplyAksLevelTwo but sets the S1A and S1U pair; an S1U that is already
        /// nonzero is kept.
        /// </summary>
        private void ApplyAksLevelOne(string b, string h)
        {
            int index = Utils.getAksIndex(this.aksList, this.axisSettings.MainAxis, b);
            if (index < 0)
            {
                return;
            }
            this.axisSettings.CurrentAks = this.aksList[index];
            this.axisSettings.CurrentAks.S1A = KirisMessages.ParseNumber(h, 'ß', 235);
            if (this.axisSettings.CurrentAks.S1U == 0.0)
            {
                this.axisSettings.CurrentAks.S1U = this.axisSettings.CurrentAks.S1A;
            }
            this.UpdateKirisFromAks(b, this.axisSettings.CurrentAks);
        }

        /// <summary>
        /// Renames the aks entry keyed by b to h. It returns true with no change when ContainsText
        /// matches b against h. It returns false after a warning when any existing aks matches the
        /// matcher, or returns false silently when b has no entry on the current main axis.
        /// </summary>
        private bool TryAddAks(string b, string h)
        {
            FallbackAxisMatcher matcher = new FallbackAxisMatcher();
            matcher.Owner = this;
            matcher.ExpectedName = h;
            if (KirisMessages.ContainsText(b, matcher.ExpectedName, 968, 1006))
            {
                return true;
            }
            // Counting walks the whole list, and a single match is enough to block the rename.
            if (this.aksList.Count(matcher.MatchesAxisOrExpectedName) > 0)
            {
                KirisHelper.ShowMessageBox(cmdKiris.DecodeString(null, '\u0005', 660537560, 4), cmdKiris.DecodeString(null, '\u00AD', 660540264, 3), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 580, 541);
                return false;
            }
            int index = Utils.getAksIndex(this.aksList, this.axisSettings.MainAxis, b);
            if (index < 0)
            {
                return false;
            }
            this.axisSettings.CurrentAks = this.aksList[index];
            this.axisSettings.CurrentAks.Name = matcher.ExpectedName;
            this.UpdateKirisFromAks(b, this.axisSettings.CurrentAks);
            return true;
        }

        /// <summary>
        /// Replaces the aks data from a file picked by the user. Confirmation is asked only when
        /// the list already holds more than one entry. Returns true only when a main axis could be
        /// selected in the combo box.
        /// </summary>
        private bool LoadAksFromFile()
        {
            if (aksList.Count > 1)
            {
                DialogResult dialogResult = KirisHelper.ShowMessageBox(cmdKiris.DecodeString(null, 'ø', 660539318, 0), cmdKiris.DecodeString(null, '=', 660540265, 2), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 781, 852);
                if (dialogResult != DialogResult.OK)
                {
                    return false;
                }
            }
            OpenFileDialog openFileDialog = new OpenFileDialog();
            fEtriye.SetFileFilter(openFileDialog, cmdKiris.DecodeString(null, 'Û', 660539283, 0), 462, 484);
            fCopyMainAxis.SetMultiselect(openFileDialog, false, 'Ό', 991);
            BeamPrompts.SetFilterIndex(openFileDialog, 1, 458, 'ƴ');
            fEtriye.SetRestoreDirectory(openFileDialog, true, 813, 809);
            // Starts as Cancel, so an exception from the dialog is reported and then treated like
            // a cancelled dialog.
            DialogResult result = DialogResult.Cancel;
            try
            {
                result = fCopyMainAxis.ShowCommonDialog(openFileDialog, this, 188, 'Ô');
            }
            catch (System.Exception ccc)
            {
                StringTables.ShowMessage(ControlHelpers.GetExceptionMessage(ccc, 276, 'Ġ'), 296, 325);
            }
            if (result != DialogResult.OK)
            {
                return false;
            }
            string fileName = fCopyMainAxis.GetFileName(openFileDialog, 329, 375);
            // xlGetAkses fills aksList from the chosen file; an empty result shows a message and
            // stops before the main axes or kirises are touched.
            Utils.xlGetAkses(fileName, this.aksList);
            if (this.aksList.Count <= 0)
            {
                StringTables.ShowMessage(LookupCachedString(26554185, typeof(Section.DemirPredicates), 7), 238, 131);
                return false;
            }
            Utils.getMainAxisList(this.aksList, this.axisSettings.MainAxes);
            // Index 1, the second entry, becomes the main axis only when at least two main axes
            // exist; otherwise MainAxis keeps its earlier value.
            if (this.axisSettings.MainAxes.Count > 1)
            {
                this.axisSettings.MainAxis = this.axisSettings.MainAxes[1];
            }
            this.RefreshPathList();
            // Kirises are read from the same file after the path list is refreshed, so they are
            // loaded even when the checks below return false.
            Utils.xlGetKirises(fileName, this.KIRS);
            // The method returns false when the main axis equals either of two fixed strings, and
            // then skips the combo selection.
            if (this.axisSettings.MainAxis == LookupCachedString(26551009, typeof(Selectors), 8))
            {
                return false;
            }
            if (this.axisSettings.MainAxis == cmdKiris.DecodeString(null, 'w', 660539984, 7))
            {
                return false;
            }
            // FindStringExact gives -1 when the name is absent, and that index leaves the combo
            // box with no selection.
            axisComboBox2.SelectedIndex = axisComboBox2.FindStringExact(axisSettings.MainAxis);
            return true;
        }

        /// <summary>
        /// Copies the current main axis, and warns and stops when MainAxis is empty.
        /// </summary>
        private void CopyToMainAxes()
        {
            if (BeamPrompts.GetStringLength(this.axisSettings.MainAxis, 831, 799) < 1)
            {
                KirisHelper.ShowMessageBox(cmdKiris.DecodeString(null, 'n', 660539730, 3), cmdKiris.DecodeString(null, '£', 660540259, 8), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 142, 215);
                return;
            }
            // When MainAxis contains a particular text, the user confirms and the form is hidden
            // while a name is taken and checked by IsDummyAxisName, which may rewrite it. A block
            // is then inserted and the current axis is added under that name.
            if (KirisMessages.ContainsText(this.axisSettings.MainAxis, cmdKiris.DecodeString(null, 'c', 660537363, 4), 463, 488))
            {
                DialogResult dialogResult = KirisHelper.ShowMessageBox(cmdKiris.DecodeString(null, '\u0001', 660539222, 8), cmdKiris.DecodeString(null, '¢', 660540268, 7), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, 25, 64);
                if (dialogResult != DialogResult.OK)
                {
                    return;
                }
                BeamPrompts.HideControl(this, 518, 535);
                string name = LookupCachedString(26551017, typeof(fCopyMainAxis), 0);
                // A rejected name calls PrepareControl and returns before any axis or path is
                // added.
                if (!this.IsDummyAxisName(ref name, 39, 99))
                {
                    fEtriye.PrepareControl(this, 'Λ', 'Σ');
                    return;
                }
                this.PromptAndInsertBlock(name);
                fEtriye.PrepareControl(this, 'ǩ', 'Ǒ');
                this.TryAddAxis(this.axisSettings.MainAxis, name);
                this.AddPath(name);
                BeamPrompts.SetControlText(this.axisComboBox2, name, 719, 'ʇ');
                this.axisSettings.MainAxis = name;
                return;
            }
            // Otherwise the copy dialog gets the source axis, the main axes, the aks list and an
            // empty destination list to fill. Only a Yes result goes on.
            List<string> destinations = new List<string>();
            fCopyMainAxis copyForm = new fCopyMainAxis();
            copyForm.SOURCE = this.axisSettings.MainAxis;
            copyForm.MAINS = this.axisSettings.MainAxes;
            copyForm.AKSS = this.aksList;
            copyForm.DESTS = destinations;
            DialogResult result = fBar.ShowDialogResult(copyForm, 754, 710);
            if (result != DialogResult.Yes)
            {
                return;
            }
            // Each chosen destination gets its own TryAddAxis call from the same source.
            foreach (string destination in copyForm.DESTS)
            {
                this.TryAddAxis(copyForm.SOURCE, destination);
            }
            // Last needs DESTS to hold at least one name after a Yes result. That last destination
            // becomes the path, combo text and main axis.
            this.AddPath(copyForm.DESTS.Last());
            string last = copyForm.DESTS.Last();
            this.axisComboBox2.Text = last;
            this.axisSettings.MainAxis = last;
        }

        /// <summary>
        /// Deletes the current main axis after confirmation. Nothing happens when MainAxis is empty
        /// or is not in MainAxes.
        /// </summary>
        private void DeleteSelectedAks()
        {
            if (BeamPrompts.GetStringLength(this.axisSettings.MainAxis, 427, 395) < 1)
            {
                KirisHelper.ShowMessageBox(cmdKiris.DecodeString(null, 'ú', 660539731, 2), cmdKiris.DecodeString(null, '!', 660540270, 5), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 923, 962);
                return;
            }
            if (!this.axisSettings.MainAxes.Contains(this.axisSettings.MainAxis))
            {
                return;
            }
            string message = fCopyMainAxis.FormatText(cmdKiris.DecodeString(null, 'h', 660539129, 6), this.axisSettings.MainAxis, 844, '͎');
            DialogResult dialogResult = KirisHelper.ShowMessageBox(message, cmdKiris.DecodeString(null, '`', 660540264, 3), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, 697, 736);
            if (dialogResult != DialogResult.OK)
            {
                return;
            }
            // The combo index is read before any removal so that a neighbouring item can be
            // selected afterwards.
            int index = Section.FindComboBoxItemIndex(this.axisComboBox2, this.axisSettings.MainAxis, 857, '̚');
            // Aks entries, kirises, the MainAxes entry and the combo item are all removed for the
            // same axis name before the selection is rebuilt.
            this.RemoveAksByAxis(this.axisSettings.MainAxis);
            this.RemoveKirisByAxis(this.axisSettings.MainAxis);
            this.axisSettings.MainAxes.Remove(this.axisSettings.MainAxis);
            GetComboItems(this.axisComboBox2, 80, '9').Remove(this.axisSettings.MainAxis);
            // When no combo items are left, the grid rows are cleared and MainAxis is reset to a
            // cached string instead of an item.
            if (GetComboItems(this.axisComboBox2, 536, 'ɱ').Count == 0)
            {
                Section.ClearRows(fEtriye.GetRows(this.axisSettings.Grid, 'Ξ', 985), 31, 99);
                this.axisSettings.MainAxis = LookupCachedString(26551016, typeof(Resources2.ResourceKey), 1);
                return;
            }
            // After the removal the old index may point one past the end; stepping back one
            // selects the new last item. Example: with three items and the third deleted, index 2
            // becomes 1.
            if (GetComboItems(this.axisComboBox2, 596, 'Ƚ').Count <= index)
            {
                index--;
            }
            // The item now at the adjusted index becomes the main axis, its path is added and the
            // combo text is set.
            this.axisSettings.MainAxis = this.axisComboBox2.Items[index].ToString();
            this.AddPath(this.axisSettings.MainAxis);
            this.axisComboBox2.Text = this.axisSettings.MainAxis;
        }

        /// <summary>
        /// Asks the user to pick text in the drawing and returns false if picking fails. Text that
        /// lacks a certain marker goes straight to b with true. Marked text must pass
        /// IsDummyAxisName, which may rewrite it, and the result of PromptAndInsertBlock is
        /// returned.
        /// </summary>
        private bool SelectEntityOnDrawing(ref string b)
        {
            Editor editor = GetActiveEditor('ŷ', 381);
            string pickedText = LookupCachedString(26551021, typeof(FileKey), 4);
            Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = default(Autodesk.AutoCAD.DatabaseServices.ObjectId);
            if (!KirisMessages.PickText(editor, LookupCachedString(26552351, typeof(AksRightLeftFilter), 7), ref pickedText, ref objectId, 134, 207))
            {
                return false;
            }
            b = pickedText;
            if (!KirisMessages.ContainsText(pickedText, LookupCachedString(26551016, typeof(LabelFormat), 1), 887, 849))
            {
                return true;
            }
            if (!this.IsDummyAxisName(ref pickedText, 392, 460))
            {
                return false;
            }
            b = pickedText;
            return this.PromptAndInsertBlock(pickedText);
        }

        /// <summary>
        /// True when ContainsText matches b.Grup against GroupFilter.
        /// </summary>
        private bool MatchesStoredGroup(CKiris b)
        {
            return KirisMessages.ContainsText(b.Grup, this.GroupFilter, 753, 727);
        }

        /// <summary>
        /// Same Grup and GroupFilter test as MatchesStoredGroup, differing only in the trailing
        /// arguments.
        /// </summary>
        private bool MatchesStoredGroupAlt(CKiris b)
        {
            return KirisMessages.ContainsText(b.Grup, this.GroupFilter, 77, 107);
        }

        /// <summary>
        /// Same Grup and GroupFilter test, with its own trailing arguments.
        /// </summary>
        private bool MatchesGroupPattern(CKiris b)
        {
            return KirisMessages.ContainsText(b.Grup, this.GroupFilter, 787, 821);
        }

        /// <summary>
        /// True when ContainsText matches b.Name against NameFilter.
        /// </summary>
        private bool MatchesNameFilter(CKiris b)
        {
            return KirisMessages.ContainsText(b.Name, this.NameFilter, 990, 1016);
        }

        /// <summary>
        /// The main axis must match first; only then is the group tested against GroupFilter.
        /// </summary>
        private bool MatchesMainAxisAndGroup(CKiris b)
        {
            if (!KirisMessages.ContainsText(b.MainAxis, this.axisSettings.MainAxis, 284, 314))
            {
                return false;
            }
            return KirisMessages.ContainsText(b.Grup, this.GroupFilter, 417, 391);
        }

        /// <summary>
        /// Subtracts h scaled by ElevationFactor from Elev. Example: Elev 10, h 2 and factor 0.5
        /// give 9.
        /// </summary>
        private double ComputeElevationOffset(CKiris b)
        {
            return b.Elev - b.h * this.ElevationFactor;
        }

        /// <summary>
        /// Compares b.Name with the name of SelectedKiris, which must be set before this is called.
        /// </summary>
        private bool MatchesSelectedName(CKiris b)
        {
            return KirisMessages.ContainsText(b.Name, this.SelectedKiris.Name, 264, 302);
        }

        /// <summary>
        /// Both the main-axis test and the group test must pass, exactly as in
        /// MatchesMainAxisAndGroup.
        /// </summary>
        private bool MatchesMainAxisOrGroup(CKiris b)
        {
            if (!KirisMessages.ContainsText(b.MainAxis, this.axisSettings.MainAxis, 766, 728))
            {
                return false;
            }
            return KirisMessages.ContainsText(b.Grup, this.GroupFilter, 638, 600);
        }

        /// <summary>
        /// Another Grup and GroupFilter test through ContainsText.
        /// </summary>
        private bool MatchesAltGroup(CKiris b)
        {
            return KirisMessages.ContainsText(b.Grup, this.GroupFilter, 290, 260);
        }

        /// <summary>
        /// Same Name and NameFilter test as MatchesNameFilter, with different trailing arguments.
        /// </summary>
        private bool MatchesNameAlternative(CKiris b)
        {
            return KirisMessages.ContainsText(b.Name, this.NameFilter, 161, 135);
        }
    }
}
