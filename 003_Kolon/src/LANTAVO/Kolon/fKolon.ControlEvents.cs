/*
 * Event handlers of the fKolon form turn control input into changes on this.model.ProjectIndex and
 * this.model.Items, then refresh derived state and the preview. A typical handler reads a control
 * through resolver helpers, returns early on invalid input, writes the model, runs rebuild steps
 * such as BuildBars or ComputeSarLevels, and ends with DrawPreview. Grid rows 0 to 3 and
 * this.model.Spacing values 0 to 3 both map, in order, to KirL, KirR, KirT and KirB.
 * this.model.Spacing is shared state: a right click on the grid stores the row, and the context
 * menu and the dimension reset read it later.
 */
namespace LANTAVO.Kolon
{
    using LANTAVO.Main;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class fKolon : Form
    {
        /// <summary>
        /// FindPointIndex finds the bar under the cursor from the two event coordinates. A negative
        /// index means no bar was hit, so bar statuses are reset rather than toggled. In every case
        /// ApplyModeState runs before DrawPreview.
        /// </summary>
        private void OnBarMouseDown(object x, MouseEventArgs y)
        {
            int barIndex;
            barIndex = FindPointIndex(AssemblyResolver.AssemblyResolver2.GetMouseCoordinate<MouseEventArgs>(y, 41, 56), AssemblyResolver.AssemblyResolver2.GetMouseCoordinate<MouseEventArgs>(y, 667, 649));
            if (barIndex < 0)
            {
                ResetBarStatusTwo();
            }
            else if (this.model.Items[barIndex].Stat == ColBarStat.Selected)
            {
                // Clicking toggles only between Selected and NoStatus; a bar in any
                // other state is left as it is, but the mode state and preview are still
                // refreshed.
                this.model.Items[barIndex].Stat = ColBarStat.NoStatus;
            }
            else if (this.model.Items[barIndex].Stat == ColBarStat.NoStatus)
            {
                this.model.Items[barIndex].Stat = ColBarStat.Selected;
            }

            ApplyModeState();
            DrawPreview();
        }

        /// <summary>
        /// Only positive values are stored in Ust; zero, negative values and a null selection leave
        /// the model and preview untouched. When the value is 2, NextA and NextB are clamped into
        /// the range above zero up to A and B. With A = 50, a NextA of 0 or 60 becomes 50, while 30
        /// is kept. ShowNextDifferences runs after the clamp, so it sees the adjusted values.
        /// </summary>
        private void OnUstComboChanged(object x, EventArgs y)
        {
            TComboboxItem item;
            int ust;
            item = (TComboboxItem) AssemblyResolver.GetSelectedItem<ComboBox>(this.GradeComboBox, 'Τ', 945);
            if (item == null)
            {
                return;
            }

            ust = (int) cmdKolon.ResourceResolver.GetItemValue<TComboboxItem>(item, '̠', 0x323);
            if (ust <= 0)
            {
                return;
            }

            this.model.ProjectIndex.Ust = (KolonOturma) ust;
            UpdateVisibility();
            if (ust == 2)
            {
                if (this.model.ProjectIndex.NextA <= 0.0 || this.model.ProjectIndex.NextA > this.model.ProjectIndex.A)
                {
                    this.model.ProjectIndex.NextA = this.model.ProjectIndex.A;
                }

                if (this.model.ProjectIndex.NextB <= 0.0 || this.model.ProjectIndex.NextB > this.model.ProjectIndex.B)
                {
                    this.model.ProjectIndex.NextB = this.model.ProjectIndex.B;
                }

                ShowNextDifferences();
            }

            DrawPreview();
        }

        /// <summary>
        /// Unlike the Ust handler, this one accepts an Alt value of zero and skips only negative
        /// values. UpdateVisibility still runs when the value is skipped, but the preview is not
        /// redrawn here.
        /// </summary>
        private void OnAltComboChanged(object x, EventArgs y)
        {
            TComboboxItem item;
            int alt;
            item = (TComboboxItem) AssemblyResolver.GetSelectedItem<ComboBox>(this.AltCombo, '˶', 0x2e3);
            if (item == null)
            {
                return;
            }

            alt = (int) cmdKolon.ResourceResolver.GetItemValue<TComboboxItem>(item, '̓', 0x340);
            if (alt >= 0)
            {
                this.model.ProjectIndex.Alt = (KolonOturma) alt;
            }

            UpdateVisibility();
        }

        /// <summary>
        /// The layout, scale, option and setting handlers all route to ParseInputs, so a change to
        /// input handling belongs there rather than in these four.
        /// </summary>
        private void OnLayoutChanged(object x, EventArgs y)
        {
            ParseInputs();
        }

        private void OnScaleChanged(object x, EventArgs y)
        {
            ParseInputs();
        }

        private void OnOptionChanged(object x, EventArgs y)
        {
            ParseInputs();
        }

        private void OnSettingChanged(object x, EventArgs y)
        {
            ParseInputs();
        }

        /// <summary>
        /// A new BarXRep must be at least DivX + 2: with DivX = 3, 5 is accepted and 4 is rejected.
        /// A rejected value only positions the tooltip at the box and keeps the old BarXRep. An
        /// accepted value passes the canvas to SetVisible with false and is stored. BuildBars then
        /// regenerates the bars before the redraw.
        /// </summary>
        private void ValidateDivX(object x, EventArgs y)
        {
            int barXRep;
            barXRep = cmdKolon.GetTextBoxInt<TextBox>(this.BarXRepBox, 'Ξ', 0x3ca);
            if (barXRep < (this.model.ProjectIndex.DivX + 2))
            {
                PositionTooltip(this.BarXRepBox);
                return;
            }

            cmdKolon.ResourceResolver.SetVisible(this.Canvas, false, 0x1c6, 0x1de);
            this.model.ProjectIndex.BarXRep = barXRep;
            BuildBars();
            DrawPreview();
        }

        /// <summary>
        /// This follows the same rule as ValidateDivX for the other axis. The value read from
        /// this.model.WidthBox must be at least DivY + 2 before it is stored as BarYRep and the
        /// bars are rebuilt.
        /// </summary>
        private void ValidateDivY(object x, EventArgs y)
        {
            int barYRep;
            barYRep = cmdKolon.GetTextBoxInt<TextBox>(this.model.WidthBox, 'Ā', 0x154);
            if (barYRep < (this.model.ProjectIndex.DivY + 2))
            {
                PositionTooltip(this.model.WidthBox);
                return;
            }

            cmdKolon.ResourceResolver.SetVisible(this.Canvas, false, 0x110, 0x108);
            this.model.ProjectIndex.BarYRep = barYRep;
            BuildBars();
            DrawPreview();
        }

        /// <summary>
        /// Columns are rebuilt first, then mode state and menu state are reapplied, and the preview
        /// is drawn last, after every refresh.
        /// </summary>
        private void ResetAll(object x, EventArgs y)
        {
            BuildColumns();
            ApplyModeState();
            UpdateMenuState();
            DrawPreview();
        }

        private void OnCanApply(object x, EventArgs y)
        {
            // The form's values are stored first; the file is saved only when they validate.
            if (!ValidateAndSave())
            {
                return;
            }

            TryOpenFile();
        }

        /// <summary>
        /// When LoadAll fails, nothing is refreshed. On success, UpdateScale runs before
        /// RefreshAllFields, then the preview is redrawn. Unlike the recent-file path, visibility,
        /// mode and menu state are not reapplied here.
        /// </summary>
        private void OnSaveClick(object x, EventArgs y)
        {
            if (!LoadAll())
            {
                return;
            }

            UpdateScale();
            RefreshAllFields();
            DrawPreview();
        }

        /// <summary>
        /// The menu is rebuilt before the export item's drop-down is prepared and shown, so the
        /// drop-down opens with the rebuilt entries.
        /// </summary>
        private void OnFileMenuOpening(object x, EventArgs y)
        {
            this.RebuildMenu();
            cmdKolon.ResourceResolver.PrepareDropDown<ToolStripDropDownItem>(this.ExportMenuItem, 0x28c, 0x291);
            this.ExportMenuItem.ShowDropDown();
        }

        /// <summary>
        /// The clicked item's Tag is cast to CKolon, so a recent-file entry must carry a CKolon as
        /// its tag. A null tag, a null FileName, a file that does not exist or a failed LoadProject
        /// each return without any refresh. After a load, scale, fields, visibility, mode state and
        /// menu state are refreshed in that order before the redraw.
        /// </summary>
        private void OnRecentFileClicked(object x, ToolStripItemClickedEventArgs y)
        {
            CKolon solon;
            solon = (CKolon) AssemblyResolver.GetItemTag<ToolStripItem>(cmdKolon.ResourceResolver.GetClickedItem<ToolStripItemClickedEventArgs>(y, 0x1dd, 0x19a), 0x2f9, 0x292);
            if (solon == null)
            {
                return;
            }

            if (solon.FileName == null)
            {
                return;
            }

            if (!cmdKolon.ResourceResolver.FileExists<string>(solon.FileName, 'ȹ', 0x25e))
            {
                return;
            }

            if (!LoadProject(solon.FileName))
            {
                return;
            }

            UpdateScale();
            RefreshAllFields();
            UpdateVisibility();
            ApplyModeState();
            UpdateMenuState();
            DrawPreview();
        }

        /// <summary>
        /// A new CKolon is built from the current project's distance units. Lines, items and
        /// columns are cleared before fields and preview are refreshed. Visibility, mode state and
        /// menu state are not reapplied here.
        /// </summary>
        private void OnNewClick(object x, EventArgs y)
        {
            this.model.ProjectIndex = new CKolon(AssemblyResolver.GetDistanceUnits<CProject>(ProjectGlobals.CurrentProject, 0x298, 0x2cc));
            this.Lines.Clear();
            this.model.Items.Clear();
            this.Columns.Clear();
            RefreshAllFields();
            DrawPreview();
        }

        /// <summary>
        /// Closing passes three checks in order. ValidateAndSave must succeed, IsDonatiEmpty must
        /// return true, and BarXRep and BarYRep must meet the DivX + 2 and DivY + 2 minimums used
        /// by ValidateDivX and ValidateDivY. A failed check returns, or shows a warning and
        /// returns, and the form stays open.
        /// </summary>
        private void OnOkClick(object x, EventArgs y)
        {
            if (!ValidateAndSave())
            {
                return;
            }

            if (!IsDonatiEmpty())
            {
                AssemblyResolver.AssemblyResolver2.ShowMessageWithOptions<string, string>(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 3, 219060240), AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 7, 219060953), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 0x2dc, 0x2fe);
                return;
            }

