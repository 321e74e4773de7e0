/*
 * Fills the project settings form from a project object. Assigning Project stores the result of
 * CloneProject in the shared state object, derives state.ScaleFactor from the project's UF and
 * rebuilds RandomValues from ProjectGlobals.RoundValues; reading Project returns CloneProject
 * applied to the stored project. The Load methods then copy project fields into controls, some
 * held on the form and many reached through state, turning numbers and booleans into text, check
 * states and combo indices. Every Load method reads state.Project, so the Project setter has to
 * run before any of them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANTAVO.Main
{
    public partial class fProject : Form
    {
        private double lastUnitFactor;
        private string cachedLabel;
        private int currentIndex;
        private int activeRound;
        private int columnIndex;
        private int lineCount;
        private int zoomLevel;
        /// <summary>
        /// Set to true only while the paper scale combo's text is assigned in LoadUnitFields, and
        /// reset right after that assignment.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Rebuilt as a new list each time Project is assigned, holding the entries of
        /// ProjectGlobals.RoundValues at that moment.
        /// </summary>
        public List<double> RandomValues;
        private IContainer components;
        private ToolTip toolTip;
        private TabPage revisionTab;
        private TextBox revisionSebBox;
        private Label revisionSebLabel;
        private TextBox revisionByBox;
        private Label revisionByLabel;
        private TextBox DimensionTextBox;
        private TextBox revisionNoBox;
        private Label revisionNoLabel;
        private Label revisionDateLabel;
        private TextBox revisionDateBox;
        private Label CaptionLabel;
        private TextBox EtrKancaBox;
        private Label etrKancaUnitLabel;
        private Label etrDiaLabel;
        private Label roundLabel;
        private TextBox pageTextBox;
        private TextBox RoundProx2FullBox;
        private Label languageCombo;
        private TextBox RoundValBox;
        private Label headerLabel;
        private GroupBox OptionsGroup;
        private ComboBox PriceComboBox;
        private TextBox MiddleValueBox;
        private Label FirstLabel;
        private Label SecondLabel;
        private ComboBox signFormatCombo;
        private GroupBox signGroup;
        private Label signLabel;
        private Label TitleLabel;
        private TextBox searchTextBox;
        private PictureBox previewPicture;
        private TextBox DblEtrWdBox;
        private PictureBox previewPictureB;
        private Label previewLabel;
        private CheckBox circleHorizontalCheck;
        private GroupBox circleGroup;
        private Label circleDiaLabel;
        private Label circleHLabel;
        private Label circleVLabel;
        private GroupBox etrGroup;
        private Label etrAra2Label;
        private Label etrLabelB;
        private TextBox EtrAra1Box;
        private Label etrLabelC;
        private TextBox etrTextBox;
        private TextBox PasPayKolAltBox;
        private CheckBox enabledCheck;
        private Label aderLabel;
        private Label aderLabelB;
        private Label aderKolLabel;
        private TextBox altIlAlBox;
        private Label ustIlLabel;
        private Label ustIlLabelB;
        private TextBox ustIlAlBox;
        private Label ustIlLabelC;
        private TextBox ernBox;
        private GroupBox kirGroup;
        private Label kirLabelA;
        private Label kirLabelB;
        private TextBox EtrBosBox;
        private TextBox PasPayExtBox;
        private TextBox SecGapBox;
        private Label mgYuvLabel;
        private Label mgYuvUnitLabel;
        private TextBox KirGonyeBox;
        private TabPage displayTab;
        private GroupBox displayGroup;
        private TextBox colNameTextBox;
        private ComboBox araOkuCombo;
        private Label araOkuLabel;
        private GroupBox bkmGroup;
        private CheckBox showSingleBkmCheck;
        private CheckBox showBkmTxtCheck;
        private CheckBox monDescCheck;
        private GroupBox descGroup;
        private CheckBox applyCheck;
        private Label descLabelA;
        private Label descLabelB;
        private Label bkmTxtLabel;
        private TextBox BkmTxtHtBox;
        private Label bkmTxtUnitLabel;
        private TextBox BalonScaleBox;
        private TextBox PozLblSclBox;
        private Button applyButton;
        private Label listLabel;
        private Button cancelButton;
        private ListBox randomList;
        private Panel leftPanel;
        private Panel rightPanel;
        private GroupBox panelGroup;
        private Label panelLabelA;
        private Label panelLabelB;
        private Panel bottomPanel;
        private Label panelLabelC;
        private Label tableStyleLabel;
        private TextBox KirGonyeHxBox;
        private CheckBox kirGonyeCheck;
        private CheckBox kirEtrLCheck;
        private TabPage tableTab;
        private GroupBox tableGroup;
        private Label tableLabelA;
        private Label tableLabelB;
        private GroupBox tableOptionsGroup;
        private TextBox PasPayColBox;
        private Label tableLabelC;
        private ComboBox steelCombo;
        private Button browseButton;
        private Label browseLabel;
        private ComboBox celKolCombo;
        private Label styleLabel;
        private PictureBox stylePreviewA;
        private PictureBox stylePreviewB;
        private Label styleNameLabel;
        private Label styleDescLabel;
        private TextBox PasPayKolUstBox;
        private Label styleCaptionA;
        private Label styleCaptionB;
        private static bool isPreviewReady;
        /// <summary>
        /// Holds the project being edited together with many of the form's controls, so the Load
        /// methods write to controls both directly and through this object.
        /// </summary>
        private FormatHelpers.SettingsDialog state;

        /// <summary>
        /// The shared state and the counters are set before InitializeComponent runs; ScaleFactor
        /// starts at 1 and only changes once Project is assigned.
        /// </summary>
        public fProject()
        {
            state = new FormatHelpers.SettingsDialog();
            state.ScaleFactor = 1;
            cachedLabel = "tpGN";
            activeRound = 1;
            columnIndex = 2;
            state.Precision = 3;
            lineCount = 4;
            state.Count = 5;
            zoomLevel = 6;
            InitializeComponent();
        }

        /// <summary>
        /// Both accessors pass the project through DemMetraj.fBalon.CloneProject. The setter also
        /// recomputes ScaleFactor and RandomValues, so assigning a project is what prepares the
        /// state the Load methods read.
        /// </summary>
        public CProject Project
        {
            get
            {
                return (CProject)DemMetraj.fBalon.CloneProject(state.Project, 451, '\u0186');
            }
            set
            {
                state.Project = (CProject)DemMetraj.fBalon.CloneProject(value, 79, '\n');
                // Scale is 0.01 divided by the project's UF, so UF 0.01 gives 1 and UF 0.001 gives
                // 10; a UF of zero gives infinity, because double division does not throw.
                state.ScaleFactor = 0.01 / state.Project.UF;
                // A fresh list is created on each assignment, so assigning Project twice does not
                // append the round values twice.
                RandomValues = new List<double>();
                RandomValues.AddRange(ProjectGlobals.RoundValues);
            }
        }

        /// <summary>
        /// Copies the revision data into the revision boxes and the shared name and date controls.
        /// String fields go in as they are, RevNo is formatted with ToString, and RevDate is turned
        /// into the picker's value by Utils.Int64ToDateTime.
        /// </summary>
        private void LoadRevisionFields()
        {
            // ANA TAB PAGE - REVİZYON BİLGİLERİ
            state.UnitTextBox.Text = DimensionTranslator.GetProjectString(state.Project, '\u0228', 575);
            state.QuantityTextBox.Text = fChangeProp.GetKontrolText(state.Project, '9', 2);
            revisionDateBox.Text = DimensionTranslator.GetProjectString(state.Project, ')', 49);
            revisionNoBox.Text = state.Project.RevNo.ToString();
            state.DatePicker.Value = global::Utils.Int64ToDateTime(state.Project.RevDate);
            DimensionTextBox.Text = state.Project.RevNote;
            state.NameTextBox.Text = state.Project.PaftaNo;
            revisionSebBox.Text = state.Project.RevSeb;
            revisionByBox.Text = state.Project.RevBy;
        }

        /// <summary>
        /// Selects the concrete and steel combos by the indices the helpers return and writes the
        /// numeric settings as text. ToString on a double uses the current culture, so the decimal
        /// separator follows the machine's settings. FillRandomList runs last, after these boxes
        /// are filled.
        /// </summary>
        private void LoadDimensionFields()
        {
            PriceComboBox.SelectedIndex = fChangeProp.GetBetonIndex(state.Project, '\u0365', '\u0326');
            steelCombo.SelectedIndex = ABlock.GetCelikIndex(state.Project, 79, 49);
            MiddleValueBox.Text = RebarMessages.GetProjectValue(state.Project, '\u00DE', '\u00FB').ToString();
            state.SummaryTextBox.Text = state.Project.EtrDia1.ToString();
            EtrKancaBox.Text = state.Project.EtrKanca.ToString();
            RoundValBox.Text = state.Project.RoundVal.ToString();
            RoundProx2FullBox.Text = state.Project.RoundProx2Full.ToString();
            FillRandomList();
        }

        private void LoadSignChoice()
        {
            // Both helper results are cast to int and used as combo indices, so they must lie
            // inside each combo's item range, or setting SelectedIndex throws
            // ArgumentOutOfRangeException.
            signFormatCombo.SelectedIndex = (int)App.Icons.RebarNative.GetTableType(state.Project, '\u01B1', '\u01EA');
            state.ExtraComboBox.SelectedIndex = (int)DimensionTranslator.GetMeasureLanguage(state.Project, '\u0172', 311);

            // ANA TAB PAGE - İŞARET FORMATI
            switch (state.Project.SignFormat)
            {
                // Only a SignFormat of 130 selects the second footer entry; 131 and every other
                // value, including unknown ones, fall back to index 0.
                case 130:
                    state.FooterSecondComboBox.SelectedIndex = 1;
                    break;
                case 131:
                    state.FooterSecondComboBox.SelectedIndex = 0;
                    break;
                default:
                    state.FooterSecondComboBox.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Copies the hook, stirrup, spacing, circle and double or triple stirrup settings into
        /// their boxes and check boxes, mostly as plain ToString text or direct boolean
        /// assignments.
        /// </summary>
        private void LoadStyleFields()
        {
            KirGonyeBox.Text = dpDimStyle.GetProjectValue(state.Project, 551, '\u020A').ToString();
            PasPayExtBox.Text = state.Project.PasPayExt.ToString();
            state.ScaleHintTextBox.Text = dpDimStyle.GetProjectValue(state.Project, 220, '\u00F2').ToString();
            SecGapBox.Text = state.Project.SecGap.ToString();
            EtrBosBox.Text = RebarMessages.GetProjectValue(state.Project, '\u0275', '\u0253').ToString();

            // ANA TAB PAGE - H KANCALARI
            KirGonyeHxBox.Text = state.Project.KirGonyeHx.ToString();
            state.PathSecondTextBox.Text = state.Project.KirFirkHx.ToString();
            state.PathCheckBox.Checked = state.Project.useKirFirHx;
            kirGonyeCheck.Checked = state.Project.useKirGonyeHx;

            // Only a value equal to true takes the first branch; each other value goes to the else
            // branch, which passes false and a different pair of numbers to ConfigureRadioButton.
            if (state.Project.use2h4Lc == true)
                StringTables.ConfigureRadioButton(state.ModeRadioB, true, 318, 331);
            else
                StringTables.ConfigureRadioButton(state.ModeRadioB, false, 548, 593);

            etrTextBox.Text = App.Icons.RebarNative.DecodeString(31, 7, 312221386, 19);
            EtrAra1Box.Text = fDemirTip.ReadProjectEtrAra(state.Project, '\u010C', 351).ToString();
            state.OptionsUnitTextBox.Text = state.Project.EtrAra2Min.ToString();
            state.OptionsValueTextBox.Text = fDemirTip.ReadProjectEtrAra(state.Project, '\u03B0', 996).ToString();

            state.ScaleSecondTextBox.Text = ABlock.GetAderValue(state.Project, 614, 545).ToString();
            state.ModeSecondTextBox.Text = state.Project.AderU_1.ToString();
            ernBox.Text = ABlock.GetAderValue(state.Project, 358, 302).ToString();
            PasPayKolAltBox.Text = state.Project.AderA_1.ToString();
            state.ScaleTextBox.Text = StringTables.GetAderValue(state.Project, 101, 102).ToString();
            state.ModeTextBox.Text = state.Project.AderG_1.ToString();

            state.ModeOptionCheckBox.Checked = BalonJig.GetUseSmallValue(state.Project, 249, 165);
            state.ModeCheckBox.Checked = state.Project.useFirAlt;
            enabledCheck.Checked = state.Project.useFirKonsol;

            ustIlAlBox.Text = state.Project.UstIlAl.ToString();
            altIlAlBox.Text = state.Project.AltIlAl.ToString();
            state.PathTextBox.Text = state.Project.MGYuv;

            state.OptionsCheckBox.Checked = state.Project.useCirV;
            circleHorizontalCheck.Checked = state.Project.useCirH;
            state.OptionsTextBox.Text = state.Project.cirDia.ToString();

            DblEtrWdBox.Text = state.Project.DblEtrWd.ToString();
            state.ComponentTextBox.Text = state.Project.TrpEtrWd.ToString();
            // DblEtrType 1 checks radio A and 2 checks radio B; any other value leaves both
            // unchecked.
            state.ComponentRadioA.Checked = state.Project.DblEtrType == 1;
            state.ComponentRadioB.Checked = state.Project.DblEtrType == 2;
        }

        /// <summary>
        /// Booleans map straight onto Checked. AraOku is used as the combo index without a range
        /// check, so a stored value outside the combo's items makes the assignment throw.
        /// </summary>
        private void LoadCheckFields()
        {
            state.LockCheckBox.Checked = DimensionTranslator.GetBoolProjectOption(state.Project, 929, '\u03C9');
            state.GridTextBox.Text = LayName.GetProjectValue(state.Project, 144, '\u00EE').ToString();

            araOkuCombo.SelectedIndex = state.Project.AraOku;
            showBkmTxtCheck.Checked = state.Project.ShowBkmTxt;
            showSingleBkmCheck.Checked = state.Project.ShowSingleBkm;
            state.DimensionsTextBox.Text = state.Project.KirNameTxtHt.ToString();
            state.SnapCheckBox.Checked = dpTableStyle.ShouldUseGovDesc(state.Project, 925, 1014);
            monDescCheck.Checked = PlineSeg.UsesUilDescription(state.Project, 980, '\u0381');

            state.ShowGridCheckBox.Checked = DimensionTranslator.GetBoolProjectOption(state.Project, 72, '!');
            state.AutoSizeCheckBox.Checked = state.Project.useMonDesc;
            state.FixedSizeCheckBox.Checked = state.Project.useAckDesc;
            kirEtrLCheck.Checked = state.Project.useKirEtrL;
            colNameTextBox.Text = state.Project.ColNameTxtHt.ToString();
        }

        /// <summary>
        /// Chooses the two unit combo indices by comparing ratios against a fixed table, then fills
        /// the label scale, balloon scale, paper scale and section text height boxes.
        /// </summary>
        private void LoadUnitFields()
        {
            int i = 0;
            double dim;

            // Index 0 means a ratio of 0.01, index 1 means 0.001 and index 2 means 1; the matched
            // position becomes the combo's SelectedIndex.
            double[] _neded = new double[3] { 0.01, 0.001, 1 };
            dim = state.Project.UF / state.Project.DbUnitFactor;

            // The comparison is exact equality on doubles. For example, UF 0.001 over DbUnitFactor
            // 1 gives 0.001, which matches entry 1, so i becomes 1. A ratio of 0.1 matches
            // nothing, and i stays 0. A zero DbUnitFactor gives infinity, which also matches
            // nothing.
            if (_neded[0] == dim)
                i = 0;
            else
            if (_neded[1] == dim)
                i = 1;
            else
            if (_neded[2] == dim)
                i = 2;

            state.ScaleComboBox.SelectedIndex = i;
            // This second ratio uses the value returned by RebarMessages.GetProjectValue as the
            // divisor. i is not reset, so when no entry matches, the printer combo gets the index
            // chosen for the scale combo just above.
            dim = state.Project.UF / RebarMessages.GetProjectValue(state.Project, 'p', 'W');

            if (_neded[0] == dim)
                i = 0;
            else
            if (_neded[1] == dim)
                i = 1;
            else
            if (_neded[2] == dim)
                i = 2;

            state.PrinterComboBox.SelectedIndex = i;
            PozLblSclBox.Text = LayName.GetProjectValue(state.Project, 725, '\u02A9').ToString();
            // The d suffix makes this a floating-point division, so a stored 25 is shown as 2.5
            // rather than being cut to 2.
            BalonScaleBox.Text = (state.Project.BalonScale / 10d).ToString();

            // Setting a ComboBox's Text can raise its TextChanged event, so the flag is raised
            // only around this one assignment. A handler that checks isLoading can then tell this
            // load apart from a user edit.
            isLoading = true;
            state.PaperComboBox.Text = state.Project.PaftaOlcek.ToString();
            isLoading = false;

            BkmTxtHtBox.Text = state.Project.BkmTxtHt.ToString();
        }
    }
}
