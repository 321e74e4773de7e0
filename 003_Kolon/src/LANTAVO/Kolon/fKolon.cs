/*
 * A Windows Forms dialog that collects column and reinforcement settings and validates them into a
 * CKolon held in model.ProjectIndex. The constructor copies defaults from
 * ProjectGlobals.CurrentProject into form fields and the model, builds the controls, picks unit
 * labels and then creates the CKolon. ValidateBarDia and ValidateAndSave read text boxes in a
 * fixed order; each check that fails shows a message, selects and focuses its box and returns
 * false. ValidateAndSave writes each value as soon as it passes, so fields stored before a later
 * failure stay changed. PositionTooltip docks the Canvas picture box against a chosen control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using Braviro.Acad;

namespace LANTAVO.Kolon
{
    public partial class fKolon : Form
    {
        /// <summary>
        /// Screen points for drawing; the list is created empty in the constructor.
        /// </summary>
        private List<Point> points;

        private List<CLine> Lines;

        private List<CColEtr> Columns;

        private string Caption;

        private string DefaultText;

        private double scale;

        private IContainer components;

        private PictureBox PreviewBox;

        private GroupBox OptionsGroup3;

        private Label InfoLabel;

        private Button ApplyButton;

        private Label AbaEtrLabel;

        private PictureBox Canvas;

        private Label titleLabel2;

        private Label CoverLabel;

        private Label TitleLabel;

        private TextBox BarDiaBox;

        private Label EaoBox;

        private TextBox EtrDiaBox;

        private Label BarYRepLabel;

        private Label CoverLabel2;

        private TextBox BarXRepBox;

        private Label titleLabel;

        private ComboBox GradeComboBox;

        private Label GradeLabel;

        private ComboBox AltCombo;

        private Label ClassLabel;

        private Label CountLabel;

        private TextBox ElevationBox;

        private Label infoLabel;

        private ToolTip HintTip;

        private TextBox AltTextBox;

        private PictureBox ImageLeft;

        private PictureBox BoxIcon;

        private GroupBox OptionsGroup;

        private PictureBox PreviewIcon;

        private Label ValueLabel;

        private TextBox DivYBox;

        private PictureBox ExtraIcon;

        private PictureBox ErrorIcon;

        private TextBox NextBBox;

        private Label RangeLabel;

        private GroupBox OptionsGroup2;

        private RadioButton ModeRadioButton;

        private Button ApplyButton2;

        private MenuStrip menuStrip;

        private ToolStripMenuItem FileMenuItem;

        private ToolStripMenuItem ExportMenuItem;

        private ToolStripMenuItem HelpMenuItem;

        private TextBox DepthBox;

        private Label NameLabel;

        private Label DepthLabel;

        private TextBox TemelDerBox;

        private DataGridView dataGrid;

        private DataGridViewImageColumn ImageColumn;

        private DataGridViewTextBoxColumn NameColumn;

        private DataGridViewTextBoxColumn QuantityColumn;

        private DataGridViewTextBoxColumn LengthColumn;

        private ContextMenuStrip GridMenu;

        private ToolStripMenuItem GridAddItem;

        private ToolStripMenuItem GridDeleteItem;

        private ToolStripMenuItem GridCopyItem;

        private ToolStripSeparator GridSeparatorOne;

        private ToolStripMenuItem GridPasteItem;

        private ToolStripSeparator GridSeparatorTwo;

        private ToolStripMenuItem GridSelectAllItem;

        private ToolStripMenuItem GridClearItem;

        private ContextMenuStrip TabMenu;

        private ToolStripMenuItem OpenMenuItem;

        private ToolStripMenuItem SaveMenuItem;

        private Label TabTitleLabel;

        private Panel ControlPanel;

        private TabPage FirstTab;

        private TabPage SecondTab;

        private GroupBox DetailsGroup;

        private Button DetailsButton;

        private Label DetailsLabel;

        private Label StrengthLabel;

        private Label StrengthUnitLabel;

        private TextBox LnBox;

        private Button StrengthButton;

        private Label UnitLabel;

        private TextBox ConcreteTextBox;

        private Label ConcreteLabel;

        private TextBox LengthBox;

        private Label RebarLabel;

        private Label CoverTitleLabel;

        private Button CoverButton;

        private Label ExposureLabel;

        private TextBox ColumnListBox;

        private Label SpanLabel;

        private Label SpanUnitLabel;

        private double PasPayRatio;

        private int AderKolCount;

        private double BarLength;

        private double ReinforcementArea;

        private Point3d AnchorPoint;

        private Point3d EndPoint;

        private List<ObjectId> ObjectIds;

        private double CoverOffset;

        private double MaxValue;

        private double HookLength;

        private double Margin;

        private double Gap;

        private double BaseWidth;

        private double BaseHeight;

        private string LayerName;

        private double Offset = 0;

        /// <summary>
        /// Shared dialog state; the constructor fills its lists, dictionaries and ProjectIndex, and
        /// the validators write into ProjectIndex and read its boxes.
        /// </summary>
        private global::Properties.Resources2.DialogState model;

        public fKolon()
        {
            // The caption is the application path followed by a decoded resource string.
            Caption = ProjectGlobals.APPLPATH + AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 5, 219060819);
            model.Spacing = -1;
            // Defaults come from the current project before InitializeComponent runs, so the
            // values are already set when the controls are built.
            model.Units = new XUnits(AssemblyResolver.GetDistanceUnits<CProject>(ProjectGlobals.CurrentProject, 655, 731));
            model.Scale = ProjectGlobals.CurrentProject.PasPayCol;
            PasPayRatio = AssemblyResolver.AssemblyResolver2.GetSizeValue<CProject>(ProjectGlobals.CurrentProject, 525, 639);
            model.Rotation = AssemblyResolver.GetCmfFactor(57, 109);
            AderKolCount = ProjectGlobals.CurrentProject.AderKol;
            AnchorPoint = cmdKolon.GetOrigin(334, 376);
            EndPoint = cmdKolon.GetOrigin(604, 618);
            model.Points = new List<Point3d>();
            model.Vertices = new List<Point3d>();
            model.EntityId = cmdKolon.ResourceResolver.GetNullObjectId(7, 71);
            // Every id list and dictionary starts empty rather than null, so later code can add to
            // them without checks.
            ObjectIds = new List<ObjectId>();
            model.EntityIds = new List<ObjectId>();
            model.SelectedIds = new List<ObjectId>();
            model.HiddenIds = new List<ObjectId>();
            model.IdsByLayer = new Dictionary<string, ObjectIdCollection>();
            model.ColumnsByName = new Dictionary<string, CColEtr>();
            LayerName = ProjectGlobals.LAYS[LayName.Donati];
            model.IsLocked = global::Properties.Resources2.GetRoundCorners<CProject>(ProjectGlobals.CurrentProject, 114, '\u0007');
            // InitializeComponent must run before LoadUnits and before the CKolon is created
            // below; model.ProjectIndex is still unassigned while the controls are being built.
            InitializeComponent();
            LoadUnits();
            model.ProjectIndex = new CKolon(AssemblyResolver.GetDistanceUnits<CProject>(ProjectGlobals.CurrentProject, 788, 832));
            points = new List<Point>();
            Lines = new List<CLine>();
            model.Items = new List<CDonati>();
            Columns = new List<CColEtr>();
            // The two values start from the project; ValidateAndSave later replaces them with what
            // OriginYBox and OriginZBox hold.
            model.ProjectIndex.EtrABA = ProjectGlobals.CurrentProject.PasPayKolAlt;
            model.ProjectIndex.EtrUBA = ProjectGlobals.CurrentProject.PasPayKolUst;
        }

        /// <summary>
        /// Sets two unit labels: model.Title from the project's unit index and DefaultText from the
        /// ratio of UF to DbUnitFactor.
        /// </summary>
        private void LoadUnits()
        {
            int defaultUnitIndex = 0;
            double[] factors = new double[3]
            {
                0.01,
                1E-3,
                1.0
            };
            // For example, UF 1 and DbUnitFactor 1000 give 0.001, which matches the second entry
            // and selects index 1.
            double factor = ProjectGlobals.CurrentProject.UF / ProjectGlobals.CurrentProject.DbUnitFactor;
            // The ratio is compared for exact equality; a ratio that matches none of the three
            // entries leaves the index at 0.
            if (factors[0] == factor)
            {
                defaultUnitIndex = 0;
            }
            else if (factors[1] == factor)
            {
                defaultUnitIndex = 1;
            }
            else if (factors[2] == factor)
            {
                defaultUnitIndex = 2;
            }
            // The project's unit value is cast to int and used directly as an index into UNTSHORT.
            int unitIndex = (int)AssemblyResolver.AssemblyResolver2.GetUnits<CProject>(ProjectGlobals.CurrentProject, 'ɦ', 623);
            model.Title = LocalizedLabels.UNTSHORT[unitIndex];
            DefaultText = LocalizedLabels.UNTSHORT[defaultUnitIndex];
        }

        /// <summary>
        /// Moves Canvas next to a target control, inset from its right edge and centred on its
        /// height, then returns focus to the target.
        /// </summary>
        private void PositionTooltip(Control target)
        {
            Size size = cmdKolon.GetControlSize<Control>(Canvas, 'ʒ', 660);
            int canvasHeight = cmdKolon.ResourceResolver.GetSizeDimension(ref size, 585, 576);
            Size size2 = cmdKolon.GetControlSize<Control>(target, 'ĳ', 309);
            int targetHeight = cmdKolon.ResourceResolver.GetSizeDimension(ref size2, 650, 643);
            Point point = cmdKolon.ResourceResolver.GetControlLocation<Control>(target, '\u0383', 'Β');
            int right = cmdKolon.GetPointX(ref point, 322, 'š') + cmdKolon.ResourceResolver.GetControlWidth<Control>(target, 800, 885);
            Size size3 = cmdKolon.GetControlSize<Control>(Canvas, '̤', 802);
            // x is the target's right edge less the dimension read from Canvas's size and a
            // further 2 pixels, so Canvas sits just inside the target's right side.
            int x = right - cmdKolon.ResourceResolver.GetSizeDimension(ref size3, 65, 75) - 2;
            Point point2 = target.Location;
            // Centres Canvas on the target: with targetHeight 24 and canvasHeight 16, y is the
            // target's top plus 4. An odd difference is halved with integer division.
            int y = point2.Y + (targetHeight - canvasHeight) / 2;
            // Canvas is re-parented first, because its Location is given in the coordinates of the
            // target's parent.
            Canvas.Parent = target.Parent;
            Canvas.Location = new Point(x, y);
            Canvas.Visible = true;
            Canvas.BringToFront();
            target.Focus();
        }

        /// <summary>
        /// Parses the bar diameter and stores it only if it is a key in ProjectGlobals.DDIAS. On failure
        /// the box is selected and focused, and false is returned.
        /// </summary>
        private bool ValidateBarDia()
        {
            object diaText = AssemblyResolver.GetControlLabel<Control>(BarDiaBox, 803, 854);
            // Rejects text that is not a string, including null, and text whose parsed value is
            // below 1.
            if (!(diaText is string) || global::Properties.Resources2.ParseLength<string>(diaText as string, 'ǅ', 403) < 1)
            {
                AssemblyResolver.AssemblyResolver2.ShowMessage<string>(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 8, 219060910), '¸', '\u00AD');
                AssemblyResolver.SelectAllText<TextBoxBase>(BarDiaBox, 503, 476);
                cmdKolon.TryFocusControl<Control>(BarDiaBox, 509, 468);
                return false;
            }
            // The text is parsed a second time here, since the first parse only fed the check.
            int barDia = global::Properties.Resources2.ParseLength<string>((string)diaText, 'ŋ', 284);
            // Only diameters that are keys in DDIAS are accepted; for example, a value of at least
            // 1 that is missing from the table is refused here.
            if (!ProjectGlobals.DDIAS.ContainsKey(barDia))
            {
                AssemblyResolver.AssemblyResolver2.ShowMessage<string>(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219060898), '\u0088', '\u009D');
                BarDiaBox.SelectAll();
                BarDiaBox.Focus();
                return false;
            }
            // BarDia is only written after both checks pass. The lap it gives and the bottom zone
            // that holds the lap are then recomputed and shown, as RefreshAllFields shows them.
            model.ProjectIndex.BarDia = barDia;
            // Lap = barDia × AderKolCount × 0.1 × model.Rotation; with 16, 40 and a Rotation of
            // 1.0 this gives 64.
            model.OriginXBox.Text = (barDia * AderKolCount * 0.1 * model.Rotation).ToString();
            model.OriginXLabel.Text = string.Format(Language.GetItem("msplan1", "msg432"), AderKolCount, barDia, model.Rotation);
            // The levels must be computed before ShowSarValues displays them.
            ComputeSarLevels();
            ShowSarValues();
            return true;
        }

        /// <summary>
        /// Checks the boxes in order and stores each value in model.ProjectIndex as it passes, then
        /// defers to ValidateInputs. A false return can leave earlier fields already updated.
        /// </summary>
        private bool ValidateAndSave()
        {
            // The column list text is stored before any check, so it is kept even if a later check
            // fails.
            model.ProjectIndex.ColumnListText = AssemblyResolver.GetControlLabel<Control>(ColumnListBox, 522, 639);
            if (AssemblyResolver.GetControlLabel<Control>(DepthBox, 72, 61) == null || global::Properties.Resources2.ParseLength<string>(AssemblyResolver.GetControlLabel<Control>(DepthBox, 694, 707), 'Ű', 294) < 1)
            {
                AssemblyResolver.AssemblyResolver2.ShowMessage<string>(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 5, 219060899), 'Ȫ', 'ȿ');
                AssemblyResolver.SelectAllText<TextBoxBase>(DepthBox, 168, 131);
                cmdKolon.TryFocusControl<Control>(DepthBox, 574, 535);
                return false;
            }
            // The DepthBox value becomes BenzerAdet and has to be at least 1.
            int benzerAdet = global::Properties.Resources2.ParseLength<string>(AssemblyResolver.GetControlLabel<Control>(DepthBox, 915, 998), 'B', 21);
            if (benzerAdet < 1)
            {
                AssemblyResolver.AssemblyResolver2.ShowMessage<string>(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 2, 219060865), ' ', '5');
                AssemblyResolver.SelectAllText<TextBoxBase>(DepthBox, 588, 615);
                cmdKolon.TryFocusControl<Control>(DepthBox, 940, 901);
                return false;
            }
            model.ProjectIndex.BenzerAdet = benzerAdet;
            // SizeBox passes the same parse check but is stored as a real through GetTextReal.
            if (AssemblyResolver.GetControlLabel<Control>(model.SizeBox, 269, 376) == null || global::Properties.Resources2.ParseLength<string>(AssemblyResolver.GetControlLabel<Control>(model.SizeBox, 210, 167), '͚', 780) < 1)
            {
                AssemblyResolver.AssemblyResolver2.ShowMessage<string>(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 3, 219060901), 'ű', 'Ť');
                AssemblyResolver.SelectAllText<TextBoxBase>(model.SizeBox, 394, 417);
                cmdKolon.TryFocusControl<Control>(model.SizeBox, 657, 696);
                return false;
            }
            model.ProjectIndex.BindNext = global::Properties.Resources2.GetTextReal<TextBox>(model.SizeBox, 16, '\\');
            if (AssemblyResolver.GetControlLabel<Control>(model.LayerBox, 314, 335) == null || global::Properties.Resources2.ParseLength<string>(AssemblyResolver.GetControlLabel<Control>(model.LayerBox, 259, 374), 'ĸ', 366) < 1)
            {
                AssemblyResolver.AssemblyResolver2.ShowMessage<string>(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219060898), 'u', '`');
                AssemblyResolver.SelectAllText<TextBoxBase>(model.LayerBox, 181, 158);
                cmdKolon.TryFocusControl<Control>(model.LayerBox, 478, 503);
                return false;
            }
            // Store the value only when the column seat sits on a footing (Temel); otherwise store 0.0. The box
            // is still required above, even when its value is dropped here.
            model.ProjectIndex.TemelYuk = ((model.ProjectIndex.Alt == KolonOturma.Temel) ? global::Properties.Resources2.GetTextReal<TextBox>(model.LayerBox, 121, '5') : 0.0);
            // OriginYBox gets the parse check, then its real value replaces the EtrABA that the
            // constructor took from the project.
            if (AssemblyResolver.GetControlLabel<Control>(model.OriginYBox, 1009, 900) == null || global::Properties.Resources2.ParseLength<string>(AssemblyResolver.GetControlLabel<Control>(model.OriginYBox, 335, 314), 'ɠ', 566) < 1)
            {
                AssemblyResolver.AssemblyResolver2.ShowMessage<string>(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 3, 219060901), 'Î', 'Û');
                AssemblyResolver.SelectAllText<TextBoxBase>(model.OriginYBox, 310, 285);
                model.OriginYBox.Focus();
                return false;
            }
            model.ProjectIndex.EtrABA = XStr.getReal(model.OriginYBox);
            // OriginZBox is only checked for empty text, not for a parsable value, before it is
            // read as a real into EtrUBA.
            if (model.OriginZBox.Text == null || model.OriginZBox.Text.Length < 1)
            {
                MessageBox.Show(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 7, 219060897));
                model.OriginZBox.SelectAll();
                model.OriginZBox.Focus();
                return false;
            }
            model.ProjectIndex.EtrUBA = XStr.getReal(model.OriginZBox);
            string desc = model.LineBox.Text;
            // A missing or empty description falls back to a decoded default string.
            if (desc == null || desc.Length == 0)
            {
                desc = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 7, 219060966);
            }
            model.ProjectIndex.Desc = desc;
            // ValidateInputs is the last gate; everything above has already been written to
            // ProjectIndex whether or not it passes.
            if (!ValidateInputs())
            {
                return false;
            }
            return true;
        }
    }
}
