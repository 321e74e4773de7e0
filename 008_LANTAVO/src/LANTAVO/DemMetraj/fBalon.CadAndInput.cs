/*
 * Fills a Windows Forms dialog from an AutoCAD drawing and puts a balloon block into it. Polyline
 * segment lengths or a line length go into the dimension boxes, and a picked text is split into
 * quantity, diameter and gap. The width, height, gap and quantity handlers, and the shown event,
 * all run the same step: if ReadInputs succeeds, Poz.calcLen recomputes Source and
 * ShowDisplayValues shows it, otherwise ShowPreview redraws. Source is the state that the parsers,
 * the CAD readers and CreateBalloon all read or write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Dbx = Autodesk.AutoCAD.DatabaseServices;
using Edt = Autodesk.AutoCAD.EditorInput;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using Braviro;
using Braviro.Acad;
using Braviro.Rebar;

using LANTAVO.Main;
using App.Icons;

namespace LANTAVO.DemMetraj
{
    public partial class fBalon : Form
    {
        //======================================================================================
        #region CAD stuff
        private bool FillDimensionBoxes(ObjectId oid)
        {
            List<double> vals = new List<double>();
            // On failure the method returns false before any box is touched.
            if (!PlineSeg.ReadSegmentLengths(oid, ref vals, 85, 22))
            {
                return false;
            }

            for (int i = 0; i < vals.Count; i++)
            {
                // Only the first Source.BkmSay segments are used. If there are fewer segments than
                // that, the remaining boxes keep their old text.
                if (i + 1 > Source.BkmSay) break;

                // Rounds to three decimals, so 1234.56789 becomes 1234.568.
                double len = Math.Round(vals[i], 3, MidpointRounding.ToEven);

                // Each segment index maps to one fixed box, from 0 to NoteBox through 7 to
                // StyleBox; indices above 7 write nothing.
                switch (i)
                {
                    case 0:
                        placement.NoteBox.Text = len.ToString();
                        break;
                    case 1:
                        placement.RotationBox.Text = len.ToString();
                        break;
                    case 2:
                        placement.ScaleBox.Text = len.ToString();
                        break;
                    case 3:
                        textBoxLabelD.Text = len.ToString();
                        break;
                    case 4:
                        textBoxLabelE.Text = len.ToString();
                        break;
                    case 5:
                        placement.LayerBox.Text = len.ToString();
                        break;
                    case 6:
                        textBoxLabelG.Text = len.ToString();
                        break;
                    case 7:
                        placement.StyleBox.Text = len.ToString();
                        break;
                    default:
                        break;
                }
            }
            return true;
        }
        private bool ReadLineLength(ObjectId oid)
        {
            Database db = oid.Database;
            double len = 0;

            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                try
                {
                    // An exception here, such as a failed cast, is caught below, which leaves len
                    // at 0; that 0 is still written to NoteBox and the method returns true.
                    Line ln = (Line)trans.GetObject(oid, OpenMode.ForRead);
                    if (ln == null)
                    {
                        trans.Abort();
                        return false;
                    }
                    len = ln.Length;
                    trans.Commit();
                }
                catch
                {
                    trans.Abort();
                }
            }
            len = Math.Round(len, 3, MidpointRounding.ToEven);
            placement.NoteBox.Text = len.ToString();

            return true;
        }
        private bool CreateBalloon()
        {
            Balon blon = new Balon();
            // Layers, styles and text fields are all set before the jig runs, so the object the
            // user drags already carries them.
            ABlock.SetLayer(blon, RebarNative.DecodeString(6, 5, 312221384, 0), 'ƽ', 431);
            FlagState.ApplyBalonStyle(blon, 0.5, 108, 91);
            FlagState.ApplyBalonStyle(blon, 0.5, 655, 695);
            SecDntJig.SetTextField(blon, Source.PozType, 661, 'ʱ');
            dpTableStyle.SetRebarText(blon, ProjectGlobals.LAYS[LayName.PozLbl], 118, 94);
            LayName.SetBalloonText(blon, ProjectGlobals.LAYS[LayName.PozLbl], 837, 774);
            LayName.SetBalloonText(blon, ProjectGlobals.LAYS[LayName.DonatiPozTxt], 92, 24);
            LayName.SetBalloonText(blon, ProjectGlobals.LAYS[LayName.DonatiPozNo], 932, 999);
            CLabel.SetLabelNames(blon, ProjectGlobals.LAYS[LayName.DonatiBukum], 156, '¬');
            LayName.SetBalloonText(blon, ProjectGlobals.LAYS[LayName.GreyOut], 819, 886);

            // Balloon scale, unit scale and database unit factor come from the current project
            // settings, not from the dialog.
            blon.Scale = ProjectGlobals.CurrentProject.BalonScale;
            blon.Cmf = ProjectGlobals.UnitScale;
            blon.Uf = ProjectGlobals.CurrentProject.DbUnitFactor;

            // set parameters from DEM
            Utils.balFromDemir(Source, ref blon);

            // INSERT IN DRAWING
            if (!RunBalloonJig(blon)) return false;
            // This is reached only when the jig reports success, so a cancelled jig adds nothing
            // to the drawing.
            SymTbl.AddToCurrentSpaceAndClose(blon, Dbase.Database);
            return true;
        }
        private bool SaveDimStyle()
        {
            // Passes Source.Id to dpDimStyle.DeleteObject and reports true whatever that call
            // does.
            dpDimStyle.DeleteObject(Source.Id, 'ɛ', 'Ȝ');
            return true;
        }

        #endregion
        //======================================================================================
        #region paint methods        
        private void RefreshAll()
        {
            // Both classifications use Source.PozType and run before the boxes are refilled and
            // the preview is drawn.
            ClassifyCommand(Source.PozType);
            ClassifyFormula(Source.PozType);
            LoadFromSource();
            ShowPreview();
        }
        private void ReadTextBoxes()
        {
            int bkmSay = Source.BkmSay;
            List<string> vals = new List<string>();
            for (int i = 0; i < bkmSay; i++)
            {
                // Only non-empty texts are collected, so any blank box among the first BkmSay
                // leaves vals short.
                if (labelBoxes[i].Text != null && labelBoxes[i].Text.Length != 0)
                {
                    vals.Add(labelBoxes[i].Text);
                }
            }

            // Nothing changes unless every one of the BkmSay boxes has text.
            if (vals.Count != bkmSay) return;

            // Reverses the box contents: with BkmSay 3 and texts A, B, C, i=2 puts C in box 0, i=1
            // puts B in box 1 and i=0 puts A in box 2, giving C, B, A.
            for (int i = bkmSay - 1; i >= 0; i--)
            {
                labelBoxes[(bkmSay - i) - 1].Text = vals[i];
            }

            if (ReadInputs())
            {
                Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
            else
            {
                ShowPreview();
            }
        }
        private void UpdateTitle()
        {
            // UnitLabel gets the formatted DisplayText together with unitText, while the title and
            // note labels get unitText alone.
            placement.UnitLabel.Text = string.Format(EtikTip.DecodeString(12L, 3, 1548111565, typeof(BalloonPlacementJig)), placement.DisplayText, unitText);
            placement.TitleLabel.Text = unitText;
            placement.NoteLabel.Text = unitText;
        }
        #endregion
        //======================================================================================
        #region parsers
        private bool ParseSlashText()
        {
            string txt = textBoxGap.Text;
            // Returns false for a null text or one that matches the fixed string. Otherwise
            // Accepted records whether a '/' is present.
            if (txt == null) return false;
            if (dpTextStyle.StringMatches(txt, RebarNative.DecodeString(25, 1, 312221384, 8), 'ˍ', 'ʎ')) return false;

            Accepted = txt.Contains('/');
            return true;
        }
        private bool ParseInput()
        {
            int index = 0;
            int start = 0;
            SBoyut qty = default(SBoyut);
            SBoyut gap = default(SBoyut);

            Edt.Editor ed = IconResources.GetEditor('˥', 650);
            string input = RebarNative.DecodeString(18, 4, 312221389, 27);
            ObjectId oid = ObjectId.Null;
            // The user picks a text in the drawing. If that pick fails, no box and no field of
            // Source is changed.
            if (!DatabaseHelper.PickText(ed, EtikTip.DecodeString(12L, 7, 1548111516, typeof(PositionFinderForm.QuantityRepeatFilter)), ref input, ref oid, 631, 'ȹ'))
                return false;

            string txt = ModifyEx.NormalizeString(input, 62, 'd');
            string part;

            // The quantity is the part before 'ƒ'. When there is no 'ƒ', index stays 0, so the
            // diameter search below starts at position 1.
            if (txt.Contains('ƒ'))
            {
                index = txt.IndexOf('ƒ');
                // An 'ƒ' at position 0 leaves no quantity, so a message is shown and parsing
                // stops.
                if (index < 1)
                {
                    StringTables.ShowMessage(RebarNative.DecodeString(15, 6, 312220098, 9), '\t', 77);
                    return false;
                }
                part = txt.Substring(start, index - start);
                if (!Utils.evalQtyText(part, ref qty)) return false;
            }

            start = index + 1;
            index = txt.IndexOf('/', start);
            // The diameter ends at '/' or, if there is none, at the next space. If neither is
            // found, the input is refused.
            if (index < 0)
            {
                index = txt.IndexOf(' ', start);
                if (index < 0) return false;
            }
            part = txt.Substring(start, index - start);
            // A non-numeric diameter is refused.
            int dia;
            if (!int.TryParse(part, out dia)) return false;

            // Traced for "3ƒ12/20 ": the quantity part is "3", the diameter is 12 and the gap part
            // is "20". If no space follows the gap, the method returns true here, before the
            // boxes, Source.Dia or Source.Qty are set.
            if (txt.IndexOf('/') >= 0)
            {
                start = index + 1;
                index = txt.IndexOf(' ', start);
                if (index < 0) return true;
                part = txt.Substring(start, index - start);
                Utils.evalGapText(part, ref gap);
                Source.GapEx = gap;
            }
            else
            {
                // Without a '/', no gap is read and the gap box gets a fixed string instead.
                part = RebarNative.DecodeString(26, 0, 312221385, 10);
            }

            placement.WidthBox.Text = qty._text;

            // The combo is set only for a diameter listed in DDIAS. If FindString finds nothing,
            // it returns -1, which clears the selection.
            if (ProjectGlobals.DDIAS.ContainsKey(dia))
            {
                string item = string.Format(EtikTip.DecodeString(3L, 7, 1548111472, typeof(DicHelpers)), dia);
                index = placement.StyleCombo.FindString(item);
                placement.StyleCombo.SelectedIndex = index;
            }

            textBoxGap.Text = part;
            textBoxGap.Focus();
            Source.Dia = dia;
            Source.QtyLabel = qty._text;
            // Qty takes qty.Max cast to int, so any fraction is dropped.
            Source.Qty = (int)qty.Max;
            ShowPreview();
            return true;
        }

        #endregion
        //======================================================================================
        #region UI events
        private void OnFormLoad(object sender, EventArgs e)
        {
            SetButtonImages();
            UpdateTitle();
            if (!_hasPoz)
            {
                // A new entry starts from a reset Source, while an existing one (_hasPoz) keeps
                // its values.
                ResetSource();
            }
            RefreshList();
            FillComboBox();
            LoadFromSource();
            // Classification and the computed values are shown on load only when the gap is
            // enabled and an existing entry is being edited.
            if (GapEnabled && _hasPoz)
            {
                ClassifyCommand(Source.PozType);
                ClassifyFormula(Source.PozType);
                ShowDisplayValues();
            }
            ShowPreview();
        }
        private void OnFormShown(object sender, EventArgs e)
        {
            // Calculates once when the form first appears, so the values from the loaded boxes are
            // shown without waiting for an edit.
            if (ReadInputs())
            {
                Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
            else
            {
                ShowPreview();
            }
        }
        private void OnWidthChanged(object sender, EventArgs e)
        {
            // A width edit either recomputes lengths from all the inputs or, if they are not
            // valid, only redraws the preview.
            if (ReadInputs())
            {
                Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
            else
            {
                ShowPreview();
            }
        }
        private void OnHeightChanged(object sender, EventArgs e)
        {
            // A height edit runs the same check-then-recompute step as the other input handlers.
            if (ReadInputs())
            {
                Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
            else
            {
                ShowPreview();
            }
        }
        private void OnGapChanged(object sender, EventArgs e)
        {
            // A gap edit likewise recalculates Source only when ReadInputs accepts every box.
            if (ReadInputs())
            {
                Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
            else
            {
                ShowPreview();
            }
        }
        private void OnQtyChanged(object sender, EventArgs e)
        {
            // A quantity edit falls back to the preview alone when any input fails, which leaves
            // Source as it was before the edit.
            if (ReadInputs())
            {
                Poz.calcLen(ref Source);
                ShowDisplayValues();
            }
            else
            {
                ShowPreview();
            }
        }
        #endregion
        //======================================================================================
    }
}
