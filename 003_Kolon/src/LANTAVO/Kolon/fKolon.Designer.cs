using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANTAVO.Main;

namespace LANTAVO.Kolon
{
    public partial class fKolon
    {
        private TabControl Tabs;
        private DataGridViewTextBoxColumn ElevColumn;
        private ToolStripMenuItem NewMenuItem, OpenFileMenuItem, SaveFileMenuItem, LibraryTitleItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls the code uses, the ones it reaches through model included, each
        /// named after the field that holds it. The first tab holds the section, its seating
        /// (footing boxes in model.MainPanel, the next column's in ControlPanel) and the beam grid
        /// (rows left, right, top, bottom; columns image, H, B, S, level); the second the bars,
        /// stirrups and confinement zones; on the right the 300 x 300 preview with the tie
        /// options. The event each handler serves is inferred from what it does: a text box's
        /// value takes effect when the box is left (Leave; under Mono, closing a form validates
        /// every box again, which would rebuild the bars and drop the ties before OK draws), a
        /// beam cell when its edit ends. The bitmaps of the designer are not in the tree, so each
        /// picture is a blank bitmap.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            HintTip = new ToolTip(components);
            SuspendLayout();

            menuStrip = new MenuStrip { Name = "menuStrip" };
            FileMenuItem = Item("FileMenuItem", "FileMenuItem");
            NewMenuItem = Item("NewMenuItem", "NewMenuItem");
            OpenFileMenuItem = Item("OpenFileMenuItem", "OpenFileMenuItem");
            SaveFileMenuItem = Item("SaveFileMenuItem", "SaveFileMenuItem");
            ExportMenuItem = Item("ExportMenuItem", "ExportMenuItem");
            LibraryTitleItem = Item("LibraryTitleItem", "");
            LibraryTitleItem.Enabled = false;
            HelpMenuItem = Item("HelpMenuItem", "HelpMenuItem");
            ExportMenuItem.DropDownItems.Add(LibraryTitleItem);
            FileMenuItem.DropDownItems.AddRange(new ToolStripItem[] { NewMenuItem, OpenFileMenuItem, SaveFileMenuItem, new ToolStripSeparator(), ExportMenuItem });
            menuStrip.Items.AddRange(new ToolStripItem[] { FileMenuItem, HelpMenuItem });

            Tabs = new TabControl { Name = "Tabs", Location = new Point(8, 30), Size = new Size(560, 560) };
            FirstTab = new TabPage { Name = "FirstTab" };
            SecondTab = new TabPage { Name = "SecondTab" };
            Tabs.TabPages.AddRange(new[] { FirstTab, SecondTab });

            // The section.
            OptionsGroup = Group(FirstTab, "OptionsGroup", 8, 6, 536, 178);
            TitleLabel = Lbl(OptionsGroup, "TitleLabel", 10, 20);
            model.UnitCombo = Add(OptionsGroup, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "UnitCombo", 110, 18, 120);
            model.UnitCombo.Items.AddRange(new object[] { KolonTipi.Rectangle, KolonTipi.Circle });
            model.PathBox = Box(OptionsGroup, "PathBox", 240, 18, 120);
            ColumnListBox = Box(OptionsGroup, "ColumnListBox", 370, 18, 156);
            NameLabel = Lbl(OptionsGroup, "NameLabel", 10, 48);
            DepthBox = Box(OptionsGroup, "DepthBox", 110, 46, 60);
            model.WidthLabel = Lbl(OptionsGroup, "WidthLabel", 10, 76);
            model.ValueBox = Box(OptionsGroup, "ValueBox", 110, 74, 60);
            model.HeightLabel = Lbl(OptionsGroup, "HeightLabel", 180, 76);
            model.NameBox = Box(OptionsGroup, "NameBox", 280, 74, 60);
            CoverLabel = Lbl(OptionsGroup, "CoverLabel", 350, 76);
            model.CoverValueLabel = Lbl(OptionsGroup, "CoverValueLabel", 440, 76);
            model.ElevationLabel = Lbl(OptionsGroup, "ElevationLabel", 10, 104);
            model.HeightBox = Box(OptionsGroup, "HeightBox", 110, 102, 60);
            DetailsLabel = Lbl(OptionsGroup, "DetailsLabel", 180, 104);
            ElevationBox = Box(OptionsGroup, "ElevationBox", 280, 102, 60);
            UnitLabel = Lbl(OptionsGroup, "UnitLabel", 350, 104);
            StrengthUnitLabel = Lbl(OptionsGroup, "StrengthUnitLabel", 440, 104);
            RangeLabel = Lbl(OptionsGroup, "RangeLabel", 10, 132);
            model.SizeBox = Box(OptionsGroup, "SizeBox", 110, 130, 60);
            model.SectionImage = Picture(OptionsGroup, "SectionImage", 500, 130);

