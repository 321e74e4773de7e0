/*
 * Event handlers for the beam form that keep the axis combo boxes, the beam grid, the bar grid and
 * the preview in step. Picking a group sets GroupFilter, filters the sorted beams into
 * selectedKirises and derives the first beam, last beam and total length from them. Clicks on grid
 * rows set NameFilter and SelectedKiris, which the match predicates and later handlers read.
 * Handlers that need a pick on the drawing hide the form and show it again afterwards. Edits to
 * cells, stirrup settings and similar counts are written back into the CKiris objects, then
 * redrawn or written to the database.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        #region Eventlar ----------------------------------------------------------------------------------------

        /// <summary>
        /// GroupFilter must be set before the sort and the Where, because the match predicates read
        /// it. With no item selected, only the two name boxes are reset to cached texts.
        /// </summary>
        private void RefreshSummary(object sender, EventArgs e)
        {
            if (AxisComboBox.SelectedItem == null)
            {
                axisSettings.FirstBeamText.Text = LookupCachedString(26551019, typeof(cmdKiris), 2);
                nameTextBox.Text = LookupCachedString(26551016, typeof(Section), 1);
                return;
            }

            GroupFilter = AxisComboBox.SelectedItem.ToString();

            // The beams list is passed in and read right after, so this call has to run before the
            // filter.
            Utils.getSortedKirisList(axisSettings.MainAxis, aksList, KIRS, beams);

            selectedKirises = beams.Where(MatchesStoredGroup).ToList();
            // A group just named has no beam yet: it shows no beam and no bars.
            if (selectedKirises.Count == 0)
            {
                Update_KirisLayer();
                return;
            }

            axisSettings.FirstBeam = selectedKirises.First();
            axisSettings.LastBeam = selectedKirises.Last();

            // Sums the beam lengths, adds S1BL of the first beam and S2BR of the last, and
            // subtracts the cover at both ends. For example, lengths 400 and 500 with S1BL 30,
            // S2BR 30 and cover 3 give 900 + 60 - 6 = 954.
            totalLength = selectedKirises.Sum(new Func<CKiris, double>(Selectors.Instance.LengthOf)) + axisSettings.FirstBeam.S1BL + axisSettings.LastBeam.S2BR - (2 * axisSettings.Cover);

            axisSettings.FirstBeamText.Text = beams.First(MatchesStoredGroupAlt).Name;
            nameTextBox.Text = beams.Last(MatchesGroupPattern).Name;

            Update_KirisLayer();
            InitializeGroup();
        }

        /// <summary>
        /// Empty text is ignored and a name already present is not added twice. The text is kept in
        /// a local so it can be put back after PopulateAxisLists refills the combo box.
        /// </summary>
        private void RegisterEntry(object sender, EventArgs e)
        {
            string text = AxisComboBox.Text;
            if (text == null || text.Length < 1)
                return;

            if (!axisSettings.GroupNames.Contains(text))
            {
                axisSettings.GroupNames.Add(text);
            }

            PopulateAxisLists();
            AxisComboBox.Text = text;
        }

        private void ShowWindow(object sender, EventArgs e)
        {
            Hide();
            RunPromptSequence();
            base.Show();
        }

        private void OnSaveClick2(object sender, EventArgs e)
        {
            DeleteItem();
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            CopyToMainAxes();
        }

        private void OnRefreshClick3(object sender, EventArgs e)
        {
            DeleteSelectedAks();
        }

        /// <summary>
        /// The form is hidden during the pick and shown again afterwards. The picked path is kept
        /// only when SelectEntityOnDrawing returns true, so a cancelled pick leaves the main axis
        /// unchanged.
        /// </summary>
        private void OnKirisSelected(object sender, EventArgs e)
        {
            string path = LookupCachedString(26551017, typeof(KirisHelper), 0);
            Hide();

            bool selected = SelectEntityOnDrawing(ref path);
            Show();

            if (!selected)
                return;

            AddPath(path);
            axisComboBox2.Text = path;
            axisSettings.MainAxis = path;
        }

        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Cleared first so that every click resets the flag, and only a click on the last row
            // sets it again.
            axisSettings.NewRow = false;
            if (axisSettings.Updating)
                return;

            int rowIndex = e.RowIndex;
            if (rowIndex < 0)
                return;

            // The last grid row is the new-row placeholder (index Rows.Count - 1), so a click
            // there only flags NewRow.
            if (rowIndex >= axisSettings.Grid.Rows.Count - 1)
            {
                axisSettings.NewRow = true;
                return;
            }

            NameFilter = axisSettings.Grid.Rows[rowIndex].Cells[LookupCachedString(26550682, typeof(Kiris), 8)].Value.ToString();

            // Only the first KIRS entry whose name matches NameFilter is used. Its main axis and
            // the beam itself then drive the detail view and the seat images.
            int index = KIRS.FindIndex(MatchesNameFilter);
            if (index < 0)
                return;

            axisSettings.MainAxis = KIRS[index].MainAxis;

            SelectedKiris = KIRS[index];
            ShowSelectedItem();
            DrawSeatImages();
        }

        private void OnGridCellActivated(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;

            if (rowIndex < 0 || colIndex < 0)
                return;

            if (rowIndex >= axisSettings.Grid.Rows.Count - 1)
                return;

            ValidateAndSaveRow(rowIndex, colIndex);
        }

        private void OnGridCellEdit(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;

            if (rowIndex < 0 || colIndex < 0)
                return;

            if (rowIndex >= axisSettings.Grid.Rows.Count - 1)
                return;

            // Column 10 opens the fEtriye dialog for SelectedKiris, which was set by the last row
            // click. On OK with ALL set, the settings are copied to the selected beams and the row
            // save is skipped. Column 11 is saved directly, and other columns do nothing here.
            if (colIndex == 10)
            {
                fEtriye etriyeForm = new fEtriye();
                etriyeForm.CKIR = SelectedKiris;

                DialogResult result = etriyeForm.ShowDialog();
                if (result != DialogResult.OK)
                    return;

                if (etriyeForm.ALL)
                {
                    CopySettingsToSelected(SelectedKiris);
                    return;
                }

                ValidateAndSaveRow(rowIndex, colIndex);
            }
            else if (colIndex == 11)
            {
                ValidateAndSaveRow(rowIndex, colIndex);
            }
        }

        private void OnGridMouseDown2(object sender, MouseEventArgs e)
        {
            if (axisSettings.Updating)
                return;

            // The hit row decides the menu text and the delete item. Delete is disabled when the
            // click is outside any row, when the grid holds only the placeholder row, or when it
            // hits the placeholder or a row with an empty cell.
            DataGridView.HitTestInfo info = axisSettings.Grid.HitTest(e.X, e.Y);
            int rowIndex = info.RowIndex;

            if (rowIndex < 0)
            {
                rowMenuItem.Text = LookupCachedString(26550681, typeof(fBar), 3);
                axisSettings.DeleteBeamItem.Enabled = false;
                UpdatePreview();
                return;
            }

            if (axisSettings.Grid.RowCount <= 1)
            {
                rowMenuItem.Text = LookupCachedString(26550680, typeof(KirisMessages), 2);
                axisSettings.DeleteBeamItem.Enabled = false;
                UpdatePreview();
                return;
            }

            if (rowIndex >= axisSettings.Grid.RowCount - 1 ||
                axisSettings.Grid[LookupCachedString(26550672, typeof(KirisHelper), 2), rowIndex].Value == null)
            {
                rowMenuItem.Text = LookupCachedString(26550687, typeof(Selectors), 5);
                axisSettings.DeleteBeamItem.Enabled = false;
                UpdatePreview();
                return;
            }

            // For a filled row, its name becomes both NameFilter and the menu text.
            NameFilter = axisSettings.Grid[LookupCachedString(26550682, typeof(AksRightLeftFilter), 8), rowIndex].Value.ToString();
            rowMenuItem.Text = NameFilter;
            axisSettings.DeleteBeamItem.Enabled = true;
        }

        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            // A count below 1 shows a message, reselects the box and stops, so no beam is changed.
            EditedItem.BenzerAdet = fEtriye.ReadIntFromBox(valueTextBox2, 593, 'ɣ');
            if (EditedItem.BenzerAdet < 1)
            {
                MessageBox.Show(LookupCachedString(26551188, typeof(LabelStrings), 0), cmdKiris.DecodeString(null, 'æ', 660540270, 5));
                valueTextBox2.SelectAll();
                valueTextBox2.Focus();
                return;
            }

            // When GroupFilter contains this cached text, only EditedItem keeps the new count.
            if (GroupFilter.Contains(LookupCachedString(26551021, typeof(fEtriye), 4)))
                return;

            // Every KIRS beam on the same main axis and group, ordered by name, gets the count
            // before the grid is redrawn.
            List<CKiris> similarList = KIRS.Where(MatchesMainAxisAndGroup).OrderBy(new Func<CKiris, string>(Selectors.Instance.NameOf)).ToList();
            foreach (CKiris kiris in similarList)
            {
                kiris.BenzerAdet = EditedItem.BenzerAdet;
            }

            RefreshGrid();
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            if (axisSettings.KirGroup != null)
            {
                // Sistem is copied into the group before UpdateMainAxis runs.
                axisSettings.KirGroup.Sistem = axisSettings.SistemTextBox.Text;
            }

            UpdateMainAxis();

            // Beams are written to the database only after a group has been loaded into
            // selectedKirises.
            if (selectedKirises != null)
            {
                Utils.dicWrtKirises(cmdKiris.GetDatabase(976, 'Ϙ'), selectedKirises);
            }
        }

        private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e == null)
                return;

            // Both indices start at 0, and ReadRowValues is called with whatever values were read.
            int rowindex = 0;
            int colindex = 0;

            try
            {
                colindex = e.ColumnIndex;
                rowindex = e.RowIndex;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            ReadRowValues(rowindex, colindex);
        }

        private void OnGridRightClick(object sender, MouseEventArgs e)
        {
            // The previous bar row is deselected before the new hit-test replaces BarRow.
            if (axisSettings.BarRow >= 0)
            {
                axisSettings.BarGrid.Rows[axisSettings.BarRow].Selected = false;
            }

            DataGridView.HitTestInfo info = axisSettings.BarGrid.HitTest(e.X, e.Y);

            // BarRow is stored even when negative, so UpdateMenuEnabled sees that no row is hit.
            axisSettings.BarRow = info.RowIndex;
            UpdateMenuEnabled();

            if (axisSettings.BarRow < 0)
                return;

            axisSettings.BarGrid.Rows[axisSettings.BarRow].Cells[info.ColumnIndex].Selected = true;

            // The row Tag holds an index into beams. That beam becomes SelectedKiris and is drawn
            // in the preview.
            int index = Convert.ToInt32(axisSettings.BarGrid.Rows[axisSettings.BarRow].Tag);
            axisSettings.BarBeamText.Text = beams[index].Name;

            SelectedKiris = beams[index];
            DrawPreview();
        }

        #endregion ------------------------------------------------------------------------------------------------
    }
}