            if (this.model.ProjectIndex.BarXRep < this.model.ProjectIndex.DivX + 2 || this.model.ProjectIndex.BarYRep < this.model.ProjectIndex.DivY + 2)
            {
                AssemblyResolver.AssemblyResolver2.ShowMessageWithOptions<string, string>(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219060350), AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219060958), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 155, 185);
                return;
            }

            // The form closes with DialogResult.Ignore, and SetDefaultDimensions is called after
            // Close.
            cmdKolon.ResourceResolver.HideControl<Control>(this, 736, 737);
            this.DialogResult = DialogResult.Ignore;
            this.Close();
            SetDefaultDimensions();
        }

        /// <summary>
        /// The clicked row picks which of KirL, KirR, KirT or KirB receives the cell text through
        /// SetDimension; rows above 3 change none of them. In column 4 the text is parsed as a
        /// number, written back to the same cell through FormatElevation, and ApplyHeightChange
        /// runs. Clicks in columns 0 to 3 instead call the elevation update for the row's side.
        /// </summary>
        private void OnGridCellClick(object x, DataGridViewCellEventArgs y)
        {
            int row;
            int col;
            string cellText;
            row = AssemblyResolver.AssemblyResolver2.GetCellIndex<DataGridViewCellEventArgs>(y, 'Ȏ', 'Ȍ');
            col = AssemblyResolver.AssemblyResolver2.GetCellIndex<DataGridViewCellEventArgs>(y, 'Β', 'Α');
            try
            {
                cellText = cmdKolon.ToStringValue<object>(global::Properties.Resources2.GetCellValue<DataGridViewCell>(global::Properties.Resources2.GetCellByName<DataGridView>(this.dataGrid, col, row, 0x198, 'ǹ'), 0x235, 'ɵ'), 0x255, 590) as string;
            }
            catch
            {
                // If reading or converting the cell throws, a fixed decoded string is used as the
                // text, so the rest of the handler still runs.
                cellText = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219060832);
            }

            switch (row)
            {
                case 0:
                    SetDimension(col, cellText, ref this.model.ProjectIndex.KirL);
                    break;
                case 1:
                    SetDimension(col, cellText, ref this.model.ProjectIndex.KirR);
                    break;
                case 2:
                    SetDimension(col, cellText, ref this.model.ProjectIndex.KirT);
                    break;
                case 3:
                    SetDimension(col, cellText, ref this.model.ProjectIndex.KirB);
                    break;
            }

            if (col == 4)
            {
                double elevation;
                elevation = AssemblyResolver.ParseNumber<string>(cellText, 957, 980);
                AssemblyResolver.AssemblyResolver2.SetCellValue<DataGridViewCell, object>(global::Properties.Resources2.GetCellByName<DataGridView>(this.dataGrid, col, row, 998, '·'), AssemblyResolver.AssemblyResolver2.FormatElevation(elevation, '˕', 682), 794, '̘');
            }

            // For example, a click at row 2, column 1 passes the text to SetDimension for KirT and
            // then calls UpdateTopKirElevation. A click at row 2, column 4 also calls SetDimension
            // for KirT, then reformats the cell and calls ApplyHeightChange.
            if (col < 4 && row == 0)
            {
                this.UpdateLeftKirElevation();
            }

            if (col < 4 && row == 1)
            {
                this.UpdateRightKirElevation();
            }

            if (col < 4 && row == 2)
            {
                this.UpdateTopKirElevation();
            }

            if (col < 4 && row == 3)
            {
                this.UpdateBottomKirElevation();
            }

            if (col == 4)
            {
                this.ApplyHeightChange();
            }
        }

        /// <summary>
        /// Each of these two handlers passes one fixed type to RemoveColumnsOfType: this one passes
        /// Etriye, and the next passes Ciroz.
        /// </summary>
        private void OnSelectNoneEtr(object x, EventArgs y)
        {
            this.RemoveColumnsOfType(ColEtrType.Etriye);
        }

        private void OnSelectBothEtr(object x, EventArgs y)
        {
            this.RemoveColumnsOfType(ColEtrType.Ciroz);
        }

        private void OnClearGrid(object x, EventArgs y)
        {
            this.ResetColumns();
        }

        /// <summary>
        /// Only a right click records the row index into this.model.Spacing. OnMenuOpening and
        /// OnResetDimensions read it later to pick the target row.
        /// </summary>
        private void OnGridRightClick(object x, DataGridViewCellMouseEventArgs y)
        {
            if (AssemblyResolver.GetMouseButton<MouseEventArgs>(y, 'Ǻ', 465) != MouseButtons.Right)
            {
                return;
            }

            this.model.Spacing = AssemblyResolver.GetMouseRowIndex<DataGridViewCellMouseEventArgs>(y, 420, 0x19e);
        }

        /// <summary>
        /// Each of four items is disabled when Spacing equals its own index (delete 0, add 1, copy
        /// 2, save 3), and each also needs HasBottomKir. After a right click on row 2, for example,
        /// the copy item is disabled while delete, add and save follow HasBottomKir. The clear,
        /// select-all, paste and exit items depend on HasBottomKir alone, and the open item depends
        /// on HasTopKir.
        /// </summary>
        private void OnMenuOpening(object x, CancelEventArgs y)
        {
            bool deleteEnabled;
            bool addEnabled;
            bool copyEnabled;
            bool saveEnabled;
            bool bottomEnabled;
            deleteEnabled = this.model.Spacing != 0 && HasBottomKir();
            addEnabled = this.model.Spacing != 1 && HasBottomKir();
            copyEnabled = this.model.Spacing != 2 && HasBottomKir();
            saveEnabled = this.model.Spacing != 3 && HasBottomKir();
            cmdKolon.ResourceResolver.SetItemState<ToolStripItem>(this.model.SaveMenu, saveEnabled, '\u008D', '¤');
            cmdKolon.ResourceResolver.SetItemState<ToolStripItem>(this.GridDeleteItem, deleteEnabled, 'Ƈ', 'Ʈ');
            cmdKolon.ResourceResolver.SetItemState<ToolStripItem>(this.GridAddItem, addEnabled, 'ɀ', 'ɩ');
            cmdKolon.ResourceResolver.SetItemState<ToolStripItem>(this.GridCopyItem, copyEnabled, 'ʡ', 'ʈ');
            bottomEnabled = HasBottomKir();
            cmdKolon.ResourceResolver.SetItemState<ToolStripItem>(this.model.ExitMenu, bottomEnabled, 'ɂ', 'ɫ');
            cmdKolon.ResourceResolver.SetItemState<ToolStripItem>(this.GridClearItem, bottomEnabled, 'ș', 'Ȱ');
            this.GridSelectAllItem.Enabled = bottomEnabled;
            this.GridPasteItem.Enabled = HasBottomKir();
            this.model.OpenMenu.Enabled = HasTopKir();
        }

        /// <summary>
        /// A Spacing of 0 to 3 clears Elev, S, H and B of KirL, KirR, KirT or KirB, in the same
        /// order as the grid rows. Any other value clears nothing, but the recomputation below
        /// still runs.
        /// </summary>
        private void OnResetDimensions(object x, EventArgs y)
        {
            switch (this.model.Spacing)
            {
                case 0:
                    this.model.ProjectIndex.KirL.Elev = 0.0;
                    this.model.ProjectIndex.KirL.S = 0.0;
                    this.model.ProjectIndex.KirL.H = 0.0;
                    this.model.ProjectIndex.KirL.B = 0.0;
                    break;
                case 1:
                    this.model.ProjectIndex.KirR.Elev = 0.0;
                    this.model.ProjectIndex.KirR.S = 0.0;
                    this.model.ProjectIndex.KirR.H = 0.0;
                    this.model.ProjectIndex.KirR.B = 0.0;
                    break;
                case 2:
                    this.model.ProjectIndex.KirT.Elev = 0.0;
                    this.model.ProjectIndex.KirT.S = 0.0;
                    this.model.ProjectIndex.KirT.H = 0.0;
                    this.model.ProjectIndex.KirT.B = 0.0;
                    break;
                case 3:
                    this.model.ProjectIndex.KirB.Elev = 0.0;
                    this.model.ProjectIndex.KirB.S = 0.0;
                    this.model.ProjectIndex.KirB.H = 0.0;
                    this.model.ProjectIndex.KirB.B = 0.0;
                    break;
            }

            // ComputeSarLevels runs before the values, grid and elevations are shown, so each
            // display step reads the recomputed levels.
            ComputeSarLevels();
            ShowSarValues();
            FillGrid2();
            ShowKirElevations();
            DrawPreview();
        }
    }
}