            // The seating: bottom (with the footing in MainPanel) and top (with the next column in
            // ControlPanel).
            OptionsGroup3 = Group(FirstTab, "OptionsGroup3", 8, 188, 536, 150);
            ClassLabel = Lbl(OptionsGroup3, "ClassLabel", 10, 20);
            AltCombo = Add(OptionsGroup3, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "AltCombo", 110, 18, 120);
            GradeLabel = Lbl(OptionsGroup3, "GradeLabel", 270, 20);
            GradeComboBox = Add(OptionsGroup3, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "GradeComboBox", 370, 18, 120);
            model.MainPanel = Add(OptionsGroup3, new Panel(), "MainPanel", 6, 46, 250, 96);
            DepthLabel = Lbl(model.MainPanel, "DepthLabel", 4, 6);
            model.LayerBox = Box(model.MainPanel, "LayerBox", 104, 4, 60);
            ValueLabel = Lbl(model.MainPanel, "ValueLabel", 4, 34);
            TemelDerBox = Box(model.MainPanel, "TemelDerBox", 104, 32, 60);
            ImageLeft = Picture(model.MainPanel, "ImageLeft", 180, 6);
            ControlPanel = Add(OptionsGroup3, new Panel(), "ControlPanel", 266, 46, 262, 96);
            CountLabel = Lbl(ControlPanel, "CountLabel", 4, 6);
            model.DepthBox = Box(ControlPanel, "model.DepthBox", 60, 4, 60);
            NextBBox = Box(ControlPanel, "NextBBox", 180, 4, 60);
            infoLabel = Lbl(ControlPanel, "infoLabel", 4, 34);
            model.AngleBox = Box(ControlPanel, "AngleBox", 60, 32, 60);
            DivYBox = Box(ControlPanel, "DivYBox", 180, 32, 60);
            BoxIcon = Picture(ControlPanel, "BoxIcon", 4, 62);

