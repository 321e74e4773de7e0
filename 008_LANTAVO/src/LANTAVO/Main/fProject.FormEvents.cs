/*
 * Event handlers and helpers for the fProject dialog, which edits the fields of state.Project.
 * OnFormLoad fills the combo boxes, loads the project into the controls and then refreshes the
 * unit labels through ShowResults. The unit, sheet-scale and text-scale handlers write their
 * change into the project and call ShowResults again. OnOkClicked saves the project into the
 * working drawing and publishes it through ProjectGlobals. Handlers that start with an isLoading
 * check return early while that flag is true.
 */
namespace LANTAVO.Main;

using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using App.Icons;

public partial class fProject : Form
{
    void ShowResults()
    {
        string unit;
        double scale;
        string descText;
        // The project unit is cast to int and used as an index into UNTSHORT; the "as string" cast
        // yields null if that entry is not a string. The same text is then written to every unit
        // label below.
        unit = LocalizedLabels.UNTSHORT[(int)dpTableStyle.GetProjectUnit(this.state.Project, 798, 801)] as string;
        this.kirLabelA.Text = unit;
        this.etrLabelB.Text = unit;
        this.circleDiaLabel.Text = unit;
        this.state.SummaryLabel.Text = unit;
        this.state.OptionsValueLabel.Text = unit;
        this.etrAra2Label.Text = unit;
        this.state.GridLabel.Text = unit;
        this.panelLabelC.Text = unit;
        this.state.PathNoteLabel.Text = unit;
        this.state.ScaleFactorLabel.Text = unit;
        this.state.ScaleUnitLabel.Text = unit;
        this.state.TotalWeightLabel.Text = unit;
        this.mgYuvLabel.Text = unit;
        this.state.ScaleRatioLabel.Text = unit;
        this.roundLabel.Text = unit;
        this.state.TotalLabel.Text = unit;
        this.state.BrowseLabel.Text = unit;
        this.panelLabelA.Text = unit;
        this.state.FooterLabel.Text = unit;
        this.styleCaptionA.Text = unit;
        this.styleNameLabel.Text = unit;
        this.state.LayoutLabel.Text = unit;
        this.state.HeightValueLabel.Text = unit;
        this.state.HeightLabel.Text = unit;
        scale = Braviro.Acad.XStr.getReal(this.PozLblSclBox);
        // The first label receives the unit and two multiples of the box value. For example, 2.5
        // in PozLblSclBox gives 25 and 12.5.
        descText = string.Format(EtikTip.DecodeString(0L, 0, 1548109645, typeof(PositionFinderForm.NameFilter)), unit, (object)(scale * 10.0), (object)(scale * 5.0));
        this.descLabelA.Text = descText;
        // Here the multiplication by 10 happens before formatting, so the second value is half of
        // the first. For example, 3 gives 30 and 15.
        scale = Braviro.Acad.XStr.getReal(this.BalonScaleBox) * 10.0;
        descText = string.Format(EtikTip.DecodeString(14L, 3, 1548109646, typeof(BlockPlacementJig)), unit, (object)scale, (object)(scale / 2.0));
        this.descLabelB.Text = descText;
    }

    void FillTableStyles()
    {
        var length = LocalizedLabels.METTABLOS.Length;
        // Clearing first means a repeated call rebuilds the list instead of appending duplicates.
        this.signFormatCombo.Items.Clear();
        for (int i = 0; i < length; i++)
            this.signFormatCombo.Items.Add(LocalizedLabels.METTABLOS[i]);
    }

    void FillLanguages()
    {
        var length = LocalizedLabels.METLANG.Length;
        // The list is cleared before filling, for the same reason as in FillTableStyles.
        this.state.ExtraComboBox.Items.Clear();
        for (int i = 0; i < length; i++)
            this.state.ExtraComboBox.Items.Add(LocalizedLabels.METLANG[i]);
    }

    Image GetStyleImage(Control control)
    {
        Image image = null;
        // The control's name selects one of three preview images; a name that matches none of them
        // returns null.
        string name = DatabaseHelper.GetControlName(control, 104, 'e');
        if (name == RebarNative.DecodeString(25, 0, 312218648, 11))
            image = IconResources.IconImage76;
        else if (name == EtikTip.DecodeString(3L, 4, 1548109670, typeof(IconResources)))
            image = IconResources.IconImage74;
        else if (name == StringTables.DecodeString(1776712830, '\u0085', 3, null))
            image = IconResources.IconImage75;

        return image;
    }

