/*
 * Sets up the beam-axis dialog and paints the preview text on its symbol image. The constructor
 * fills a shared settings object with defaults, has Utils helpers fill the axis and beam lists
 * from what cmdKiris.GetDatabase returns, picks a default main axis and then calls LoadValues.
 * DrawPreviewImage puts a bitmap into previewBox2 and passes its Graphics to DrawKirisTexts.
 * DrawKirisTexts draws the main-axis name, two labels and four values per side, chosen by the axis
 * grid's row count and the jumpFrom row. ReadRowValues overwrites those values from grid cells,
 * but only where a tested cell holds a value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    /// <summary>
    /// Kiriş Ekşenleri Form Sınıfı
    /// </summary>
    public partial class KirisForm : Form
    {
        #region Değişkenler

        /// <summary>
        /// Public beam list, filled in the constructor by Utils.dicGetKirises.
        /// </summary>
        public List<CKiris> KIRS;
        private List<CKiris> beams;
        private List<CKesit> sections;

        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem contextMenuItem;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem RemoveMenuItem;
        private ToolStripMenuItem RenameMenuItem;
        private ComboBox axisComboBox2;
        private Label StatusLabel;
        private Button actionButton;
        private Button ActionButton;
        private PictureBox previewBox2;
        private TabPage DataTabPage;
        private MenuStrip MainMenu;
        private ToolStripMenuItem helpMenuItem;
        private DataGridViewTextBoxColumn nameColumn2;
        private DataGridViewTextBoxColumn ValueColumn;
        private DataGridViewTextBoxColumn nameColumn3;
        private DataGridViewTextBoxColumn valueColumn2;
        private Button ApplyButton;
        private TextBox valueTextBox2;
        private ComboBox AxisComboBox;
        private TextBox valueTextBox;
        private Button applyButton;
        private ContextMenuStrip contextMenu2;
        private ToolStripMenuItem rowMenuItem;
        private ToolStripSeparator MenuSeparator;
        private ToolStripSeparator rowMenuSeparatorTwo;
        private Label detailLabel;
        private TextBox nameTextBox;
        private Label unitLabel;
        private ComboBox axisComboBox;
        private Button cancelButton;
        private ToolStripMenuItem EditMenuItem;
        private DataGridView DataGrid;
        private DataGridViewTextBoxColumn GroupColumn;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewTextBoxColumn PathColumn;
        private DataGridViewTextBoxColumn ElevationColumn;
        private DataGridViewTextBoxColumn HeightColumn;
        private DataGridViewTextBoxColumn LengthColumn;
        private DataGridViewTextBoxColumn valueColumn;
        private DataGridViewTextBoxColumn indexColumn;
        private DataGridViewTextBoxColumn TypeColumn;
        private DataGridViewTextBoxColumn gridHeightColumn;
        private ContextMenuStrip cellContextMenu;
        private ToolStripSeparator cellMenuSeparator;
        private ToolStripMenuItem cellCopyMenuItem;
        private ToolStripMenuItem cellPasteMenuItem;
        private DataGridViewTextBoxColumn cellValueColumn;
        private DataGridViewComboBoxColumn cellUnitColumn;
        private DataGridViewTextBoxColumn cellNoteColumn;
        private DataGridViewTextBoxColumn cellTagColumn;
        private DataGridViewTextBoxColumn summaryColumnOne;
        private DataGridViewTextBoxColumn summaryColumnTwo;
        private DataGridViewTextBoxColumn summaryColumnThree;
        private DataGridViewCheckBoxColumn selectedCheckColumn;
        private PictureBox previewBox;

        private CKiris currentKiris;
        private CKiris firstKiris;
        private CKiris rightKiris;
        private List<CKiris> selectedBeams;
        private double ElevationFactor;
        private double baseOffset;
        private double baseOffset2;
        private double leftOffset;
        private double baseY;
        private double baseOffset3;
        private double gap;
        private double altitudeIl;
        private double scaleFactor;
        private int selectedIndex;
        private bool flipSide;
        private bool hasRightItems;
        private List<CKiris> selectedKirises;
        private List<CAks> axes;
        private List<Point3d> startPoints;
        private List<Point3d> endPoints;
        private List<double> distanceList;
        private double totalLength;
        private CKiris SelectedKiris;
        private CKiris EditedItem;
        private string NameFilter;
        private string GroupFilter;
        private List<CAks> aksList;
        private double aksOffset;
        private fCopyMainAxis.FormControls axisSettings;

        private static readonly object keyChars;
        private static readonly Array charTable;
        private static readonly Array secondResourceArray;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public KirisForm()
        {
            // Every assignment before InitializeComponent writes into this object, so it has to
            // exist first.
            axisSettings = new fCopyMainAxis.FormControls();
            axisSettings.MainAxis = cmdKiris.DecodeString(null, 'z', 660539989, 2);
            selectedBeams = new List<CKiris>();
            ElevationFactor = ProjectGlobals.CurrentProject.UF;
            axisSettings.Scale = cmdKiris.GetCmfValue('/', 6);
            // The project parameter is scaled by 0.01 and then divided by UF. For example, a
            // parameter of 250 with UF 1 gives 2.5, and with UF 100 gives 0.025. The arithmetic is
            // in double, so a UF of 0 yields an infinite or NaN value rather than an exception.
            baseOffset = 0.01 * fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 840, '\u0333') / ProjectGlobals.CurrentProject.UF;
            axisSettings.jumpTo = -1;
            axisSettings.showText = ProjectGlobals.CurrentProject.ShowBkmTxt;
            NameFilter = LookupCachedString(26551023, typeof(PointListHelper), 6);
            GroupFilter = LookupCachedString(26551019, typeof(Section), 2);
            axisSettings.active = true;
            axisSettings.mainAxisType = LookupCachedString(26551009, typeof(KirisHelper), 8);
            // With jumpFrom at -1, every branch in DrawKirisTexts that tests for a picked row
            // (jumpFrom == 1 or jumpFrom > 0) falls through to its default labels.
            axisSettings.jumpFrom = -1;
            InitializeComponent();

            // These empty containers are created before the Utils calls below, which fill them
            // instead of allocating their own.
            axisSettings.CurrentAks = new CAks();
            SelectedKiris = new CKiris();
            EditedItem = new CKiris();
            aksList = new List<CAks>();
            axisSettings.MainAxes = new List<string>();
            axisSettings.GroupNames = new List<string>();
            KIRS = new List<CKiris>();
            beams = new List<CKiris>();
            sections = new List<CKesit>();

            axisSettings.AxisPositions = new Dictionary<string, double>();
            endPoints = new List<Point3d>();
            startPoints = new List<Point3d>();

            // aksList must be filled before getMainAxisList reads it two lines down, so this order
            // matters.
            Utils.dicGetAkses(cmdKiris.GetDatabase(482, '\u01EA'), aksList);
            Utils.dicGetKirises(cmdKiris.GetDatabase(930, '\u03AA'), KIRS);
            Utils.getMainAxisList(aksList, axisSettings.MainAxes);
            // Index 1 is taken only when at least two main axes exist. For example, [A, B, C]
            // gives B. With zero or one entry, MainAxis keeps the value set at the top of the
            // constructor.
            if (axisSettings.MainAxes.Count > 1)
            {
                axisSettings.MainAxis = axisSettings.MainAxes[1];
            }

            distanceList = new List<double>();
            // Runs last, once every list and the main-axis choice are in place.
            LoadValues();
        }
        #endregion

        #region Symbol Image
        /// <summary>
        /// The texts are drawn onto the same Bitmap object that previewBox2 has just been given.
        /// </summary>
        private void DrawPreviewImage()
        {
            Bitmap image = Resources2.CharTable.Graphic25;
            previewBox2.Image = image;
            Graphics graphics = Graphics.FromImage(image);
            DrawKirisTexts(graphics);
        }
        #endregion

        #region Bilgi Metinleri
        /// <summary>
        /// Dialog Kısmındaki Örnek Yazıları sembole göre düzenleyen fonksiyon
        /// </summary>
        /// <param name="b"></param>
        private void DrawKirisTexts(Graphics b)
        {
            // An 18-point font is used for the main-axis name and the two side labels. It is
            // replaced by a 15-point italic font before the values are drawn.
            Font font = new Font(LookupCachedString(26550546, typeof(DimStyleSourceA), 6), 18f);
            SolidBrush sb = new SolidBrush(ResolveColor(338, '\u0106'));
            var sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            // Ana Eksen Adı
            if (CompareReferences<string, string>(axisSettings.MainAxis, LookupCachedString(26551017, typeof(Kiris), 0), '\u01E3', 461))
            {
                // The main-axis name is drawn centred at (54, 108), and only when the comparison
                // helper returns true.
                b.DrawString(axisSettings.MainAxis, font, sb, 54f, 108f, sf);
            }

            // This is the highest row index. For example, four rows give 3 and select the
            // lastIndex == 3 branch. Column 2 is the cell read for each side label.
            int lastIndex = axisSettings.AxisGrid.Rows.Count - 1;
            int column = 2;

            /// <summary>
            /// Örnek Açıklamlarını Sembol Sayısına Göre Getir
            /// </summary>
            string leftLabel = LookupCachedString(26551022, typeof(Kiris), 7);
            string rightLabel = LookupCachedString(26551018, typeof(Kiris), 3);
            // These starting texts are what gets drawn unless a branch below overwrites them.
            // ReadRowValues replaces a text only when its tested cell is not null.
            string leftText1 = cmdKiris.DecodeString(null, '"', 660539838, 5);
            string leftText2 = LookupCachedString(26550555, typeof(ControlHelpers), 4);
            string leftText3 = cmdKiris.DecodeString(null, '\u00D7', 660539831, 7);
            string leftText4 = LookupCachedString(26550528, typeof(KeyNameMatcher), 4);
            string rightText1 = cmdKiris.DecodeString(null, '\u00E8', 660539833, 2);
            string rightText2 = LookupCachedString(26550553, typeof(cmdKiris), 6);
            string rightText3 = cmdKiris.DecodeString(null, '\u0086', 660539828, 4);
            string rightText4 = LookupCachedString(26550530, typeof(AksFinder), 6);

            // Two rows give the same label on both sides and keep every default text. With one row
            // or an empty grid, lastIndex is 0 or -1, no branch matches, and all defaults are
            // drawn.
            if (lastIndex == 1)
            {
                leftLabel = rightLabel = LookupCachedString(26551023, typeof(ControlHelpers), 6);
            }
            else if (lastIndex == 2)
            {
                // With three rows, only jumpFrom == 1 fills the left side, using mainAxisType and
                // the four CurrentAks values. The right label changes in both cases, but the right
                // texts keep their defaults.
                if (axisSettings.jumpFrom == 1)
                {
                    leftLabel = axisSettings.mainAxisType;
                    leftText1 = axisSettings.CurrentAks.S1A.ToString();
                    leftText2 = axisSettings.CurrentAks.S2A.ToString();
                    leftText3 = axisSettings.CurrentAks.S1U.ToString();
                    leftText4 = axisSettings.CurrentAks.S2U.ToString();
                }
                else
                {
                    leftLabel = LookupCachedString(26551020, typeof(Resources2.ColorKey), 5);
                }
                rightLabel = LookupCachedString(26551016, typeof(LabelFormat), 1);
            }
            else if (lastIndex == 3)
            {
                // With four rows, any positive jumpFrom reads rows 1 and 2, whichever row was
                // actually picked.
                if (axisSettings.jumpFrom > 0)
                {
                    // The column-2 cells of the rows read here must hold a value, because ToString
                    // is called on Value without a null check.
                    leftLabel = axisSettings.AxisGrid.Rows[1].Cells[column].Value.ToString();
                    rightLabel = axisSettings.AxisGrid.Rows[2].Cells[column].Value.ToString();
                    ReadRowValues(1, ref leftText1, ref leftText2, ref leftText3, ref leftText4);
                    ReadRowValues(2, ref rightText1, ref rightText2, ref rightText3, ref rightText4);
                }
                else
                {
                    leftLabel = rightLabel = LookupCachedString(26551017, typeof(FileKey), 0);
                }
            }
            else if (lastIndex > 0)
            {
                // A local copy is used so the clamp below does not change axisSettings.jumpFrom.
                int jumpFrom = axisSettings.jumpFrom;
                // A row picked on a longer main axis stands for its last row here.
                if (jumpFrom > lastIndex)
                    jumpFrom = lastIndex;
                // When jumpFrom is the next-to-last or last row, the pair is shifted one row back. This
                // keeps the right-hand row at or below jumpFrom rather than one past it.
                if (jumpFrom >= lastIndex - 1)
                {
                    leftLabel = axisSettings.AxisGrid.Rows[jumpFrom - 1].Cells[column].Value.ToString();
                    rightLabel = axisSettings.AxisGrid.Rows[jumpFrom].Cells[column].Value.ToString();
                    ReadRowValues(jumpFrom - 1, ref leftText1, ref leftText2, ref leftText3, ref leftText4);
                    ReadRowValues(jumpFrom, ref rightText1, ref rightText2, ref rightText3, ref rightText4);
                }
                else if (jumpFrom > 0)
                {
                    // With six rows (lastIndex 5), jumpFrom 2 uses rows 2 and 3. jumpFrom 4 takes
                    // the branch above and uses rows 3 and 4. jumpFrom 7 is clamped to 5 and uses
                    // rows 4 and 5.
                    leftLabel = axisSettings.AxisGrid.Rows[jumpFrom].Cells[column].Value.ToString();
                    rightLabel = axisSettings.AxisGrid.Rows[jumpFrom + 1].Cells[column].Value.ToString();
                    ReadRowValues(jumpFrom, ref leftText1, ref leftText2, ref leftText3, ref leftText4);
                    ReadRowValues(jumpFrom + 1, ref rightText1, ref rightText2, ref rightText3, ref rightText4);
                }
                else
                {
                    leftLabel = rightLabel = LookupCachedString(26551020, typeof(Resources2.ColorKey), 5);
                }
            }

            // Both labels are centred on y = 19, with the left one at x = 149 and the right one at
            // x = 680.
            b.DrawString(leftLabel, font, sb, 149f, 19f, sf);
            b.DrawString(rightLabel, font, sb, 680f, 19f, sf);
            sf.LineAlignment = StringAlignment.Center;
            // Texts 1 and 3 end at x = 113 (left) and x = 645 (right) through far alignment. Texts
            // 2 and 4 start at x = 185 and x = 717 through near alignment. Each pair therefore
            // sits on either side of a fixed gap, with texts 1 and 2 on y = 182 and texts 3 and 4
            // on y = 55.
            sf.Alignment = StringAlignment.Far;
            font = new Font(LookupCachedString(26550544, typeof(HeaderFontKey), 4), 15f, FontStyle.Italic);
            b.DrawString(leftText1, font, sb, 113f, 182f, sf);
            b.DrawString(leftText3, font, sb, 113f, 55f, sf);
            b.DrawString(rightText1, font, sb, 645f, 182f, sf);
            b.DrawString(rightText3, font, sb, 645f, 55f, sf);
            sf.Alignment = StringAlignment.Near;
            b.DrawString(leftText2, font, sb, 185f, 182f, sf);
            b.DrawString(leftText4, font, sb, 185f, 55f, sf);
            b.DrawString(rightText2, font, sb, 717f, 182f, sf);
            b.DrawString(rightText4, font, sb, 717f, 55f, sf);
        }

        /// <summary>
        /// The parameters are passed by ref, so the caller's default or earlier text survives
        /// whenever a tested cell is null. Each of the four steps tests one cell in the given row
        /// and, only if it is set, overwrites its string with a cell's text.
        /// </summary>
        private void ReadRowValues(int row, ref string first, ref string second, ref string third, ref string fourth)
        {
            // This is the same grid DrawKirisTexts reads. The row must lie within the grid's rows,
            // or the DataGridView indexer throws.
            DataGridView grid = axisSettings.AxisGrid;

            if (grid[LookupCachedString(26550530, typeof(AxisNameChecker), 3), row].Value != null)
            {
                first = grid[LookupCachedString(26550528, typeof(ColumnTexts), 1), row].Value.ToString();
            }

            if (grid[cmdKiris.DecodeString(null, 's', 660539788, 1), row].Value != null)
            {
                second = grid[cmdKiris.DecodeString(null, '\r', 660539785, 4), row].Value.ToString();
            }

            if (grid[LookupCachedString(26550537, typeof(KirisFilter), 0), row].Value != null)
            {
                third = grid[LookupCachedString(26550540, typeof(LabelColumnName), 5), row].Value.ToString();
            }

            if (grid[cmdKiris.DecodeString(null, '{', 660539783, 2), row].Value != null)
            {
                fourth = grid[cmdKiris.DecodeString(null, 'f', 660539777, 4), row].Value.ToString();
            }
        }
        #endregion
    }
}
