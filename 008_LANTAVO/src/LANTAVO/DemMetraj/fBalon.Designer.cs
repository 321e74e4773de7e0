namespace LANTAVO.DemMetraj
{
    using Autodesk.AutoCAD.Geometry;
    using LANTAVO.Main;
    using App.Icons;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class fBalon : Form
    {
        public CDemir Source;
        public bool _hasPoz = false;
        public Autodesk.AutoCAD.Geometry.Point2dCollection OutlinePoints;
        public bool FlipX;
        public bool FlipY;
        public Autodesk.AutoCAD.DatabaseServices.ObjectId IDREF;
        internal bool GapEnabled = true;
        internal bool IsReady;
        internal bool Accepted;
        internal bool Dirty;
        private bool showSizeB;
        private bool showSizeC;
        private bool showSizeD;
        private bool showSizeE;
        private bool showSizeF;
        private bool showSizeG;
        private bool showSizeH;
        private IContainer components;
        private List<TextBox> labelBoxes;
        private string unitText;
        private GroupBox groupBoxMain;
        private Label labelNote;
        private TextBox textBoxNote;
        private TextBox textBoxAux1;
        private TextBox textBoxAux2;
        private Label labelAux1;
        private TextBox textBoxAux3;
        private Button buttonAccept;
        private TextBox textBoxGap;
        private Label labelGap;
        private CheckBox checkBoxShowTotal;
        private Button buttonSizeF;
        private Button buttonSizeE;
        private Button buttonSizeD;
        private Button buttonSizeC;
        private TextBox textBoxLabelE;
        private Label labelSizeD;
        private TextBox textBoxLabelD;
        private Label labelSizeC;
        private Label labelAux2;
        private Button buttonAux1;
        private Button buttonSizeH;
        private Button buttonSizeG;
        private Label labelSizeG;
        private TextBox textBoxLabelG;
        private PictureBox pictureBoxShape;
        private Button buttonAux2;
        private ToolTip toolTip;
        private Button buttonAux3;
        private TextBox textBoxY2;
        private Button buttonY2;
        private TextBox textBoxY1;
        private Button buttonY1Extra;
        private Button buttonY1;
        private ComboBox comboBoxPozs;
        private Label labelPozs;
        private CheckBox checkBoxUseName;
        private Label labelAux3;
        private Label labelAux4;
        private Label labelAux5;
        private BlockPlacementJig.PlacementForm placement;

        public fBalon()
        {
            this.placement = new BlockPlacementJig.PlacementForm();
            this.Source = new CDemir();
            Point3d point = BlockPlacementJig.OriginPoint(0x1d5, 0x1ca);
            this.placement.StartPoint = point;
            Point3d point2 = BlockPlacementJig.OriginPoint(0x1c7, 0x1d8);
            this.placement.EndPoint = point2;
            this.IDREF = RebarNative.GetEmptyObjectId(0x53, '@');
            this.InitializeComponent();
            this.InitializeLabelBoxes();
            this.InitializeUnits();
        }

        private void ResetSource()
        {
            this.Source = new CDemir();
            this.Source.IncludeBOM = true;
            this.Source.ShowTotal = true;
            this.Source.PozType = RebarNative.DecodeString(4, 7, 312221287, 18);
            this.Source.Formula = FormulaType.Normal;
            StringTables.ConfigureRadioButton<RadioButton>(this.placement.SingleRadio, true, 0x265, 0x210);
            this.IsReady = false;
            this.ClassifyCommand(this.Source.PozType);
            this.ClassifyFormula(this.Source.PozType);
        }

        private void InitializeLabelBoxes()
        {
            this.labelBoxes = new List<TextBox>();
            this.labelBoxes.Add(this.placement.NoteBox);
            this.labelBoxes.Add(this.placement.RotationBox);
            this.labelBoxes.Add(this.placement.ScaleBox);
            this.labelBoxes.Add(this.textBoxLabelD);
            this.labelBoxes.Add(this.textBoxLabelE);
            this.labelBoxes.Add(this.placement.LayerBox);
            this.labelBoxes.Add(this.textBoxLabelG);
            this.labelBoxes.Add(this.placement.StyleBox);
        }

        private void UpdateControlStates()
        {
            this.Dirty = this.IsReady;
            this.Accepted = this.GapEnabled;
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.RotationLabel, this.showSizeB, 0x21f, 0x26a);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.RotationBox, this.showSizeB, 0x218, 0x26d);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.MoveDownButton, this.showSizeB, 0xb2, 0xc7);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.ApplyButton, this.showSizeB, 0x18d, 504);
            BalloonPlacementJig.SetControlVisible<Control>(this.labelSizeC, this.showSizeC, 0x197, 0x1e2);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.ScaleBox, this.showSizeC, 0x4b, 0x3e);
            BalloonPlacementJig.SetControlVisible<Control>(this.buttonSizeC, this.showSizeC, 0x3ba, 0x3cf);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.BrowseButton, this.showSizeC, 0x2e3, 0x296);
            BalloonPlacementJig.SetControlVisible<Control>(this.labelSizeD, this.showSizeD, 0x49, 0x3c);
            BalloonPlacementJig.SetControlVisible<Control>(this.textBoxLabelD, this.showSizeD, 0x2dd, 0x2a8);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.MoveUpButton, this.showSizeD, 0x36f, 0x31a);
            BalloonPlacementJig.SetControlVisible<Control>(this.buttonSizeD, this.showSizeD, 0x225, 0x250);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.ScaleLabel, this.showSizeE, 0x3c6, 0x3b3);
            BalloonPlacementJig.SetControlVisible<Control>(this.textBoxLabelE, this.showSizeE, 0x391, 0x3e4);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.ClearButton, this.showSizeE, 0x1c7, 0x1b2);
            BalloonPlacementJig.SetControlVisible<Control>(this.buttonSizeE, this.showSizeE, 0x255, 0x220);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.LayerLabel, this.showSizeF, 0x5e, 0x2b);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.LayerBox, this.showSizeF, 0x2a1, 0x2d4);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.PreviewButton, this.showSizeF, 110, 0x1b);
            BalloonPlacementJig.SetControlVisible<Control>(this.buttonSizeF, this.showSizeF, 0x1b1, 0x1c4);
            BalloonPlacementJig.SetControlVisible<Control>(this.labelSizeG, this.showSizeG, 0x91, 0xe4);
            BalloonPlacementJig.SetControlVisible<Control>(this.textBoxLabelG, this.showSizeG, 230, 0x93);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.StyleButton, this.showSizeG, 200, 0xbd);
            BalloonPlacementJig.SetControlVisible<Control>(this.buttonSizeG, this.showSizeG, 0x289, 0x2fc);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.StyleLabel, this.showSizeH, 0x19b, 0x1ee);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.StyleBox, this.showSizeH, 0x373, 0x306);
            BalloonPlacementJig.SetControlVisible<Control>(this.buttonSizeH, this.showSizeH, 0x197, 0x1e2);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.HelpButton, this.showSizeH, 0x1f, 0x6a);
            BalloonPlacementJig.SetControlVisible<Control>(this.placement.SuffixLabel, this.placement.IsConfirmed, 0x368, 0x31d);
            BalloonPlacementJig.SetControlVisible<Control>(this.textBoxY1, this.placement.IsConfirmed, 0x36c, 0x319);
            BalloonPlacementJig.SetControlVisible<Control>(this.buttonY1, this.placement.IsConfirmed, 0x3c7, 0x3b2);
            this.buttonY1Extra.Visible = this.placement.IsConfirmed;
            this.placement.PrefixLabel.Visible = this.placement.IsReversed;
            this.textBoxY2.Visible = this.placement.IsReversed;
            this.placement.CloseButton.Visible = this.placement.IsReversed;
            this.buttonY2.Visible = this.placement.IsReversed;
            this.placement.PreviewPicture.Enabled = this.GapEnabled;
            if (!this.IsReady)
            {
                this.placement.SingleRadio.Checked = true;
            }
            this.placement.MultipleRadio.Enabled = this.IsReady;
            this.buttonAccept.Visible = !this.Accepted;
            if (this.GapEnabled)
            {
                this.placement.ColorButton.Text = EtikTip.DecodeString(15L, 2, 1548111468, typeof(Metraj.IndexedPredicateFilter));
            }
            else
            {
                this.placement.ColorButton.Text = TableTemplate.DecodeString(963052889, null, 2);
            }
        }

        private void InitializeUnits()
        {
            int index = 0;
            double[] numArray = new double[] { 0.01, 0.001, 1.0 };
            double num2 = ProjectGlobals.CurrentProject.UF / ProjectGlobals.CurrentProject.DbUnitFactor;
            if (numArray[0] == num2)
            {
                index = 0;
            }
            else
            {
                if (numArray[1] == num2)
                {
                    index = 1;
                }
                if (numArray[2] == num2)
                {
                    index = 2;
                }
            }
            int num3 = (int) dpTableStyle.GetProjectUnit<CProject>(ProjectGlobals.CurrentProject, 0x1a3, 0x19c);
            this.placement.DisplayText = LocalizedLabels.UNTSHORT[num3];
            this.unitText = LocalizedLabels.UNTSHORT[index];
        }

        private void LoadFromSource()
        {
            CStyle.SetControlText<string, Control>(this.placement.DescriptionBox, this.Source.PozNo.ToString(), 326, 305);
            if (this.Source.QtyLabel != null)
            {
                CStyle.SetControlText<string, Control>(this.placement.WidthBox, this.Source.QtyLabel, 903, 1008);
            }
            else
            {
                CStyle.SetControlText<string, Control>(this.placement.WidthBox, RebarNative.DecodeString(14, 3, 312221390, 19), 373, 258);
            }
            if (ProjectGlobals.DDIAS.ContainsKey(this.Source.Dia))
            {
                object min = BalonJig.FormatString<string, object>(EtikTip.DecodeString(14L, 2, 1548111477, typeof(DPObjectType)), this.Source.Dia, 951, 1014);
                int index = dpTextStyle.FindComboItem<ComboBox, string>(this.placement.StyleCombo, min as string, 0x3f1, 0x398);
                Messages.SetSelectedIndex<ListControl>(this.placement.StyleCombo, index, 780, 851);
            }
            if (IconResources.AreTextsDifferent<string, string>(this.Source.SizeA.Text, RebarNative.DecodeString(1, 4, 312221389, 27), 'Ɯ', 'ǲ'))
            {
                CStyle.SetControlText<string, Control>(this.placement.NoteBox, this.Source.LabelA, 277, 354);
            }
            else
            {
                CStyle.SetControlText<string, Control>(this.placement.NoteBox, RebarNative.DecodeString(8, 5, 312221388, 29), 31, 104);
            }
            if (IconResources.AreTextsDifferent<string, string>(this.Source.SizeB.Text, RebarNative.DecodeString(26, 3, 312221386, 7), 'ͼ', '̒'))
            {
                CStyle.SetControlText<string, Control>(this.placement.RotationBox, this.Source.LabelB, 126, 9);
            }
            else
            {
                CStyle.SetControlText<string, Control>(this.placement.RotationBox, RebarNative.DecodeString(15, 1, 312221388, 1), 363, 284);
            }
            if (IconResources.AreTextsDifferent<string, string>(this.Source.SizeC.Text, RebarNative.DecodeString(11, 0, 312221385, 3), 'ȶ', 'ɘ'))
            {
                CStyle.SetControlText<string, Control>(this.placement.ScaleBox, this.Source.LabelC, 477, 426);
            }
            else
            {
                CStyle.SetControlText<string, Control>(this.placement.ScaleBox, RebarNative.DecodeString(29, 1, 312221388, 0), 467, 420);
            }
            if (IconResources.AreTextsDifferent<string, string>(this.Source.SizeD.Text, RebarNative.DecodeString(29, 1, 312221384, 10), 'ł', 'Ĭ'))
            {
                CStyle.SetControlText<string, Control>(this.textBoxLabelD, this.Source.LabelD, 178, 197);
            }
            else
            {
                CStyle.SetControlText<string, Control>(this.textBoxLabelD, RebarNative.DecodeString(24, 1, 312221388, 10), 757, 642);
            }
            if (IconResources.AreTextsDifferent<string, string>(this.Source.SizeE.Text, RebarNative.DecodeString(7, 0, 312221385, 21), 'Ȝ', 'ɲ'))
            {
                CStyle.SetControlText<string, Control>(this.textBoxLabelE, this.Source.LabelE, 738, 661);
            }
            else
            {
                CStyle.SetControlText<string, Control>(this.textBoxLabelE, RebarNative.DecodeString(28, 3, 312221390, 0), 41, 94);
            }
            if (IconResources.AreTextsDifferent<string, string>(this.Source.SizeF.Text, RebarNative.DecodeString(9, 1, 312221384, 23), '\u0088', 'æ'))
            {
                CStyle.SetControlText<string, Control>(this.placement.LayerBox, this.Source.LabelF, 632, 527);
            }
            else
            {
                CStyle.SetControlText<string, Control>(this.placement.LayerBox, RebarNative.DecodeString(4, 5, 312221384, 18), 266, 381);
            }
            if (IconResources.AreTextsDifferent<string, string>(this.Source.SizeG.Text, RebarNative.DecodeString(28, 1, 312221384, 24), '˅', 'ʫ'))
            {
                CStyle.SetControlText<string, Control>(this.textBoxLabelG, this.Source.LabelG, 559, 600);
            }
            else
            {
                CStyle.SetControlText<string, Control>(this.textBoxLabelG, RebarNative.DecodeString(20, 4, 312221385, 13), 23, 96);
            }
            if (IconResources.AreTextsDifferent<string, string>(this.Source.SizeH.Text, RebarNative.DecodeString(6, 2, 312221387, 7), 'ȴ', 'ɚ'))
            {
                CStyle.SetControlText<string, Control>(this.placement.StyleBox, this.Source.LabelH, 425, 478);
            }
            else
            {
                CStyle.SetControlText<string, Control>(this.placement.StyleBox, RebarNative.DecodeString(25, 2, 312221391, 25), 88, 47);
            }
            if (IconResources.AreTextsDifferent<string, string>(this.Source.Y1.Text, RebarNative.DecodeString(7, 4, 312221389, 17), 'ɳ', 'ȝ'))
            {
                CStyle.SetControlText<string, Control>(this.textBoxY1, this.Source.Y1Txt, 896, 1015);
            }
            else
            {
                CStyle.SetControlText<string, Control>(this.textBoxY1, RebarNative.DecodeString(5, 5, 312221384, 30), 907, 1020);
            }
            if (this.Source.Y2.Text != RebarNative.DecodeString(10, 2, 312221387, 9))
            {
                this.textBoxY2.Text = this.Source.Y2Txt;
            }
            else
            {
                this.textBoxY2.Text = RebarNative.DecodeString(16, 4, 312221385, 0);
            }
            if (this.Source.GapEx.UnitLen > 0.0)
            {
                this.textBoxGap.Text = this.Source.GapEx._text;
            }
            else
            {
                this.textBoxGap.Text = RebarNative.DecodeString(31, 2, 312221387, 29);
            }
            this.textBoxNote.Text = this.Source.Note;
            this.placement.SuffixBox.Text = this.Source.DemIsmi;
            this.checkBoxUseName.Checked = this.Source.UseDemIsmi;
            this.checkBoxShowTotal.Checked = this.Source.ShowTotal;
            this.placement.EnableCheck.Checked = this.Source.IncludeBOM;
            if (this.Source.IsGap)
            {
                this.placement.MultipleRadio.Checked = true;
            }
            this.comboBoxPozs.SelectedIndex = (int) this.Source.Pozs;
            this.ShowDisplayValues();
            this.ShowPreview();
        }

        public Autodesk.AutoCAD.Geometry.Point3d InsertionPoint
        {
            set
            {
                this.placement.StartPoint = value;
            }
        }
    }
}
