/*
 * Handles the beam editing form's actions and preview: clearing or copying reinforcement values
 * across the selected beams, saving them to the drawing, loading project parameters, fitting
 * dimension styles, and painting a diagram of the selected beam. Each edit handler changes fields
 * on every beam in selectedKirises and then calls Update_KirisLayer, and most also redraw the
 * preview. DrawPreview picks a diagram from the selected beam's two support types and passes its
 * index to the drawing helpers, which position their output by that index. Saving closes the form
 * before the main axis update, the dictionary write of selectedKirises and a full redraw.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

using Braviro;
using Braviro.Acad;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Zeroes the ui diameters and quantities on every selected beam. DrawCrossSection draws ui
        /// bars only for a positive quantity, so the top lines disappear from the refreshed
        /// preview.
        /// </summary>
        void ClearUiValues(Object sender, EventArgs e)
        {
            foreach (CKiris kk in selectedKirises)
            {
                kk.uiLDia = kk.uiLQty = kk.uiRDia = kk.uiRQty = 0;
            }
            Update_KirisLayer();
            DrawPreview();
        }
        /// <summary>
        /// Same pattern for the ai fields, which DrawCrossSection draws as the bottom lines.
        /// </summary>
        void ClearAiValues(Object sender, EventArgs e)
        {
            foreach (CKiris kk in selectedKirises)
            {
                kk.aiLQty = kk.aiLDia = kk.aiRQty = kk.aiRDia = 0;
            }
            Update_KirisLayer();
            DrawPreview();
        }
        /// <summary>
        /// Zeroes the gov quantity, NOR and diameter on every selected beam, then refreshes the
        /// layer and the preview.
        /// </summary>
        void ClearGovValues(Object sender, EventArgs e)
        {
            foreach (CKiris kk in selectedKirises)
            {
                kk.govQty = kk.govNOR = kk.govDia = 0;
            }
            Update_KirisLayer();
            DrawPreview();
        }
        void ApplyToKirisByName(Object sender, EventArgs e)
        {
            // The source beam is found through the Tag of the grid row at BarRow. That Tag must
            // hold an int index into beams, or the cast throws.
            int indx = (int)axisSettings.BarGrid.Rows[axisSettings.BarRow].Tag;
            CKiris orgn = beams[indx];
            foreach (CKiris kk in selectedKirises)
            {
                // Beams for which the name check against the source returns true keep their
                // values. All other beams receive the fifteen reinforcement fields below.
                if (KirisMessages.ContainsText(kk.Name, orgn.Name, 72, 110))
                    continue;
                kk.monDia = orgn.monDia;
                kk.monQty = orgn.monQty;
                kk.ackDia = orgn.ackDia;
                kk.ackQty = orgn.ackQty;
                kk.aiLDia = orgn.aiLDia;
                kk.aiLQty = orgn.aiLQty;
                kk.aiRDia = orgn.aiRDia;
                kk.aiRQty = orgn.aiRQty;
                kk.govDia = orgn.govDia;
                kk.govNOR = orgn.govNOR;
                kk.govQty = orgn.govQty;
                kk.uiLDia = orgn.uiLDia;
                kk.uiLQty = orgn.uiLQty;
                kk.uiRDia = orgn.uiRDia;
                kk.uiRQty = orgn.uiRQty;
            }
            // Only the layer is refreshed here; unlike the clear handlers, this handler does not
            // redraw the preview.
            Update_KirisLayer();
        }
        void SaveKirises(Object sender, EventArgs e)
        {
            // The system refresh runs while the form is still open. The form is then hidden and
            // closed with an Ignore result before the project and drawing are updated.
            RefreshSistem();
            this.Hide();

            this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.Close();

            LANTAVO.Main.ProjectGlobals.CurrentProject.LastDrawingVersion = cmdKiris.DecodeString(null, 'ô', 660539630, 3);

            UpdateMainAxis();
            // Writes the selected beams into the database dictionary after the main axis update;
            // DrawAll then redraws.
            Utils.dicWrtKirises(Dbase.Database, selectedKirises);
            DrawAll();
        }
        void OnStyleComboChanged(object sender, EventArgs e)
        {
            // With no style chosen, nothing is copied, which also covers a cleared combo box.
            if (axisComboBox2.SelectedItem == null)
                return;
            CopyDestinations();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the settings container's components are released, and only on an explicit
                // dispose; the base form handles the rest.
                if (axisSettings.components != null)
                {
                    axisSettings.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        void LoadProjectSettings()
        {
            #region Calculated parameters

            axisSettings.Cover = fCopyMainAxis.ReadProjectParameter(LANTAVO.Main.ProjectGlobals.CurrentProject, 477, 'Ƥ');
            gap = LANTAVO.Main.ProjectGlobals.CurrentProject.PasPayExt;
            axisSettings.MaxLength = fCopyMainAxis.ReadProjectParameter(LANTAVO.Main.ProjectGlobals.CurrentProject, 941, 'ϗ');

            // Each height uses the project value when its flag is set, and otherwise twice the
            // cover: a cover of 25 gives 50.
            axisSettings.MFB2 = (LANTAVO.Main.ProjectGlobals.CurrentProject.useKirGonyeHx) ? LANTAVO.Main.ProjectGlobals.CurrentProject.KirGonyeHx : 2 * axisSettings.Cover;
            axisSettings.MFH = (LANTAVO.Main.ProjectGlobals.CurrentProject.useKirFirHx) ? LANTAVO.Main.ProjectGlobals.CurrentProject.KirFirkHx : 2 * axisSettings.Cover;

            ElevationFactor = LANTAVO.Main.ProjectGlobals.CurrentProject.UF;
            axisSettings.Scale = cmdKiris.GetCmfValue('+', 2);

            altitudeIl = LANTAVO.Main.ProjectGlobals.CurrentProject.AltIlAl;
            scaleFactor = LANTAVO.Main.ProjectGlobals.CurrentProject.UstIlAl;

            // These lengths scale linearly with the Scale read above, so they must stay after that
            // assignment. With a scale of 2 they become 540, 10, 60 and 10.
            axisSettings.UstAdvSabit = 270 * axisSettings.Scale;
            axisSettings.UstAdvUzunluk = 5 * axisSettings.Scale;
            axisSettings.AltAdvAraligi = 30 * axisSettings.Scale;
            baseOffset3 = 5 * axisSettings.Scale;
            #endregion

        }

        bool EnsureDimStyles()
        {
            #region Check Styles before continue

            // When the project check fails, a message is written to the editor and false is
            // returned, so no style is touched.
            if (!cmdKiris.CheckDatabaseProject<Database>(null, 404, 441))
            {
                Editor ed = ControlHelpers.GetEditor(359, 310);
                ed.WriteMessage(cmdKiris.DecodeString(null, '"', 660539927, 0));
                return false;
            }

            // The ready flag is set before the styles are fitted, so it stays true even if a later
            // call throws.
            LANTAVO.Main.ProjectGlobals.stylesReady = true;

            // Two dimension styles are fitted to baseOffset, and two styles then get the project
            // DIMLFAC as their linear scale factor.
            fBar.FitDimStyle(cmdKiris.GetDatabase(170, '¢'), cmdKiris.DecodeString(null, 'å', 660539858, 8), baseOffset, 'τ', 'κ');

            fBar.FitDimStyle(cmdKiris.GetDatabase(291, 'ī'), LookupCachedString(26552939, typeof(DimStyleSourceA), 6), baseOffset, 'ʞ', 'ˠ');

            SymTbl.dimStyleSetDIMLFAC(cmdKiris.GetDatabase(814, '\u0326'), cmdKiris.DecodeString(null, '¯', 660539871, 5), LANTAVO.Main.ProjectGlobals.CurrentProject.DIMLFAC);

            SymTbl.dimStyleSetDIMLFAC(Dbase.Database, LookupCachedString(26552943, typeof(DimStyleSourceB), 2), LANTAVO.Main.ProjectGlobals.CurrentProject.DIMLFAC);

            #endregion

            return true;
        }

        #region Draw
        void DrawPreview()
        {
            Image newImage;
            int index;

            // The branch order matters. A console on the left wins over one on the right, so a
            // beam with consoles at both ends gets index 1. Any other pairing falls to index 0,
            // which uses the same image as the no-selection case but still draws values.
            if (SelectedKiris == null)
            {
                newImage = Resources2.CharTable.Graphic23;
                index = -1;
            }
            else if (SelectedKiris.MesnL == OturmaTipi.Console)
            {
                newImage = Resources2.CharTable.Graphic20;
                index = 1;
            }
            else if (SelectedKiris.MesnR == OturmaTipi.Console)
            {
                newImage = Resources2.CharTable.Graphic21;
                index = 2;
            }
            else if (SelectedKiris.MesnL == OturmaTipi.Left && SelectedKiris.MesnR == OturmaTipi.Middle)
            {
                newImage = Resources2.CharTable.Graphic22;
                index = 3;
            }
            else if (SelectedKiris.MesnL == OturmaTipi.Middle && SelectedKiris.MesnR == OturmaTipi.Right)
            {
                newImage = Resources2.CharTable.Graphic24;
                index = 4;
            }
            else
            {
                newImage = Resources2.CharTable.Graphic23;
                index = 0;
            }

            previewBox.Image = newImage;

            // Every helper draws straight onto the image object just assigned to the picture box.
            Graphics graph = Graphics.FromImage(newImage);

            // With no beam selected (index -1) the texts and bar lines that need one are left out.
            DrawSubtitle(index, graph, true);
            DrawLabel(index, graph, true);
            DrawValueText(index, graph);
            DrawLabel(index, graph);
            DrawRotatedLabel(index, graph, true);
            DrawMeasuredText(index, graph);
            DrawCrossSection(index, graph);
        }
        void DrawCrossSection(int index, Graphics g)
        {
            int topY = 0;
            int bottomY = 0;
            int leftX1 = 0;
            int rightX1 = 0;
            int leftX2 = 0;
            int rightX2 = 0;

            // Each case sets the top and bottom rows and the left and right spans in image pixels
            // for its diagram. Cases 1 and 2 give both sides the same span, so left and right bars
            // fall on one segment.
            switch (index)
            {
                case 0:
                    topY = 83;
                    bottomY = 134;
                    leftX1 = 61;
                    leftX2 = 250;
                    rightX1 = 500;
                    rightX2 = 707;
                    break;
                case 1:
                    topY = 91;
                    bottomY = 142;
                    leftX1 = 200;
                    leftX2 = 440;
                    rightX1 = 200;
                    rightX2 = 440;
                    break;
                case 2:
                    topY = 91;
                    bottomY = 142;
                    leftX1 = 385;
                    leftX2 = 618;
                    rightX1 = 385;
                    rightX2 = 618;
                    break;
                case 3:
                    topY = 84;
                    bottomY = 135;
                    leftX1 = 79;
                    leftX2 = 240;
                    rightX1 = 490;
                    rightX2 = 682;
                    break;
                case 4:
                    topY = 84;
                    bottomY = 135;
                    leftX1 = 141;
                    leftX2 = 335;
                    rightX1 = 580;
                    rightX2 = 744;
                    break;
            }

            // Index -1 occurs only without a selection, so this return also keeps the all-zero
            // coordinates from being used.
            if (SelectedKiris == null)
                return;
            SolidBrush sb = new SolidBrush(ResolveColor(871, '\u0333'));
            Pen p = new Pen(sb);

            // A bar line appears when its quantity is positive, and diameter is not checked. Ai
            // bars go on the bottom row and ui bars on the top row.
            if (SelectedKiris.aiLQty > 0)
                g.DrawLine(p, leftX1, bottomY, leftX2, bottomY);
            if (SelectedKiris.aiRQty > 0)
                g.DrawLine(p, rightX1, bottomY, rightX2, bottomY);
            if (SelectedKiris.uiLQty > 0)
                g.DrawLine(p, leftX1, topY, leftX2, topY);
            if (SelectedKiris.uiRQty > 0)
                g.DrawLine(p, rightX1, topY, rightX2, topY);
        }

        #endregion
    }
}
