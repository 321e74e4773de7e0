/*
 * Builds the form's three-page layout in code through small factory helpers. Each helper sets a
 * control's name, position and size, and the button and menu-item helpers also attach a click
 * handler. Buttons get a fixed 105 by 23 size, text boxes a height of 20 and grid columns a width
 * of 60.
 */
using System.Drawing;
using System.Windows.Forms;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Three pages: the main axes with their axes, the beams of the main axis, the bars of the
        /// chosen group's beams; the draw and close buttons below. The grid columns carry the names
        /// the code looks them up by.
        /// </summary>
        private void InitializeComponent()
        {
            fCopyMainAxis.FormControls c = axisSettings;
            c.components = new System.ComponentModel.Container();
            c.toolTip = new ToolTip(c.components);
            c.Tabs = new TabControl();
            c.firstTabPage = new TabPage();
            DataTabPage = new TabPage();
            c.secondTabPage = new TabPage();
            MainMenu = new MenuStrip();
            EditMenuItem = new ToolStripMenuItem();
            c.CopyItem = new ToolStripMenuItem();
            cellCopyMenuItem = new ToolStripMenuItem();
            cellPasteMenuItem = new ToolStripMenuItem();
            helpMenuItem = new ToolStripMenuItem();
            SuspendLayout();

            // Main axes and their axes.
            axisComboBox2 = new ComboBox { Name = "axisComboBox2", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 10), Size = new Size(160, 21) };
            axisComboBox2.SelectedIndexChanged += OnMainAxisSelected;
            ApplyButton = NewButton("ApplyButton", "ApplyButton", 180, 9, OnKirisSelected);
            c.imageButton = NewButton("imageButton", "imageButton", 290, 9, OnCloseClick);
            Button copyWithBeamsButton = NewButton("copyWithBeamsButton", "copyWithBeamsButton", 400, 9, OnStyleComboChanged);
            ToolStrip axisTools = new ToolStrip { Name = "axisTools", Dock = DockStyle.None, Location = new Point(510, 9), GripStyle = ToolStripGripStyle.Hidden };
            c.toolStripButton = new ToolStripButton { Name = "toolStripButton", Text = "toolStripButton", DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
            c.toolStripButton.Click += OnRefreshClick3;
            axisTools.Items.Add(c.toolStripButton);
            actionButton = NewButton("actionButton", "actionButton", 10, 40, OnFormShown);
            Button excelButton = NewButton("excelButton", "excelButton", 120, 40, OnExcelClick);
            Button fromDwgButton = NewButton("fromDwgButton", "fromDwgButton", 230, 40, OnFromDwgClick);
            Button toDwgButton = NewButton("toDwgButton", "toDwgButton", 340, 40, OnToDwgClick);
            c.AxisGrid = NewGrid("AxisGrid", 10, 72, 560, 300);
            c.AxisGrid.ReadOnly = true;
            c.AxisGrid.AllowUserToAddRows = false;
            summaryColumnOne = NewColumn("summaryColumnOne", null);
            summaryColumnTwo = NewColumn("summaryColumnTwo", null);
            nameColumn2 = NewColumn("nameColumn2", null);
            ValueColumn = NewColumn(LookupCachedString(26550530, typeof(AxisNameChecker), 3), null);
            valueColumn2 = NewColumn(cmdKiris.DecodeString(null, 's', 660539788, 1), null);
            summaryColumnThree = NewColumn(LookupCachedString(26550537, typeof(KirisFilter), 0), null);
            nameColumn3 = NewColumn(cmdKiris.DecodeString(null, '{', 660539783, 2), null);
            c.AxisGrid.Columns.AddRange(new DataGridViewColumn[] { summaryColumnOne, summaryColumnTwo, nameColumn2, ValueColumn, valueColumn2, summaryColumnThree, nameColumn3 });
            c.AxisGrid.CellClick += OnAksRowSelected;
            contextMenu = new ContextMenuStrip(c.components) { Name = "contextMenu" };
            contextMenuItem = NewMenuItem("contextMenuItem", "contextMenuItem", OnRefreshClick);
            menuSeparator = new ToolStripSeparator();
            RemoveMenuItem = NewMenuItem("RemoveMenuItem", "RemoveMenuItem", OnSaveClick);
            RenameMenuItem = NewMenuItem("RenameMenuItem", "RenameMenuItem", OnRunClick);
            contextMenu.Items.AddRange(new ToolStripItem[] { contextMenuItem, menuSeparator, RemoveMenuItem, RenameMenuItem });
            c.AxisGrid.ContextMenuStrip = contextMenu;
            previewBox2 = new PictureBox { Name = "previewBox2", Location = new Point(580, 72), Size = new Size(280, 120), SizeMode = PictureBoxSizeMode.Zoom };
            c.firstTabPage.Name = "firstTabPage";
            c.firstTabPage.Text = "firstTabPage";
            c.firstTabPage.Tag = LookupCachedString(26550649, typeof(Section), 6);
            c.firstTabPage.Controls.AddRange(new Control[] { axisComboBox2, ApplyButton, c.imageButton, copyWithBeamsButton, axisTools, actionButton, excelButton, fromDwgButton, toDwgButton, c.AxisGrid, previewBox2 });

            // Beams of the main axis.
            AxisComboBox = new ComboBox { Name = "AxisComboBox", Location = new Point(10, 10), Size = new Size(120, 21) };
            AxisComboBox.SelectedIndexChanged += RefreshSummary;
            Button addGroupButton = NewButton("addGroupButton", "addGroupButton", 140, 9, RegisterEntry);
            axisComboBox = new ComboBox { Name = "axisComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(250, 10), Size = new Size(100, 21) };
            c.FirstBeamText = NewTextBox("FirstBeamText", 360, 10, 90, true);
            nameTextBox = NewTextBox("nameTextBox", 460, 10, 90, true);
            c.SistemTextBox = NewTextBox("SistemTextBox", 560, 10, 160, false);
            c.SistemTextBox.TextChanged += OnDataChanged;
            c.ElevationTextBox = NewTextBox("ElevationTextBox", 10, 40, 70, false);
            c.WidthTextBox = NewTextBox("WidthTextBox", 90, 40, 60, false);
            valueTextBox = NewTextBox("valueTextBox", 160, 40, 60, false);
            valueTextBox2 = NewTextBox("valueTextBox2", 230, 40, 40, false);
            valueTextBox2.TextChanged += OnFilterTextChanged;
            c.UnitLabel = new Label { Name = "UnitLabel", Location = new Point(280, 43), AutoSize = true };
            applyButton = NewButton("applyButton", "applyButton", 360, 39, ShowWindow);
            Button pickBeamButton = NewButton("pickBeamButton", "pickBeamButton", 470, 39, OnPickBeamClick);
            c.StatusText = new Label { Name = "StatusText", Location = new Point(580, 43), AutoSize = true };
            c.Grid = NewGrid("Grid", 10, 72, 760, 300);
            nameColumn = NewColumn(LookupCachedString(26550674, typeof(KirisForm), 0), null);
            cellUnitColumn = new DataGridViewComboBoxColumn { Name = LookupCachedString(26550472, typeof(PointListHelper), 6) };
            c.SeatRightColumn = new DataGridViewComboBoxColumn { Name = cmdKiris.DecodeString(null, '\u001E', 660541212, 8) };
            foreach (DataGridViewComboBoxColumn seat in new DataGridViewComboBoxColumn[] { cellUnitColumn, c.SeatRightColumn })
                seat.Items.AddRange(LookupCachedString(26551156, typeof(fCopyMainAxis), 7), LookupCachedString(26550483, typeof(Selectors), 0), LookupCachedString(26550491, typeof(AxisNameMatcher), 2), LookupCachedString(26550471, typeof(Resources2.CharTable), 0));
            PathColumn = NewColumn(LookupCachedString(26550502, typeof(LabelColumnName), 6), null);
            TypeColumn = NewColumn(LookupCachedString(26550509, typeof(BeamPrompts), 5), null);
            indexColumn = NewColumn(LookupCachedString(26552088, typeof(fCopyMainAxis), 8), null);
            ElevationColumn = NewColumn(cmdKiris.DecodeString(null, '\u008F', 660541147, 7), null);
            valueColumn = NewColumn(cmdKiris.DecodeString(null, '\u001F', 660539740, 2), null);
            HeightColumn = NewColumn(LookupCachedString(26550650, typeof(AksSearch), 8), null);
            LengthColumn = NewColumn(cmdKiris.DecodeString(null, '\u00CA', 660541093, 3), null);
            c.StirrupColumn = new DataGridViewButtonColumn { Name = LookupCachedString(26552073, typeof(BeamPrompts), 3) };
            selectedCheckColumn = new DataGridViewCheckBoxColumn { Name = LookupCachedString(26552124, typeof(AxisNameChecker), 3) };
            c.Grid.Columns.AddRange(new DataGridViewColumn[] { nameColumn, cellUnitColumn, c.SeatRightColumn, PathColumn, TypeColumn, indexColumn, ElevationColumn, valueColumn, HeightColumn, LengthColumn, c.StirrupColumn, selectedCheckColumn });
            c.Grid.AllowUserToAddRows = true;
            c.Grid.CellClick += OnGridCellClick;
            c.Grid.CellEndEdit += OnGridCellActivated;
            c.Grid.CellContentClick += OnGridCellEdit;
            c.Grid.MouseDown += OnGridMouseDown2;
            contextMenu2 = new ContextMenuStrip(c.components) { Name = "contextMenu2" };
            rowMenuItem = new ToolStripMenuItem { Name = "rowMenuItem", Enabled = false };
            MenuSeparator = new ToolStripSeparator();
            c.DeleteBeamItem = NewMenuItem("DeleteBeamItem", "DeleteBeamItem", OnSaveClick2);
            contextMenu2.Items.AddRange(new ToolStripItem[] { rowMenuItem, MenuSeparator, c.DeleteBeamItem });
            c.Grid.ContextMenuStrip = contextMenu2;
            c.SeatPicture = new PictureBox { Name = "SeatPicture", Location = new Point(780, 72), Size = new Size(200, 60), SizeMode = PictureBoxSizeMode.Zoom };
            DataTabPage.Name = "DataTabPage";
            DataTabPage.Text = "DataTabPage";
            DataTabPage.Tag = cmdKiris.DecodeString(null, '\u009F', 660539742, 5);
            DataTabPage.Controls.AddRange(new Control[] { AxisComboBox, addGroupButton, axisComboBox, c.FirstBeamText, nameTextBox, c.SistemTextBox, c.ElevationTextBox, c.WidthTextBox, valueTextBox, valueTextBox2, c.UnitLabel, applyButton, pickBeamButton, c.StatusText, c.Grid, c.SeatPicture });

            // Bars of the group's beams.
            c.BarBeamText = NewTextBox("BarBeamText", 10, 10, 120, true);
            c.BarGrid = NewGrid("BarGrid", 10, 40, 760, 200);
            c.BarGrid.AllowUserToAddRows = false;
            GroupColumn = NewColumn("GroupColumn", null);
            GroupColumn.ReadOnly = true;
            c.BarGrid.Columns.Add(GroupColumn);
            foreach (string name in new[] {
                cmdKiris.DecodeString(null, 'Ë', 660541012, 5), cmdKiris.DecodeString(null, '´', 660540982, 7),
                LookupCachedString(26552278, typeof(AxisNameMatcher), 4), cmdKiris.DecodeString(null, 'u', 660540898, 8),
                cmdKiris.DecodeString(null, 'ú', 660540914, 4), cmdKiris.DecodeString(null, 'Æ', 660540921, 5),
                cmdKiris.DecodeString(null, 'f', 660540945, 1), LookupCachedString(26552259, typeof(Selectors), 7),
                LookupCachedString(26552268, typeof(AksSearch), 2), LookupCachedString(26552303, typeof(Selectors), 3),
                LookupCachedString(26552315, typeof(AksFinder), 1), LookupCachedString(26552305, typeof(AksFinder), 1),
                LookupCachedString(26551825, typeof(cmdKiris), 7), LookupCachedString(26551839, typeof(cmdKiris), 6),
                LookupCachedString(26551811, typeof(cmdKiris), 0) })
                c.BarGrid.Columns.Add(NewColumn(name, name));
            c.BarGrid.CellValueChanged += OnGridCellValueChanged;
            c.BarGrid.MouseDown += OnGridRightClick;
            cellContextMenu = new ContextMenuStrip(c.components) { Name = "cellContextMenu" };
            c.ClearUiItem = NewMenuItem("ClearUiItem", "ClearUiItem", ClearUiValues);
            c.ClearAiItem = NewMenuItem("ClearAiItem", "ClearAiItem", ClearAiValues);
            c.ClearGovItem = NewMenuItem("ClearGovItem", "ClearGovItem", ClearGovValues);
            cellMenuSeparator = new ToolStripSeparator();
            c.CopyBarsItem = NewMenuItem("CopyBarsItem", "CopyBarsItem", ApplyToKirisByName);
            cellContextMenu.Items.AddRange(new ToolStripItem[] { c.ClearUiItem, c.ClearAiItem, c.ClearGovItem, cellMenuSeparator, c.CopyBarsItem });
            c.BarGrid.ContextMenuStrip = cellContextMenu;
            previewBox = new PictureBox { Name = "previewBox", Location = new Point(10, 250), Size = new Size(760, 200), SizeMode = PictureBoxSizeMode.Zoom };
            c.secondTabPage.Name = "secondTabPage";
            c.secondTabPage.Text = "secondTabPage";
            c.secondTabPage.Tag = LookupCachedString(26550631, typeof(DimStyleSourceA), 2);
            c.secondTabPage.Controls.AddRange(new Control[] { c.BarBeamText, c.BarGrid, previewBox });

            c.Tabs.Name = "Tabs";
            c.Tabs.Location = new Point(0, 28);
            c.Tabs.Size = new Size(1000, 500);
            c.Tabs.TabPages.AddRange(new[] { c.firstTabPage, DataTabPage, c.secondTabPage });

            EditMenuItem.Name = "EditMenuItem";
            EditMenuItem.Text = "EditMenuItem";
            c.CopyItem.Name = "CopyItem";
            c.CopyItem.Text = "CopyItem";
            cellCopyMenuItem.Name = "cellCopyMenuItem";
            cellCopyMenuItem.Text = "cellCopyMenuItem";
            cellPasteMenuItem.Name = "cellPasteMenuItem";
            cellPasteMenuItem.Text = "cellPasteMenuItem";
            EditMenuItem.DropDownItems.AddRange(new ToolStripItem[] { c.CopyItem, cellCopyMenuItem, cellPasteMenuItem });
            helpMenuItem.Name = "helpMenuItem";
            helpMenuItem.Text = "helpMenuItem";
            MainMenu.Name = "MainMenu";
            MainMenu.Items.AddRange(new ToolStripItem[] { EditMenuItem, helpMenuItem });

            ActionButton = NewButton("ActionButton", "ActionButton", 800, 535, SaveKirises);
            cancelButton = NewButton("cancelButton", "cancelButton", 910, 535, null);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Click += (s, e) => Close();

            Name = "KirisForm";
            Text = "KirisForm";
            ClientSize = new Size(1010, 570);
            MainMenuStrip = MainMenu;
            CancelButton = cancelButton;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { c.Tabs, ActionButton, cancelButton, MainMenu });
            Load += OnFormLoad;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        static Button NewButton(string name, string text, int x, int y, System.EventHandler click)
        {
            Button b = new Button { Name = name, Text = text, Location = new Point(x, y), Size = new Size(105, 23), UseVisualStyleBackColor = true };
            // A null handler, as for the cancel button, leaves the button with no click handler
            // here, so the caller attaches its own.
            if (click != null) b.Click += click;
            return b;
        }

        static TextBox NewTextBox(string name, int x, int y, int width, bool readOnly)
        {
            return new TextBox { Name = name, Location = new Point(x, y), Size = new Size(width, 20), ReadOnly = readOnly };
        }

        static DataGridView NewGrid(string name, int x, int y, int width, int height)
        {
            return new DataGridView { Name = name, Location = new Point(x, y), Size = new Size(width, height), RowHeadersWidth = 24, ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize };
        }

        static DataGridViewTextBoxColumn NewColumn(string name, string header)
        {
            // A null header falls back to the name, so the column shows its lookup name unless a
            // header is given.
            return new DataGridViewTextBoxColumn { Name = name, HeaderText = header ?? name, Width = 60 };
        }

        static ToolStripMenuItem NewMenuItem(string name, string text, System.EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem { Name = name, Text = text };
            item.Click += click;
            return item;
        }
    }
}