    void OnFormLoad(object sender, EventArgs e)
    {
        // lastUnitFactor is taken from the project before any control is filled or loaded.
        this.lastUnitFactor = this.state.Project.UF;
        this.state.Tolerance = this.state.Project.PaftaOlcek;
        // The combos are filled before LoadProject, so the loaded values can select existing
        // items; ShowResults runs last so the labels match the loaded unit.
        this.FillDrawingTypes();
        this.FillUnits();
        this.FillUnitCombos();
        this.FillTableStyles();
        this.FillLanguages();
        this.FillConcreteCombos();
        this.FillSteelCombos();
        this.LoadProject();
        this.ShowResults();
    }

    void FillDrawingTypes()
    {
        {
            this.araOkuCombo.Items.Add(StringTables.DecodeString(1776712815, '\u00FA', 6, null));
            this.araOkuCombo.Items.Add(EtikTip.DecodeString(1L, 0, 1548109590, typeof(DbReacKir)));
        }

        this.araOkuCombo.Items.Add(RebarNative.DecodeString(0, 7, 312218641, 2));
    }

    void FillUnits()
    {
        this.state.FooterSecondComboBox.Items.Add(TableTemplate.DecodeString(963053891, null, 7));
        this.state.FooterSecondComboBox.Items.Add(RebarNative.DecodeString(7, 0, 312218666, 22));
    }

    void OnOkClicked(object sender, EventArgs e)
    {
        if (!this.ReadFormIntoProject())
        {
            // Setting DialogResult to None keeps the dialog open when ReadFormIntoProject rejects
            // the input, and nothing is saved.
            this.DialogResult = DialogResult.None;
            return;
        }
        this.state.Project.LastDrawingVersion = TableTemplate.DecodeString(963053416, null, 6);
        // The project is stored in the working database before the revision calls and before it
        // becomes ProjectGlobals.CurrentProject.
        CStyle.SaveXdData<string, Database, Braviro.Acad.XdBase, string>(this.state.Project, HostApplicationServices.WorkingDatabase, RebarNative.DecodeString(5, 6, 312221277, 4), EtikTip.DecodeString(7L, 5, 1548110442, typeof(DPObjectType)), 73, 51);
        global::Utils.ArxSetRevision(this.state.Project);
        global::Utils.ArxSetRevision(HostApplicationServices.WorkingDatabase);
        ProjectGlobals.CurrentProject = this.state.Project;
        ProjectGlobals.RoundValues.Clear();
        // RoundValues is cleared and refilled from RandomValues, so the global list holds only
        // this dialog's values.
        ProjectGlobals.RoundValues.AddRange(this.RandomValues);
        if (this.applyCheck.Checked)
        {
            ModifyEx.updateOlcek();
        }
        global::Utils._dntChangeGapArrorw(this.state.Project.AraOku);
    }

    void OnApplyClicked(object sender, EventArgs e)
    {
        if (isLoading)
            return;
        // The selected index is cast straight to DpUnit, so the order of the combo's items must
        // match the order of that enum.
        int index = this.state.UnitComboBox.SelectedIndex;
        if (index < 0)
            return;
        // cachedLabel is formatted before SetProjectUnits, so it holds the unit that was in effect
        // before the change.
        this.cachedLabel = string.Format(TableTemplate.DecodeString(963053885, null, 2), LocalizedLabels.UNTSHORT[(int)dpTableStyle.GetProjectUnit(this.state.Project, 588, 627)]);
        fDemirTip.SetProjectUnits(this.state.Project, (DpUnit)index, 354, '\u0172');
        // ScaleFactor is derived from the updated UF. For example, a UF of 10 gives 0.01 / 10 =
        // 0.001.
        this.state.ScaleFactor = 0.01 / this.state.Project.UF;
        this.ApplyProjectValues();
        this.ShowResults();
    }

    void OnSelectedChanged(object sender, EventArgs e)
    {
        if (isLoading)
            return;
        double sheetScale;
        if (this.state.PaperComboBox.SelectedIndex < 0)
            return;
        sheetScale = LayProp.ParseDouble(this.state.PaperComboBox.SelectedItem.ToString(), 593, '\u0258');
        // An unchanged scale returns here, so RescaleDimensions runs only when PaftaOlcek actually
        // changes.
        if (sheetScale == this.state.Project.PaftaOlcek)
            return;
        this.state.Project.PaftaOlcek = sheetScale;
        this.RescaleDimensions();
        this.ShowResults();
    }

