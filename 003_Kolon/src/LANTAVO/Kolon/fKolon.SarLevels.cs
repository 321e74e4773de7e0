/*
 * Works out, shows and checks the two overlap levels of a column (SarTop and SarBot) and keeps the
 * form's controls in step with model.ProjectIndex. ComputeBarLength feeds ComputeSarLevels, which
 * writes the levels into the model. ComputeSarBounds gives the minimums that ValidateInputs
 * enforces on the typed values. RefreshAllFields copies the model into every control, with
 * ShowSarValues, ShowDivisions and ShowKirElevations as its helpers. Each Kir elevation handler
 * and ApplyHeightChange changes the model, then reruns ComputeSarLevels and refreshes the
 * displayed values so the boxes match the new minimums.
 */
using System;
using System.Windows.Forms;
using LANTAVO.Main;
using Braviro.Acad;

namespace LANTAVO.Kolon
{
    public partial class fKolon : Form
    {
        #region Datagrid Kontrolleri
        /// <summary>
        /// Checks the bottom box (ConcreteTextBox) first and then the top box (LimitBox), stopping
        /// at the first failure after selecting and focusing the bad box. An empty box is rejected
        /// even when UseSarAll is on. With UseSarAll on, the computed minimums replace whatever was
        /// typed and are written back into the boxes. Otherwise a value below its minimum is
        /// rejected, so with minBot = 75 a typed 70 fails. SarBot may already be stored when the
        /// top check later fails.
        /// </summary>
        private bool ValidateInputs()
        {
            string text;
            double minTop = 0, minBot = 0, value;
            bool use = model.ProjectIndex.UseSarAll;

            // The bottom minimum reads the BarLength field, so it reflects the last
            // ComputeSarLevels run.
            ComputeSarBounds(ref minTop, ref minBot);
            text = ConcreteTextBox.Text;
            if (text == null || text.Length < 1)
            {
                MessageBox.Show(Language.GetItem("msplan1", "msg409"));
                ConcreteTextBox.SelectAll(); ConcreteTextBox.Focus();
                return false;
            }
            if (use)
            {
                model.ProjectIndex.SarBot = minBot;
                ConcreteTextBox.Text = minBot.ToString();
            }
            else
            {
                // TryParse and the ToString calls in this class both use the current culture, so
                // values written back to the boxes parse again the same way.
                if (!double.TryParse(text, out value) || value < minBot)
                {
                    MessageBox.Show(Language.GetItem("msplan1", "msg412"), Language.GetItem("msplan1", "msg410"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ConcreteTextBox.SelectAll(); ConcreteTextBox.Focus();
                    return false;
                }
                model.ProjectIndex.SarBot = value;
            }

            text = model.LimitBox.Text;
            if (text == null || text.Length < 1)
            {
                MessageBox.Show(Language.GetItem("msplan1", "msg411"));
                model.LimitBox.SelectAll(); model.LimitBox.Focus();
                return false;
            }
            if (use)
            {
                model.ProjectIndex.SarTop = minTop;
                model.LimitBox.Text = minTop.ToString();
            }
            else
            {
                if (!double.TryParse(text, out value) || value < minTop)
                {
                    MessageBox.Show(Language.GetItem("msplan1", "msg412"), Language.GetItem("msplan1", "msg410"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    model.LimitBox.SelectAll(); model.LimitBox.Focus();
                    return false;
                }
                model.ProjectIndex.SarTop = value;
            }
            return true;
        }

        /// <summary>
        /// This returns the larger of the two candidate lengths, rounded by
        /// Poz.getNextRoundedLengthCm. Which candidate is used for the first one depends
        /// on OverlapMiddle.
        /// </summary>
        private double ComputeBarLength()
        {
            double hy, enBuyuk;

            if (model.ProjectIndex.OverlapMiddle)
                hy = AssemblyResolver.AssemblyResolver2.GetSizeValue(ProjectGlobals.CurrentProject, 507, 392) * 1.25 * model.Rotation;
            else hy = AssemblyResolver.AssemblyResolver2.GetSizeValue(ProjectGlobals.CurrentProject, 225, 146) * 1.5 * model.Rotation;

            // Second candidate, e.g. AderKolCount 40, Rotation 1, BarDia 16 gives 40 * 0.1 * 1 *
            // 16 = 64, which wins over a first candidate of 60 before rounding.
            double p2 = AderKolCount * 0.1 * model.Rotation * model.ProjectIndex.BarDia;
            enBuyuk = Math.Max(hy, p2);
            return Poz.getNextRoundedLengthCm(enBuyuk);
        }

        /// <summary>
        /// Writes both overlap levels into the model from the column size and a layout value. For
        /// example, ln 300 gives 50, and A 40, B 60 gives 60, so min = 60. That is not below 50 *
        /// Rotation for Rotation 1, so SarTop = 60. With Arakat and BarLength 80, SarBot becomes
        /// 80.
        /// </summary>
        private void ComputeSarLevels()
        {
            double min, maxDim;
            // BarLength must be refreshed before the Arakat comparison below, and ComputeSarBounds
            // also relies on this stored value.
            BarLength = ComputeBarLength();
            double ln = AssemblyResolver.AssemblyResolver2.GetLayoutValue(model.ProjectIndex, 884, 839);
            maxDim = Math.Max(model.ProjectIndex.A, model.ProjectIndex.B);
            min = Math.Max(ln / 6, maxDim);
            // Floor of 50 scaled by Rotation, applied after the larger of ln/6 and the wider side.
            if (min < 50 * model.Rotation)
                min = 50 * model.Rotation;
            model.ProjectIndex.SarTop = min;
            // The bottom value is raised to BarLength only for KolonOturma.Arakat. Every other
            // seating uses the same value as the top.
            if (model.ProjectIndex.Alt == KolonOturma.Arakat)
                model.ProjectIndex.SarBot = (min > BarLength) ? min : BarLength;
            else
                model.ProjectIndex.SarBot = min;
        }

        /// <summary>
        /// This follows the same rule as ComputeSarLevels but writes to the out arguments instead
        /// of the model. Here bb includes BarLength only for KolonOturma.Arakat, and bb is never
        /// below aa.
        /// </summary>
        private void ComputeSarBounds(ref double aa, ref double bb)
        {
            double min, maxDim;
            // Layout value is read with different arguments from the one in ComputeSarLevels.
            // BarLength is not recomputed here.
            double ln = AssemblyResolver.AssemblyResolver2.GetLayoutValue(model.ProjectIndex, 556, 543);
            maxDim = Math.Max(model.ProjectIndex.A, model.ProjectIndex.B);
            min = Math.Max(ln / 6, maxDim);
            if (min < 50 * model.Rotation)
                min = 50 * model.Rotation;

            aa = min;
            bb = (model.ProjectIndex.Alt == KolonOturma.Arakat && BarLength > min) ? BarLength : min;
        }
        #endregion

        #region Özel Metodlar FCE
        /// <summary>
        /// LnBox shows the wider column side, while ToleranceBox shows Ln / 6 with no decimals.
        /// </summary>
        private void ShowSarValues()
        {
            double maxDim, ln;

            maxDim = Math.Max(model.ProjectIndex.A, model.ProjectIndex.B);
            LnBox.Text = maxDim.ToString();
            model.LimitBox.Text = model.ProjectIndex.SarTop.ToString("F3");
            // The bottom level is rounded up before display, so 62.3 shows as "63", and the top
            // keeps three decimals.
            ConcreteTextBox.Text = Math.Ceiling(model.ProjectIndex.SarBot).ToString("F0");
            ln = model.ProjectIndex.Ln / 6;
            model.ToleranceBox.Text = ln.ToString("F0");
        }

        /// <summary>
        /// Pushes every model property into its control, so it should run whenever ProjectIndex is
        /// replaced or reloaded.
        /// </summary>
        private void RefreshAllFields()
        {
            double a;

            // common properties
            model.PathBox.Text = model.ProjectIndex.PTip;
            ColumnListBox.Text = model.ProjectIndex.ColumnListText;
            DepthBox.Text = model.ProjectIndex.BenzerAdet.ToString();
            // Types other than Rectangle and Circle (the combo's items, in enum order) leave
            // UnitCombo at its previous selection.
            switch (model.ProjectIndex.Tip)
            {
                case KolonTipi.Rectangle:
                    model.UnitCombo.SelectedIndex = 0;
                    break;
                case KolonTipi.Circle:
                    model.UnitCombo.SelectedIndex = 1;
                    break;
            }
            model.ValueBox.Text = model.ProjectIndex.A.ToString();
            model.NameBox.Text = model.ProjectIndex.B.ToString();
            model.HeightBox.Text = model.ProjectIndex.H.ToString();
            // insertion elevation
            ElevationBox.Text = XStr.formatElevation(model.ProjectIndex.Elev);
            model.SizeBox.Text = model.ProjectIndex.BindNext.ToString();
            AltCombo.SelectedIndex = global::Properties.Resources2.GetIndexValue(model.ProjectIndex, 's', 66);
            GradeComboBox.SelectedIndex = global::Properties.Resources2.GetIndexValue(model.ProjectIndex, '\u03A2', 912);
            FillGrid2();

            // donati bilgileri
            a = AssemblyResolver.AssemblyResolver2.GetSizeValue(ProjectGlobals.CurrentProject, 485, 406) * 1.25;
            model.GridTextBox.Text = a.ToString("F3");

            a = AssemblyResolver.AssemblyResolver2.GetSizeValue(ProjectGlobals.CurrentProject, 1012, 903) * 1.5;
            LengthBox.Text = a.ToString("F3");

            a = AssemblyResolver.AssemblyResolver2.GetSizeValue(ProjectGlobals.CurrentProject, 407, 484);
            model.GridBox.Text = a.ToString("F3");

            // Same product as the second candidate in ComputeBarLength, shown with the label
            // explaining its terms.
            a = model.ProjectIndex.BarDia * AderKolCount * 0.1 * model.Rotation;
            model.OriginXBox.Text = a.ToString();
            model.OriginXLabel.Text = string.Format(Language.GetItem("msplan1", "msg432"), AderKolCount, model.ProjectIndex.BarDia, model.Rotation);
            model.LockCheck.Checked = model.ProjectIndex.OverlapMiddle;
            // ShowSarValues displays whatever SarTop and SarBot are already stored and does not
            // recompute them.
            ShowSarValues();
            EtrDiaBox.Text = model.ProjectIndex.EtrDia.ToString();
            AltTextBox.Text = model.ProjectIndex.Eas.ToString();
            model.SpacingBox.Text = model.ProjectIndex.Eao.ToString();
            model.OriginYBox.Text = model.ProjectIndex.EtrABA.ToString();
            model.OriginZBox.Text = model.ProjectIndex.EtrUBA.ToString();
            // Desicion param
            BarDiaBox.Text = model.ProjectIndex.BarDia.ToString();
            BarXRepBox.Text = model.ProjectIndex.BarXRep.ToString();
            model.WidthBox.Text = model.ProjectIndex.BarYRep.ToString();

            model.LayerBox.Text = model.ProjectIndex.TemelYuk.ToString();
            TemelDerBox.Text = model.ProjectIndex.TemelDer.ToString();
            model.LineBox.Text = model.ProjectIndex.Desc;
            ShowDivisions();
            ShowKirElevations();
            // This check drives ValidateInputs: when ticked, typed levels are replaced by the
            // computed minimums.
            model.EnableCheck.Checked = model.ProjectIndex.UseSarAll;
        }

        private void ShowDivisions()
        {
            model.ScaleBox.Text = model.ProjectIndex.DivX.ToString();
            model.OffsetBox.Text = model.ProjectIndex.DivY.ToString();
        }

        private void ShowNextDifferences()
        {
            model.DepthBox.Text = model.ProjectIndex.NextA.ToString();
            NextBBox.Text = model.ProjectIndex.NextB.ToString();
            model.AngleBox.Text = model.ProjectIndex.NextXDif.ToString();
            DivYBox.Text = model.ProjectIndex.NextYDif.ToString();
        }

        /// <summary>
        /// Rows 0 to 3 hold left, right, top and bottom in that order, and column 4 holds the
        /// elevation, so the grid needs at least four rows of five cells.
        /// </summary>
        private void ShowKirElevations()
        {
            dataGrid.Rows[0].Cells[4].Value = XStr.formatElevation(model.ProjectIndex.KirL.Elev);
            dataGrid.Rows[1].Cells[4].Value = XStr.formatElevation(model.ProjectIndex.KirR.Elev);
            dataGrid.Rows[2].Cells[4].Value = XStr.formatElevation(model.ProjectIndex.KirT.Elev);
            dataGrid.Rows[3].Cells[4].Value = XStr.formatElevation(model.ProjectIndex.KirB.Elev);
        }
        #endregion

        #region Kır Elevasyonları set
        /// <summary>
        /// The left, right, top and bottom handlers share one pattern. They load the column height
        /// into the unit converter, then store Elev plus the converted value when the flag holds,
        /// or 0 when it does not. After that they recompute the levels and refresh the level boxes,
        /// the grid and the preview.
        /// </summary>
        private void UpdateLeftKirElevation()
        {
            // Must be set before GetValueInMeters below, which reads model.Units.
            model.Units.CurrentValue = model.ProjectIndex.H;
            model.ProjectIndex.KirL.Elev = AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 705, 'ʇ')
                ? model.ProjectIndex.Elev + AssemblyResolver.GetValueInMeters(model.Units, '\u0010', 1)
                : 0d;
            ComputeSarLevels();
            ShowSarValues();
            ShowKirElevations();
            DrawPreview();
        }

        private void UpdateRightKirElevation()
        {
            model.Units.CurrentValue = model.ProjectIndex.H;
            model.ProjectIndex.KirR.Elev = AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 768, '͇')
                ? model.ProjectIndex.Elev + AssemblyResolver.GetValueInMeters(model.Units, 'q', 96)
                : 0d;
            ComputeSarLevels();
            ShowSarValues();
            ShowKirElevations();
            DrawPreview();
        }

        private void UpdateTopKirElevation()
        {
            model.Units.CurrentValue = model.ProjectIndex.H;
            model.ProjectIndex.KirT.Elev = AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 114, ':')
                ? model.ProjectIndex.Elev + AssemblyResolver.GetValueInMeters(model.Units, '\u0098', 137)
                : 0d;
            ComputeSarLevels();
            ShowSarValues();
            ShowKirElevations();
            DrawPreview();
        }

        private void UpdateBottomKirElevation()
        {
            model.Units.CurrentValue = model.ProjectIndex.H;
            model.ProjectIndex.KirB.Elev = AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 822, 'Ϳ')
                ? model.ProjectIndex.Elev + AssemblyResolver.GetValueInMeters(model.Units, '˛', 714)
                : 0d;
            ComputeSarLevels();
            ShowSarValues();
            ShowKirElevations();
            DrawPreview();
        }

        private void ApplyHeightChange()
        {
            // Height in the converter's units is the layout value minus Elev, times 100; for
            // example 3.2 - 0.2 gives 300.
            model.Units.CurrentValue = (AssemblyResolver.AssemblyResolver2.GetLayoutValue(model.ProjectIndex, 803, 791) - model.ProjectIndex.Elev) * 100d;
            // Exact comparison; an unchanged height returns before the levels and boxes are
            // recomputed.
            if (model.ProjectIndex.H == AssemblyResolver.GetValueInMeters(model.Units, '͔', 838))
                return;
            model.ProjectIndex.H = AssemblyResolver.GetValueInMeters(model.Units, 'Ń', 337);
            // The box gets the converter's value, such as 300, rather than H itself.
            model.HeightBox.Text = model.Units.CurrentValue.ToString();
            ComputeSarLevels();
            ShowSarValues();
        }
        #endregion
    }
}
