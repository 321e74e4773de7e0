/*
 * Supports a Windows Forms dialog that edits the label data held in Source, lets the user place a
 * Balon in AutoCAD by dragging, and writes text into the attributes of the block reference IDREF.
 * ReadInputs copies and evaluates the form fields into Source. ValidateInput then checks the
 * values the bill of materials needs, and ShowDisplayValues refreshes the derived read-only boxes
 * and the preview. WritePozText fills IDREF's attributes from Source, and WritePozNumber writes
 * fixed headings. Both ReadInputs and ValidateInput first hide pictureBoxShape and then call
 * PlaceBesideControl to flag the field that failed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using LANTAVO.Main;
using Braviro.Acad;

namespace LANTAVO.DemMetraj
{
    public partial class fBalon : Form
    {
        #region methods

        /// <summary>
        /// Keyword and None results only change the jig's state, and the loop then calls Drag
        /// again, so the method returns only on OK (true) or Cancel (false). A status not listed in
        /// the switch also loops.
        /// </summary>
        bool RunBalloonJig(Braviro.Rebar.Balon b)
        {
            PromptResult pr = null;
            BalonJig jp = new BalonJig(b);

            while (true)
            {
                pr = Dbase.Editor.Drag(jp);
                switch (pr.Status)
                {
                    case PromptStatus.OK:
                        return true;
                    case PromptStatus.Keyword:
                        // Keywords are compared exactly. Each "Dönder" adds 45 degrees and each
                        // "Aç" adds 90 degrees to the current rotation, so two "Dönder" presses
                        // equal one "Aç". The angle keeps growing and is not wrapped.
                        string str = pr.StringResult;
                        if (str.Equals("Dönder"))
                        {
                            jp._bal.Rotation = jp._bal.Rotation + Math.PI / 4;
                        }
                        else if (str.Equals("Aç"))
                        {
                            jp._bal.Rotation = jp._bal.Rotation + Math.PI / 2;
                        }
                        break;
                    case PromptStatus.Cancel:
                        return false;
                    case PromptStatus.None:
                        // A None result toggles whether the jig uses its offset, and the next pass
                        // drags again.
                        jp.useOffset = !jp.useOffset;
                        break;
                }
            }
        }

        /// <summary>
        /// INTPOZ is written only when ShowTotal is set; otherwise it keeps whatever text it
        /// already had.
        /// </summary>
        void WritePozText()
        {
            string yazi;

            yazi = Poz.getPozText(Source);
            IDREF.modifyAttrib("POZTEXT", yazi, false);

            if (Source.ShowTotal)
            {
                yazi = EtikTip.PozText.ToString() + " " + Source.AvLent;
                IDREF.modifyAttrib("INTPOZ", yazi, false);
            }

            IDREF.modifyAttrib("STANDARDT", "----", false);
            IDREF.modifyAttrib("GDIA", Source.Note, false);

            // A PozNo of zero or less leaves ITEM empty, for example 0 gives "" and 7 gives "7".
            yazi = Source.PozNo > 0 ? Source.PozNo.ToString() : "";
            IDREF.modifyAttrib("ITEM", yazi, false);
        }

        /// <summary>
        /// Unlike WritePozText, this writes PozNo as it is, so 0 appears as "0" in INTPOZ.
        /// </summary>
        void WritePozNumber()
        {
            IDREF.modifyAttrib("POZTEXT", "MESH NO", false);
            IDREF.modifyAttrib("MESHTYPET", "MESH TYPE", false);
            IDREF.modifyAttrib("STANDARD", "STANDARD NO", false);
            IDREF.modifyAttrib("INTPOZ", Source.PozNo.ToString(), false);
        }

        /// <summary>
        /// Copies the form fields into Source in order and stops at the first field that fails,
        /// marking it with pictureBoxShape. Fields read before the failing one stay written to Source.
        /// Returns true only when every field evaluates.
        /// </summary>
        bool ReadInputs()
        {
            SBoyut sboyut = new SBoyut();

            pictureBoxShape.Visible = false;
            // If the position number does not parse, a message is shown and reading stops, so
            // PozNo and any later assignments in this block keep their previous values.
            try
            {
                Source.PozNo = int.Parse(placement.DescriptionBox.Text);
                Source.Note = textBoxNote.Text;
                Source.DemIsmi = placement.SuffixBox.Text;
                Source.UseDemIsmi = checkBoxUseName.Checked;
                Source.IncludeBOM = placement.EnableCheck.Checked;
                Source.ShowTotal = checkBoxShowTotal.Checked;
            }
            catch
            {
                MessageBox.Show("Invalid value.");
                return false;
            }

            // A failed quantity returns false without placing the marker, unlike the size fields
            // below.
            if (!Utils.evalQtyText(placement.WidthBox.Text, ref sboyut))
            {
                return false;
            }
            else
            {
                Source.QtyRep = sboyut.Multiplier;
                // The cast truncates the evaluated maximum, for example 12.7 becomes 12.
                Source.Qty = (int)sboyut.Max;
                Source.QtyLabel = placement.WidthBox.Text;
            }

            // Each size box is evaluated straight into its Source field by reference, and the
            // matching label text is stored only after evaluation succeeds.
            if (!Utils.evalText(placement.NoteBox, ref Source.SizeA))
            {
                PlaceBesideControl(placement.NoteBox);
                return false;
            }
            else
                Source.LabelA = placement.NoteBox.Text;

            if (!Utils.evalText(placement.RotationBox, ref Source.SizeB))
            {
                PlaceBesideControl(placement.RotationBox);
                return false;
            }
            else
                Source.LabelB = placement.RotationBox.Text;

            if (!Utils.evalText(placement.ScaleBox, ref Source.SizeC))
            {
                PlaceBesideControl(placement.ScaleBox);
                return false;
            }
            else
                Source.LabelC = placement.ScaleBox.Text;

            if (!Utils.evalText(textBoxLabelD, ref Source.SizeD))
            {
                PlaceBesideControl(textBoxLabelD);
                return false;
            }
            else Source.LabelD = textBoxLabelD.Text;

            if (!Utils.evalText(textBoxLabelE, ref Source.SizeE))
            {
                PlaceBesideControl(textBoxLabelE);
                return false;
            }
            else Source.LabelE = textBoxLabelE.Text;

            if (!Utils.evalText(placement.LayerBox, ref Source.SizeF))
            {
                PlaceBesideControl(placement.LayerBox);
                return false;
            }
            else Source.LabelF = placement.LayerBox.Text;

            if (!Utils.evalText(textBoxLabelG, ref Source.SizeG))
            {
                PlaceBesideControl(textBoxLabelG);
                return false;
            }
            else Source.LabelG = textBoxLabelG.Text;

            if (!Utils.evalText(placement.StyleBox, ref Source.SizeH))
            {
                PlaceBesideControl(placement.StyleBox);
                return false;
            }
            else
                Source.LabelH = placement.StyleBox.Text;

            if (!Utils.evalText(textBoxY1, ref Source.Y1))
            {
                PlaceBesideControl(textBoxY1);
                return false;
            }
            else Source.Y1Txt = textBoxY1.Text;

            if (!Utils.evalText(textBoxY2, ref Source.Y2))
            {
                PlaceBesideControl(textBoxY2);
                return false;
            }
            else Source.Y2Txt = textBoxY2.Text;

            // A failed gap value also returns without placing the marker.
            if (!Utils.evalText(textBoxGap, ref Source.GapEx))
            {
                return false;
            }

            Source.IsGap = placement.MultipleRadio.Checked;

            int i2 = comboBoxPozs.SelectedIndex;
            // SelectedIndex is -1 when nothing is chosen, which falls back to the first EtiketTipi
            // value, 0.
            Source.Pozs = (EtiketTipi)(i2 < 0 ? 0 : i2);
            return true;
        }

        /// <summary>
        /// Only the read-only boxes, the mass box and the preview change here; Source is read, not
        /// written.
        /// </summary>
        void ShowDisplayValues()
        {
            double mass;

            textBoxAux1.Text = Source.PozType;
            textBoxAux2.Text = Source.ALenT;
            textBoxAux3.Text = Source.TLenT;
            // The mass box is updated only when DDIAS has an entry for the diameter; otherwise it
            // keeps its previous text. For example, TotLen 1200, UF 0.01 and a DDIAS value of
            // 0.617 give 7.404, shown as "7.40".
            if (ProjectGlobals.DDIAS.ContainsKey(Source.Dia))
            {
                mass = Source.TotLen * ProjectGlobals.CurrentProject.UF * ProjectGlobals.DDIAS[Source.Dia];
                placement.ColorBox.Text = mass.ToString("F2");
            }
            ShowPreview();
        }

        bool ValidateInput()
        {
            pictureBoxShape.Visible = false;

            // An overlong bar only raises a warning and does not make validation fail.
            if (Source.AvLen > ProjectGlobals.CurrentProject.TamBoyCm)
            {
                MessageBox.Show(
                    string.Format("Bar length exceeds the maximum of {0} {1}.",
                        ProjectGlobals.CurrentProject.TamBoyCm,
                        LocalizedLabels.UNTSHORT[(int)ProjectGlobals.CurrentProject.Units]),
                    Properties.Resources.fDemSiniri_FLB_Warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // When the label is left out of the bill of materials, the quantity, diameter and
            // total length checks are skipped.
            if (!Source.IncludeBOM)
                return true;

            // Checks run in order, and only the first failing field is focused and marked.
            if (Source.Qty < 1)
            {
                placement.WidthBox.SelectAll();
                placement.WidthBox.Focus();
                PlaceBesideControl(placement.WidthBox);
                return false;
            }

            if (Source.Dia <= 0)
            {
                placement.StyleCombo.Focus();
                PlaceBesideControl(placement.StyleCombo);
                return false;
            }

            if (Source.TotLen <= 0)
            {
                MessageBox.Show("Total length must be greater than zero.",
                    Properties.Resources.fDemSiniri_FLB_Warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves pictureBoxShape into the control's parent so the coordinates match. It is placed
        /// right-aligned inside the control with a 2-pixel margin and centred vertically, for
        /// example control at Y 40 with height 20 and box height 16 gives Y 42.
        /// </summary>
        void PlaceBesideControl(Control c)
        {
            int h = pictureBoxShape.Size.Height;
            int h2 = c.Size.Height;
            // For example, a control at X 100 with width 80 and a 16-pixel box gives X 162.
            int width = c.Location.X + c.Width - pictureBoxShape.Size.Width - 2;
            int _y = c.Location.Y + (h2 - h) / 2;
            pictureBoxShape.Parent = c.Parent;
            pictureBoxShape.Location = new Point(width, _y);
            pictureBoxShape.Visible = true;
            // The box lies inside the control's bounds within the same parent, so it is brought
            // forward to draw over the control.
            pictureBoxShape.BringToFront();
        }

        #endregion
    }
}