    void OnFirstInputChanged(object sender, EventArgs e)
    {
        // Zero, negative or non-numeric text leaves the labels as they were; ShowResults runs only
        // for a positive value.
        if (!(PlineSeg.GetNumericValue(this.PozLblSclBox.Text, '\u00F2', '\u008E') > 0.0))
            return;
        this.ShowResults();
    }

    void OnSecondInputChanged(object sender, EventArgs e)
    {
        if (!(PlineSeg.GetNumericValue(this.BalonScaleBox.Text, '\u0312', '\u036E') > 0.0))
            return;
        this.ShowResults();
    }

    void OnScaleChanged(object sender, EventArgs e)
    {
        if (isLoading)
            return;
        double sheetScale = PlineSeg.GetNumericValue(this.state.PaperComboBox.Text, '\u0196', '\u01EA');
        // A scale below 1 is rejected. The user is taken to tab 6, and the paper combo's text is
        // focused and selected so it can be retyped.
        if (sheetScale < 1.0)
        {
            MessageBox.Show(RebarNative.DecodeString(4, 3, 312219676, 3));
            this.state.MainTabs.SelectedIndex = 6;
            fObjectProp.FocusControl(this.state.PaperComboBox, 611, 589);
            this.state.PaperComboBox.SelectAll();
            return;
        }
        // As in OnSelectedChanged, an equal value skips the rescale.
        if (sheetScale == this.state.Project.PaftaOlcek)
            return;
        this.state.Project.PaftaOlcek = sheetScale;
        this.RescaleDimensions();
        this.ShowResults();
    }

    void OnButtonClick(object sender, EventArgs e)
    {
        this.UpdateVisibility();
    }

    void DrawPreview(object sender, DrawToolTipEventArgs e)
    {
        var toolTipText = e.ToolTipText;
        var font = new Font(StringTables.DecodeString(1776712720, 'T', 7, null), 9f, FontStyle.Bold);
        var size = TextRenderer.MeasureText(toolTipText, font);
        int textHeight = size.Height;
        var graphics = e.Graphics;
        e.DrawBackground();
        e.DrawBorder();
        var image = GetStyleImage(e.AssociatedControl);
        // The preview box is 180 by 120 at x = 35, placed vertically from the text height with
        // integer division. For example, a height of 15 gives (190 + 15) / 2 - 60 = 42.
        var bounds = new Rectangle(35, (190 + textHeight) / 2 - 60, 180, 120);
        // GetStyleImage returns null for unknown controls, in which case only the title and the
        // separator lines are drawn.
        if (image is Image)
        {
            graphics.DrawImage(image, bounds);
        }

        // The two separator lines run from x 2 to 248, inside the 250-pixel width set in
        // OnPopupSize, just below the measured title height.
        graphics.DrawLine(DatabaseHelper.GetGrayPen('\u02FB', 748), 2, textHeight + 8, 248, textHeight + 8);
        graphics.DrawLine(Pens.White, 2, textHeight + 10, 248, textHeight + 10);
        graphics.DrawString(toolTipText, font, SystemBrushes.GrayText, 4f, 4f);
    }

    void OnPopupSize(object sender, PopupEventArgs e)
    {
        // The fixed 250 by 180 size must enclose the drawing coordinates used in DrawPreview.
        e.ToolTipSize = new Size(250, 180);
    }

    void OnResetClicked(object sender, EventArgs e)
    {
        // Defaults are applied to the current project object itself; LoadProject then shows them
        // in the controls.
        EtikTip.ApplyDefaults(this.state.Project, 1012, '\u03D7');
        this.LoadProject();
    }

    void OnNewProject(object sender, EventArgs e)
    {
        CProject project;
        if
        (
            MessageBox.Show
            (
                RebarNative.DecodeString(4, 6, 312218662, 26)
                , StringTables.DecodeString(1776710658, '\u009B', 0, null)
                , MessageBoxButtons.YesNo
                , MessageBoxIcon.Question
            ) != DialogResult.Yes
        )
        {
            return;
        }

        // A fresh CProject is passed by ref to the settings dialog; if the dialog returns false,
        // the form keeps its current project.
        project = new CProject();

        if (!global::Utils.dicGetProjectSettingsDlg(ref project))
        {
            return;
        }

        // state.Project receives the Clone result, not the instance the dialog worked on, and
        // LoadProject then shows it.
        this.state.Project = (CProject)project.Clone();
        this.LoadProject();
    }
}
