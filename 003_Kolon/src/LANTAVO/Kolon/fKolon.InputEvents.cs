using System;
using System.Linq;
using System.Windows.Forms;
using LANTAVO.Main;
using Properties;

namespace LANTAVO.Kolon
{
    /// <summary>
    /// Col.
    /// </summary>
    public partial class fKolon : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stores the height difference y - x first, then moves each cover piece that is flagged;
        /// the right piece depends only on hasKirR.
        /// </summary>
        void ApplyKirElevations(double x, double y)
        {
            cmdKolon.ResourceResolver.SetUnitsValue(model.Units, y - x, 62, 113);
            if (AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 16, 'Y'))
                model.ProjectIndex.KirB.Elev = model.ProjectIndex.KirB.Elev + AssemblyResolver.GetValueInMeters(model.Units, '\u0379', 872);
            if (AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 684, 'ˤ'))
                model.ProjectIndex.KirT.Elev = model.ProjectIndex.KirT.Elev + AssemblyResolver.GetValueInMeters(model.Units, 'ǈ', 473);
            if (AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 102, ' '))
                model.ProjectIndex.KirL.Elev = model.ProjectIndex.KirL.Elev + AssemblyResolver.GetValueInMeters(model.Units, '˟', 718);
            if (model.ProjectIndex.hasKirR)
                model.ProjectIndex.KirR.Elev = model.ProjectIndex.KirR.Elev + model.Units.ToMeters;
            ShowKirElevations();
        }

        /// <summary>
        /// Every bar held by a column is set back to NoStatus before the list is emptied, so no bar
        /// stays marked as used after its column is gone.
        /// </summary>
        void ResetColumns()
        {
            foreach (CColEtr column in Columns)
                foreach (CDonati item in column.Dnts)
                {
                    object found = model.Items.Find((CDonati a) => a == item);
                    if (found is CDonati) (found as CDonati).Stat = ColBarStat.NoStatus;
                }

            Columns.Clear();
            DrawPreview();
        }

        /// <summary>
        /// Bars are freed first while the columns of this type can still be found, and only then
        /// are those columns removed.
        /// </summary>
        void RemoveColumnsOfType(ColEtrType x)
        {
            foreach (CColEtr column in Columns)
            {
                if (column.Tip == x)
                {
                    foreach (CDonati item in column.Dnts)
                    {
                        object found = model.Items.Find(d => d == item);
                        if (found != null) (found as CDonati).Stat = ColBarStat.NoStatus;
                    }
                }
            }
            Columns.RemoveAll(c => c.Tip == x);
            DrawPreview();
        }

        bool HasTopKir() => AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 693, '˼') || AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 427, 'ǭ') || AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 244, '³') || model.ProjectIndex.hasKirT;

        /// <summary>
        /// Spacing picks which flag counts; values outside 0 to 3 give false.
        /// </summary>
        bool HasBottomKir()
        {
            if (model.Spacing == 0 && AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 135, 'Á')) return true;
            if (model.Spacing == 1 && AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 322, 'ą')) return true;
            if (model.Spacing == 2 && AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 744, 'ʠ')) return true;
            if (model.Spacing == 3) return model.ProjectIndex.hasKirB;
            return false;
        }

        /// <summary>
        /// For a Spacing outside 0 to 3 a new, empty SKirDim is returned rather than null.
        /// </summary>
        SKirDim GetActiveKirDim()
        {
            SKirDim dim = new SKirDim();
            switch (model.Spacing)
            {
                case 0:
                    dim = model.ProjectIndex.KirL;
                    break;
                case 1:
                    dim = model.ProjectIndex.KirR;
                    break;
                case 2:
                    dim = model.ProjectIndex.KirT;
                    break;
                case 3:
                    dim = model.ProjectIndex.KirB;
                    break;
            }
            return dim;
        }

        /// <summary>
        /// Places the active cover piece centred on the side it sits on: the offset is half the
        /// difference between the section side and the piece width, e.g. side 40 and piece 30 give
        /// 5. Passing clear = true flips the sign.
        /// </summary>
        void AdjustKirPositions(bool clear = false)
        {
            double sideA = model.ProjectIndex.A, sideB = model.ProjectIndex.B;
            double factor = 1;
            if (clear) factor = -1;
            double offset;
            // Spacing 0 and 1 are measured along side B and get a negative shift; 2 and 3 use side
            // A and a positive one. Any other Spacing leaves every S unchanged but still refills
            // the grid and redraws.
            switch (model.Spacing)
            {
                case 0:
                    offset = (sideB - model.ProjectIndex.KirL.B) / 2d;
                    model.ProjectIndex.KirL.S = -offset * factor;
                    break;
                case 1:
                    offset = (sideB - model.ProjectIndex.KirR.B) / 2d;
                    model.ProjectIndex.KirR.S = -offset * factor;
                    break;
                case 2:
                    offset = (sideA - model.ProjectIndex.KirT.B) / 2d;
                    model.ProjectIndex.KirT.S = offset * factor;
                    break;
                case 3:
                    offset = (sideA - model.ProjectIndex.KirB.B) / 2d;
                    model.ProjectIndex.KirB.S = offset * factor;
                    break;
            }
            FillGrid2();
            DrawPreview();
        }

        /// <summary>
        /// True when every bar is Covered (held by a hoop corner or a tie), and also when there
        /// are no bars.
        /// </summary>
        bool IsDonatiEmpty()
        {
            return model.Items.Count(d => d.Stat != ColBarStat.Covered) == 0;
        }

        void OnCalculate(object sender, System.EventArgs e)
        {
            LoadImagesAndLabels();
            FillGrid();
            PopulateCombos();
            RefreshAllFields();
            UpdateVisibility();

            ApplyModeState();
            UpdateMenuState();
            DrawPreview();
        }

        /// <summary>
        /// Does nothing when no unit is selected or the chosen index equals the current type.
        /// Otherwise a fresh column of the chosen type replaces the old one and lines, items and
        /// columns are all dropped.
        /// </summary>
        void OnClearAll(object sender, System.EventArgs e)
        {
            int index = cmdKolon.ResourceResolver.GetSelectedIndex(model.UnitCombo, 487, 494);
            if (index < 0) return;
            if (index == (int)model.ProjectIndex.Tip) return;

            model.ProjectIndex = new CKolon(AssemblyResolver.GetDistanceUnits(ProjectGlobals.CurrentProject, 196, 144));
            model.ProjectIndex.Tip = (KolonTipi)index;
            Lines.Clear();
            model.Items.Clear();
            Columns.Clear();

            RefreshAllFields();
            DrawPreview();
        }

        /// <summary>
        /// Zero and negative sizes are refused with a tooltip and leave side A as it was.
        /// </summary>
        void OnDefaultTextValidated(object sender, System.EventArgs e)
        {
            double newA = Resources2.GetTextReal(model.ValueBox, 883, '̿');
            if (newA <= 0)
            {
                PositionTooltip(model.ValueBox);
                return;
            }
            cmdKolon.ResourceResolver.SetVisible(Canvas, false, 772, 796);
            model.ProjectIndex.A = newA;
            UpdateScale();
            ComputeDivisions();
            RefreshBarX();
            DrawPreview();
        }

        /// <summary>
        /// Same rule as side A: only a positive value is stored in B.
        /// </summary>
        void OnSecondValueValidated(object sender, System.EventArgs e)
        {
            double newB = Resources2.GetTextReal(model.NameBox, 446, 'ǲ');
            if (newB <= 0)
            {
                PositionTooltip(model.NameBox);
                return;
            }
            cmdKolon.ResourceResolver.SetVisible(Canvas, false, 873, 881);
            model.ProjectIndex.B = newB;
            UpdateScale();
            ComputeDivisions();
            RefreshBarX();
            DrawPreview();

        }

        /// <summary>
        /// The new height must exceed the layout value, otherwise only the tooltip is shown. If the
        /// height is unchanged, nothing else happens, though the canvas has already been hidden.
        /// </summary>
        void OnHeightValidated(object sender, System.EventArgs e)
        {
            double newHeight = Resources2.GetTextReal(model.HeightBox, 149, 'Ù');
            if (newHeight <= AssemblyResolver.AssemblyResolver2.GetLayoutValue(model.ProjectIndex, 776, 829))
            {
                PositionTooltip(model.HeightBox);
                return;
            }
            cmdKolon.ResourceResolver.SetVisible(Canvas, false, 374, 366);
            double oldHeight = model.ProjectIndex.H;

            if (newHeight == oldHeight) return;

            // Yes also moves the cover elevations by the height difference before the levels are
            // recomputed; No changes only the height and the levels. Both paths end by recomputing
            // and showing the levels. A column with no height yet (below 0.1) takes the new one
            // without the question.
            if (oldHeight >= 0.1 && AssemblyResolver.AssemblyResolver2.ShowMessageWithOptions("\u206e\u2068\ue4d3\u2062\u200c", "\u202c\u2069⁹\ue118⁯"
                , System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question, 81, 115) == DialogResult.Yes)
            {
                model.ProjectIndex.H = newHeight;
                ApplyKirElevations(oldHeight, newHeight);
            }
            else
            {
                model.ProjectIndex.H = newHeight;
                ComputeSarLevels();
                ShowSarValues();
                return;
            }

            ComputeSarLevels();
            ShowSarValues();
        }

        /// <summary>
        /// Modificazione della quota del kolon tramite il rispettivo campo di testo.
        /// </summary>
        void OnElevationValidated(object sender, System.EventArgs e)
        {
            // An equal value returns early, so the field is reformatted and levels are shifted
            // only on a real change.
            double newElevation = Resources2.GetTextReal(ElevationBox, 876, '̠'), oldElevation = model.ProjectIndex.Elev;
            if (newElevation == oldElevation) 
                return;
            model.ProjectIndex.Elev = newElevation;
            ElevationBox.Text = AssemblyResolver.AssemblyResolver2.FormatElevation(newElevation, 'Ŕ', 299);
            ShiftElevations(oldElevation, newElevation);

        }

        void OnSizeChanged(object sender, System.EventArgs e) => ValidateAndSave2();

        void OnLocationChanged(object sender, System.EventArgs e) => ValidateAndSave2();

        /// <summary>
        /// A hit on a free (NoStatus) bar selects it; a hit on a bar in any other state leaves it alone. A
        /// click off every bar clears the active bars.
        /// </summary>
        void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int index = FindPointIndex(AssemblyResolver.AssemblyResolver2.GetMouseCoordinate(e, 563, 546), AssemblyResolver.AssemblyResolver2.GetMouseCoordinate(e, 310, 292));
            if (index >= 0)
            {
                if (model.Items[index].Stat == ColBarStat.NoStatus)
                    model.Items[index].Stat = ColBarStat.Selected;
            }
            else
                ResetActiveBars();
            DrawPreview();
        }
    }
}