            // The four beams around the column.
            dataGrid = Add(FirstTab, new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
            }, "dataGrid", 8, 344, 536, 150);
            ImageColumn = new DataGridViewImageColumn { Name = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219061231), Width = 30 };
            NameColumn = GridColumn(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219061005));
            QuantityColumn = GridColumn(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219060998));
            LengthColumn = GridColumn(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219061019));
            ElevColumn = GridColumn("ElevColumn");
            dataGrid.Columns.AddRange(new DataGridViewColumn[] { ImageColumn, NameColumn, QuantityColumn, LengthColumn, ElevColumn });
            GridMenu = new ContextMenuStrip(components) { Name = "GridMenu" };
            GridAddItem = Item("GridAddItem", "");
            GridDeleteItem = Item("GridDeleteItem", "");
            GridCopyItem = Item("GridCopyItem", "");
            model.SaveMenu = Item("SaveMenu", "");
            GridSeparatorOne = new ToolStripSeparator { Name = "GridSeparatorOne" };
            GridPasteItem = Item("GridPasteItem", "");
            model.ExitMenu = Item("ExitMenu", "");
            GridSeparatorTwo = new ToolStripSeparator { Name = "GridSeparatorTwo" };
            GridSelectAllItem = Item("GridSelectAllItem", "");
            model.OpenMenu = Item("OpenMenu", "");
            GridClearItem = Item("GridClearItem", "");
            GridMenu.Items.AddRange(new ToolStripItem[] { GridDeleteItem, GridAddItem, GridCopyItem, model.SaveMenu, GridSeparatorOne,
                GridPasteItem, model.ExitMenu, GridSeparatorTwo, GridSelectAllItem, model.OpenMenu, GridClearItem });
            dataGrid.ContextMenuStrip = GridMenu;
            TabTitleLabel = Lbl(FirstTab, "TabTitleLabel", 8, 500);
            model.StatusLabel = Lbl(FirstTab, "StatusLabel", 200, 500);

            // Longitudinal bars.
            DetailsGroup = Group(SecondTab, "DetailsGroup", 8, 6, 536, 196);
            RebarLabel = Lbl(DetailsGroup, "RebarLabel", 10, 20);
            BarDiaBox = Box(DetailsGroup, "BarDiaBox", 110, 18, 50);
            model.DiameterLabel = Lbl(DetailsGroup, "DiameterLabel", 170, 20);
            BarYRepLabel = Lbl(DetailsGroup, "BarYRepLabel", 10, 48);
            BarXRepBox = Box(DetailsGroup, "BarXRepBox", 110, 46, 50);
            model.WidthBox = Box(DetailsGroup, "WidthBox", 170, 46, 50);
            titleLabel = Lbl(DetailsGroup, "titleLabel", 10, 76);
            model.ScaleBox = Box(DetailsGroup, "ScaleBox", 110, 74, 50);
            model.OffsetBox = Box(DetailsGroup, "OffsetBox", 170, 74, 50);
            titleLabel2 = Lbl(DetailsGroup, "titleLabel2", 270, 20);
            model.GridTextBox = Box(DetailsGroup, "GridTextBox", 370, 18, 70, true);
            LengthBox = Box(DetailsGroup, "LengthBox", 450, 18, 70, true);
            SpanLabel = Lbl(DetailsGroup, "SpanLabel", 270, 48);
            model.GridBox = Box(DetailsGroup, "GridBox", 370, 46, 70, true);
            SpanUnitLabel = Lbl(DetailsGroup, "SpanUnitLabel", 450, 48);
            model.OriginXLabel = Lbl(DetailsGroup, "OriginXLabel", 270, 76);
            model.OriginXBox = Box(DetailsGroup, "OriginXBox", 370, 102, 70, true);
            model.LockCheck = Add(DetailsGroup, new CheckBox { Enabled = false }, "LockCheck", 450, 102, 20);
            DetailsButton = Add(DetailsGroup, new Button(), "DetailsButton", 10, 160, 100);
            model.UnitField = Add(DetailsGroup, new Button(), "UnitField", 120, 160, 60);
            model.RebarImage = Picture(DetailsGroup, "RebarImage", 500, 160);

            // Stirrups and confinement zones.
            var zones = Group(SecondTab, "ZonesGroup", 8, 206, 536, 280);
            AbaEtrLabel = Lbl(zones, "AbaEtrLabel", 10, 20);
            EtrDiaBox = Box(zones, "EtrDiaBox", 110, 18, 50);
            EaoBox = Lbl(zones, "EaoBox", 170, 20);
            AltTextBox = Box(zones, "AltTextBox", 270, 18, 50);
            model.SpacingBox = Box(zones, "SpacingBox", 330, 18, 50);
            CoverLabel2 = Lbl(zones, "CoverLabel2", 10, 48);
            model.OriginYBox = Box(zones, "OriginYBox", 110, 46, 50);
            model.OriginZBox = Box(zones, "OriginZBox", 170, 46, 50);
            ConcreteLabel = Lbl(zones, "ConcreteLabel", 10, 76);
            ConcreteTextBox = Box(zones, "ConcreteTextBox", 110, 74, 70);
            model.LimitBox = Box(zones, "LimitBox", 190, 74, 70);
            model.ToleranceBox = Box(zones, "ToleranceBox", 270, 74, 70, true);
            LnBox = Box(zones, "LnBox", 350, 74, 70, true);
            model.EnableCheck = Add(zones, new CheckBox { Enabled = false }, "EnableCheck", 430, 74, 20);
            StrengthLabel = Lbl(zones, "StrengthLabel", 10, 104);
            model.LineBox = Box(zones, "LineBox", 110, 102, 330);
            CoverTitleLabel = Lbl(zones, "CoverTitleLabel", 10, 132);
            CoverButton = Add(zones, new Button(), "CoverButton", 110, 130, 100);
            StrengthButton = Add(zones, new Button(), "StrengthButton", 220, 130, 100);
            model.NoteField = Add(zones, new Button(), "NoteField", 330, 130, 60);
            model.LengthField = Add(zones, new Button(), "LengthField", 400, 130, 60);
            ExposureLabel = Lbl(zones, "ExposureLabel", 10, 160);
            model.CountLabel = Lbl(zones, "model.CountLabel", 110, 160);
            model.CoverImage = Picture(zones, "CoverImage", 500, 160);
            PreviewIcon = Picture(zones, "PreviewIcon", 500, 190);
            ExtraIcon = Picture(zones, "ExtraIcon", 500, 220);

            // The section preview, its ties and the tie menu.
            PreviewBox = Add(this, new PictureBox { BorderStyle = BorderStyle.FixedSingle }, "PreviewBox", 580, 52, 302, 302);
            InfoLabel = Lbl(this, "InfoLabel", 580, 32);
            TabMenu = new ContextMenuStrip(components) { Name = "TabMenu" };
            OpenMenuItem = Item("OpenMenuItem", "");
            model.CloseMenu = Item("CloseMenu", "");
            SaveMenuItem = Item("SaveMenuItem", "");
            TabMenu.Items.AddRange(new ToolStripItem[] { OpenMenuItem, model.CloseMenu, SaveMenuItem });
            PreviewBox.ContextMenuStrip = TabMenu;
            OptionsGroup2 = Group(this, "OptionsGroup2", 580, 360, 302, 110);
            model.OptionB = Add(OptionsGroup2, new RadioButton(), "OptionB", 10, 20, 90);
            model.OptionA = Add(OptionsGroup2, new RadioButton(), "OptionA", 105, 20, 90);
            ModeRadioButton = Add(OptionsGroup2, new RadioButton(), "ModeRadioButton", 200, 20, 90);
            ApplyButton2 = Add(OptionsGroup2, new Button(), "ApplyButton2", 10, 60, 100);
            ErrorIcon = Picture(OptionsGroup2, "ErrorIcon", 270, 70);
            Canvas = Add(this, new PictureBox { BackgroundImage = new Bitmap(16, 16), BackgroundImageLayout = ImageLayout.Stretch, Visible = false }, "Canvas", 0, 0, 16, 16);
            ApplyButton = Add(this, new Button(), "ApplyButton", 782, 560, 100);

            Controls.Add(Tabs);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
            Name = "fKolon";
            ClientSize = new Size(894, 600);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            Load += OnCalculate;
            model.UnitCombo.SelectedIndexChanged += OnClearAll;
            model.ValueBox.Leave += OnDefaultTextValidated;
            model.NameBox.Leave += OnSecondValueValidated;
            model.HeightBox.Leave += OnHeightValidated;
            ElevationBox.Leave += OnElevationValidated;
            AltCombo.SelectedIndexChanged += OnAltComboChanged;
            GradeComboBox.SelectedIndexChanged += OnUstComboChanged;
            model.DepthBox.Leave += OnLayoutChanged;
            NextBBox.Leave += OnScaleChanged;
            model.AngleBox.Leave += OnOptionChanged;
            DivYBox.Leave += OnSettingChanged;
            dataGrid.CellEndEdit += OnGridCellClick;
            dataGrid.CellMouseDown += OnGridRightClick;
            GridMenu.Opening += OnMenuOpening;
            GridClearItem.Click += OnResetDimensions;
            BarDiaBox.Leave += (s, e) => ValidateBarDia();
            BarXRepBox.Leave += ValidateDivX;
            model.WidthBox.Leave += ValidateDivY;
            model.ScaleBox.Leave += OnSizeChanged;
            model.OffsetBox.Leave += OnLocationChanged;
            PreviewBox.MouseDown += OnBarMouseDown;
            PreviewBox.MouseDoubleClick += OnMouseDown;
            OpenMenuItem.Click += OnSelectBothEtr;
            model.CloseMenu.Click += OnSelectNoneEtr;
            SaveMenuItem.Click += OnClearGrid;
            ApplyButton2.Click += ResetAll;
            NewMenuItem.Click += OnNewClick;
            OpenFileMenuItem.Click += OnSaveClick;
            SaveFileMenuItem.Click += OnCanApply;
            FileMenuItem.DropDownOpening += OnFileMenuOpening;
            ApplyButton.Click += OnOkClick;
            AcceptButton = ApplyButton;
            ResumeLayout(false);
            PerformLayout();
        }

        private static ToolStripMenuItem Item(string name, string text)
        {
            return new ToolStripMenuItem(text) { Name = name };
        }

        private static DataGridViewTextBoxColumn GridColumn(string name)
        {
            return new DataGridViewTextBoxColumn { Name = name, Width = 100 };
        }

        private static T Add<T>(Control parent, T control, string name, int x, int y, int width, int height = 0) where T : Control
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.Width = width;
            if (height > 0) control.Height = height;
            parent.Controls.Add(control);
            return control;
        }

        private static TextBox Box(Control parent, string name, int x, int y, int width, bool readOnly = false)
        {
            return Add(parent, new TextBox { ReadOnly = readOnly }, name, x, y, width);
        }

        private static Label Lbl(Control parent, string name, int x, int y)
        {
            return Add(parent, new Label { AutoSize = true }, name, x, y + 2, 90);
        }

        private static GroupBox Group(Control parent, string name, int x, int y, int width, int height)
        {
            return Add(parent, new GroupBox(), name, x, y, width, height);
        }

        private static PictureBox Picture(Control parent, string name, int x, int y)
        {
            return Add(parent, new PictureBox { BackgroundImage = new Bitmap(16, 16), BackgroundImageLayout = ImageLayout.Stretch }, name, x, y, 24, 24);
        }
    }
}
