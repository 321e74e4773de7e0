/*
 * Loads a project's saved values into the form's controls and fills the combo boxes and list they
 * select from. The Fill methods load concrete and steel grades, unit names and random values.
 * LoadProject runs the field loaders and then RestoreControlValues, which set text and selected
 * indexes from state.Project. A selected index is only valid once its combo has its items, so the
 * Fill methods need to run first.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Main
{
    public partial class fProject : Form
    {
        void RestoreControlValues()
        {
            PasPayColBox.Text = state.Project.PasPayCol.ToString();
            state.FooterSecondTextBox.Text = state.Project.PasPayKolAlt.ToString();
            PasPayKolUstBox.Text = state.Project.PasPayKolUst.ToString();
            state.FooterTextBox.Text = state.Project.AderKol.ToString();
            // WinForms throws ArgumentOutOfRangeException if the stored index is past the items
            // added by FillConcreteCombos.
            state.FooterComboBox.SelectedIndex = state.Project.KolBetIdx;
            celKolCombo.SelectedIndex = state.Project.KolCelIdx;
        }

        void LoadProject()
        {
            LoadRevisionFields();
            LoadDimensionFields();
            LoadSignChoice();
            LoadStyleFields();
            RestoreControlValues();
            LoadCheckFields();
            LoadUnitFields();
            isLoading = true;
            // Any SelectedIndexChanged handler raised by this assignment runs while isLoading is
            // true, because the event fires synchronously.
            state.UnitComboBox.SelectedIndex = (int)dpTableStyle.GetProjectUnit(state.Project, 171, 148);
            isLoading = false;
        }

        void FillRandomList()
        {
            randomList.Items.Clear();
            ProjectGlobals.Rnds2Doubles(state.Project.RndVals, RandomValues);
            for (int i = 0; i < RandomValues.Count; i++)
            {
                randomList.Items.Add(RandomValues[i]);
            }
        }

        void FillConcreteCombos()
        {
            PriceComboBox.Items.Clear();
            PriceComboBox.Items.AddRange(CProject.CONCRT);
            state.FooterComboBox.Items.Clear();
            state.FooterComboBox.Items.AddRange(CProject.CONCRT);
        }

        void FillSteelCombos()
        {
            steelCombo.Items.Clear();
            steelCombo.Items.AddRange(CProject.STEEL);
            celKolCombo.Items.Clear();
            celKolCombo.Items.AddRange(CProject.STEEL);
        }

        void FillUnitCombos()
        {
            // All three unit combos get the same names in enum order, so an index means the same
            // unit in each; UNTNAMES needs at least one label per enum name.
            var LNAM = typeof(DpUnit).GetEnumNames().Count();
            state.UnitComboBox.Items.Clear();
            state.ScaleComboBox.Items.Clear();
            state.PrinterComboBox.Items.Clear();
            for (var J = 0; J < LNAM; J++)
            {
                state.UnitComboBox.Items.Add(LocalizedLabels.UNTNAMES[J]);
                state.ScaleComboBox.Items.Add(LocalizedLabels.UNTNAMES[J]);
                state.PrinterComboBox.Items.Add(LocalizedLabels.UNTNAMES[J]);
            }
        }
    }
}
