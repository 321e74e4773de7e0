/*
 * Part of the position form; it moves values between the form's controls, a shared Model object
 * and a drawing block. ReadFormInputs parses the text boxes into Model field by field and stops at
 * the first bad entry. SetBlockAttributes writes Model values into the block referenced by IDREF,
 * and insertLbl inserts a label block at a point and hands back its id through a ref argument.
 * RefreshTotals shows Model's totals and a computed weight. DrawLabelPreview paints a sample label
 * whose texts and layout follow Model and two check boxes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANTAVO.Main;
using BalloonLayout;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Braviro.Acad;

namespace LANTAVO.Tekniker
{
    public partial class PositionForm : Form
    {
        /// <summary>
        /// Static, so it needs no form instance. The block is built at scale 1 with units left
        /// undefined. When prepare or insert fails it returns false and leaves Id unchanged, so
        /// callers must check the result before using Id.
        /// </summary>
        public static bool insertLbl(Point3d Ipt, ref ObjectId Id)
        {
            var blkPath = ProjectGlobals.SUPTPATH;
            double _sc = 1;
            var B = new Block(Dbase.Database, blkPath as string, "POZLBL1");
            GLine.SetInsertAngle(B, 0d, 25, ',');
            BalloonPlacer.SetInsertPoint(B, Ipt, 385, '\u0197');
            PathEditor.SetTransform(B, ReinforcementDrawer.GetTransformMatrix(421, 427), '\u0084', '\u00F6');
            ReinforcementDrawer.SetBlockScale(B, new Scale3d(_sc, _sc, _sc), 484, '\u01DE');
            B.UVAL = UnitsValue.Undefined;
            if (!B.prepare())
                return false;
            if (!B.insert())
                return false;
            Id = B.IdRef;
            return true;
        }
        /// <summary>
        /// Reads Model as it stands, so run it only after ReadFormInputs has returned true. PozNo
        /// is written as its decimal string.
        /// </summary>
        private void SetBlockAttributes()
        {
            cmdMetraj.ModifyBlockAttribute(IDREF, "TYPE", Model.PozType, false, 848, 879);
            cmdMetraj.ModifyBlockAttribute(IDREF, "QTY", Model.QtyLabel, false, 19, 44);
            cmdMetraj.ModifyBlockAttribute(IDREF, "A1", Model.LabelA, false, 869, 858);
            Block.modifyAttrib(IDREF, "PozNo", Model.PozNo.ToString(), false);
        }
        /// <summary>
        /// w is measured from StylePreview and h from Ctr, and X is Ctr's coordinate minus a
        /// StylePreview dimension.
        /// </summary>
        private void PositionControl(Control Ctr)
        {
            var sz = cmdMetraj.GetControlSize<Control>(ControlGroup.StylePreview, 669, 682);
            var w = GetSizeDimension(ref sz, '\u02E3', '\u0298');
            sz = cmdMetraj.GetControlSize<Control>(Ctr, 1017, 974);
            var h = GetSizeDimension(ref sz, '\u0187', '\u01FC');
            var loc = GetControlLocation<Control>(Ctr, 549, '\u0250');
            sz = cmdMetraj.GetControlSize<Control>(ControlGroup.StylePreview, 1017, 974);

            var X = GetPointCoordinate(ref loc, '\u030D', 795) - GetSizeDimension(ref sz, '\u0334', '\u0348');
            loc = GetControlLocation<Control>(Ctr, 1015, '\u0382');
            // Half the size difference is added to Ctr's top, and integer division truncates it: h
            // 31 and w 20 give an offset of 5.
            var Y = loc.Y + (h - w) / 2;

            ControlGroup.StylePreview.Location = new Point(X, Y);
            ControlGroup.StylePreview.Visible = true;
            ControlGroup.StylePreview.BringToFront();
        }
        /// <summary>
        /// Returns true only when every step passes. On a failure it returns false at once, so
        /// earlier Model fields are already updated and later ones keep their old values. Each size
        /// box has a marker control that is shown when its parse fails and hidden when it succeeds.
        /// Markers of boxes after the failing one keep whatever state they had before.
        /// </summary>
        private bool ReadFormInputs()
        {
            SBoyut qty = default(SBoyut);
            // A failure here shows a message and stops reading; the model keeps whatever was
            // assigned before the failing line.
            try
            {
                Model.PozNo = Tekniker.ConvertToInt(StringTables.GetControlText<Control>(PozNoBox, 242, 202), '\u03C7', '\u03B2');
                Model.Note = StringTables.GetControlText<Control>(ControlGroup.LengthTextBox, 408, 416);
                Model.IncludeBOM = PathEditor.IsChecked<CheckBox>(IncludeBomCheck, '\u02E9', '\u02D7');
                Model.ShowTotal = PathEditor.IsChecked<CheckBox>(ControlGroup.NoteCheckBox, '\u02DA', '\u02E4');
            }
            catch { BalloonPlacer.ShowMessage(TeknikerTexts.InvalidInput, 237, '\u00DE'); return false; }

            // Quantity text is parsed into a multiplier and a maximum. This method shows no
            // message of its own when the parse fails.
            if (!ShapeDrawer.EvaluateQuantityText(StringTables.GetControlText<Control>(ControlGroup.NoteTextBox, 952, 896), ref qty, 750, 703))
                return false;
            Model.QtyRep = qty.Multiplier;
            // The maximum is cast to int, which drops any fraction: 4.7 becomes 4.
            SetRepeatMax(Model, (int)qty.Max, '\u0121', 329);
            // The raw text is kept as the label, separate from the parsed numbers.
            Model.QtyLabel = StringTables.GetControlText<Control>(ControlGroup.NoteTextBox, 98, 90);

            if (!ApplyTextValue<TextBox>(AtBox, ref Model.SizeA, '\u034D', 820))
            {
                App.Icons.BalloonPlacementJig.SetControlVisible<Control>(ControlGroup.ImageSix, true, '\u02A7', 671);
                return false;
            }
            Model.LabelA = StringTables.GetControlText<Control>(AtBox, 675, 667);
            App.Icons.BalloonPlacementJig.SetControlVisible<Control>(ControlGroup.ImageSix, false, '\u0338', 768);

            if (!ApplyTextValue<TextBox>(BtBox, ref Model.SizeB, '\u0348', 817))
            {
                App.Icons.BalloonPlacementJig.SetControlVisible<Control>(ControlGroup.ImageFive, true, '\u0198', 416);
                return false;
            }
            Model.LabelB = StringTables.GetControlText<Control>(BtBox, 1018, 962);
            App.Icons.BalloonPlacementJig.SetControlVisible<Control>(ControlGroup.ImageFive, false, '\u036B', 851);

            if (!ApplyTextValue<TextBox>(ControlGroup.ScaleTextBox, ref Model.SizeC, '\u02F0', 649))
            {
                App.Icons.BalloonPlacementJig.SetControlVisible<Control>(PreviewBoxB, true, '\u03CC', 1012);
                return false;
            }
            Model.LabelC = StringTables.GetControlText<Control>(ControlGroup.ScaleTextBox, 748, 724);
            App.Icons.BalloonPlacementJig.SetControlVisible<Control>(PreviewBoxB, false, '\u0316', 814);

            if (!ApplyTextValue<TextBox>(ControlGroup.NoteCodeTextBox, ref Model.SizeD, '\u0397', 1006))
            {
                App.Icons.BalloonPlacementJig.SetControlVisible<Control>(ControlGroup.ImageFour, true, '\u0246', 638);
                return false;
            }
            Model.LabelD = StringTables.GetControlText<Control>(ControlGroup.NoteCodeTextBox, 693, 653);
            App.Icons.BalloonPlacementJig.SetControlVisible<Control>(ControlGroup.ImageFour, false, 'q', 73);

            if (!ApplyTextValue<TextBox>(EtBox, ref Model.SizeE, '\u00F0', 137))
            {
                App.Icons.BalloonPlacementJig.SetControlVisible<Control>(PreviewBoxA, true, '\u0151', 361);
                return false;
            }
            Model.LabelE = StringTables.GetControlText<Control>(EtBox, 748, 724);
            App.Icons.BalloonPlacementJig.SetControlVisible<Control>(PreviewBoxA, false, '\u021F', 551);

            if (!ApplyTextValue<TextBox>(ControlGroup.NoteValueTextBox, ref Model.SizeF, '\u00E0', 153))
            {
                ControlGroup.ImageThree.Visible = true;
                return false;
            }
            Model.LabelF = ControlGroup.NoteValueTextBox.Text;
            ControlGroup.ImageThree.Visible = false;

            if (!Utils.evalText(GtBox, ref Model.SizeG))
            {
                ControlGroup.ImageTwo.Visible = true;
                return false;
            }
            Model.LabelG = GtBox.Text;
            ControlGroup.ImageTwo.Visible = false;

            if (!Utils.evalText(HtBox, ref Model.SizeH))
            {
                ControlGroup.ImageOne.Visible = true;
                return false;
            }
            Model.LabelH = HtBox.Text;
            ControlGroup.ImageOne.Visible = false;

            // A bad gap value has no marker control and shows no message here.
            if (!Utils.evalText(ControlGroup.DepthTextBox, ref Model.GapEx))
                return false;

            // IsGap is only assigned once every earlier field has passed.
            Model.IsGap = ControlGroup.SecondRadio.Checked;
            return true;
        }
        private void RefreshTotals()
        {
            CStyle.SetControlText<string, Control>(ControlGroup.HeightTextBox, Model.PozType, 229, 214);
            CStyle.SetControlText<string, Control>(ControlGroup.WidthTextBox, Model.AvLent, 412, 431);
            CStyle.SetControlText<string, Control>(TotalLengthBox, Model.TotLen.ToString(), 146, 161);

            var dblEPKG = 0.0;
            if (ProjectGlobals.DDIAS.ContainsKey(Model.Dia))
            {
                // Weight is total length times the project UF times the per-diameter factor from
                // DDIAS, shown to three decimals. For example, TotLen 12, UF 1 and factor 0.888
                // give 10.656. When Dia has no entry, the weight box keeps its previous text.
                dblEPKG = Model.TotLen * ProjectGlobals.CurrentProject.UF * ProjectGlobals.DDIAS[Model.Dia];
                ControlGroup.StyleTextBox.Text = dblEPKG.ToString("0.000");
            }

            // The image refresh runs whether or not a weight was computed.
            setImg();
        }

        /// <summary>
        /// Draws a four-point polyline, then applies rot to the bitmap, then writes three texts.
        /// The order matters: anything drawn on the bitmap before RotateFlip is turned with it, and
        /// the texts drawn after it are not.
        /// </summary>
        private void DrawLabelPreview(System.Drawing.Graphics graphics, System.Drawing.Bitmap bitmap, System.Drawing.Font font, System.Drawing.SolidBrush brush, RotateFlipType rot)
        {
            var pn = new System.Drawing.Pen(System.Drawing.Brushes.Firebrick, 2.0f);
            var pos = new List<Point>();
            pos.Add(new Point(110, 80));
            pos.Add(new Point(20, 80));
            pos.Add(new Point(20, 40));
            pos.Add(new Point(200, 40));

            graphics.DrawLines(pn, pos.ToArray());

            // The corner mark goes on pos[1], the bend at (20, 80).
            drawCorner(graphics, pos[1]);
            bitmap.RotateFlip(rot);

            var stdFmt = new System.Drawing.StringFormat();
            stdFmt.LineAlignment = System.Drawing.StringAlignment.Center;
            // AlignCheck puts the first text on the upper line (y 40) or the lower line (y 80).
            // The third text takes the other line.
            stdFmt.Alignment = AlignCheck.Checked ? System.Drawing.StringAlignment.Near : System.Drawing.StringAlignment.Far;
            // ShowTotalCheck moves the first text to x 155 or 65, and the second text to x 198 or
            // 22 with its alignment flipped.
            var X = ShowTotalCheck.Checked ? 155f : 65f;
            var Y = AlignCheck.Checked ? 40f : 80f;

            // Label A is used only when it converts to a positive integer. For example "3" is
            // used, while null or "0" gives the sample text.
            var txt = (Model.LabelA != null && Tekniker.ConvertToInt(Model.LabelA, '[', '/') > 0) ? Model.LabelA : "    QTY:  2Ø24      ";
            graphics.DrawString(txt, font, brush, X, Y, stdFmt);

            stdFmt.Alignment = ShowTotalCheck.Checked ? System.Drawing.StringAlignment.Far : System.Drawing.StringAlignment.Near;
            stdFmt.LineAlignment = System.Drawing.StringAlignment.Center;
            X = ShowTotalCheck.Checked ? 198f : 22f;
            Y = 60;

            txt = (Model.LabelB != null && Tekniker.ConvertToInt(Model.LabelB, '\u0196', '\u01E2') > 0) ? Model.LabelB : "       L:  6.000m      ";
            graphics.DrawString(txt, font, brush, X, Y, stdFmt);

            stdFmt.Alignment = System.Drawing.StringAlignment.Center;
            stdFmt.LineAlignment = System.Drawing.StringAlignment.Near;
            X = 110f;
            Y = AlignCheck.Checked ? 80f : 40f;

            // Label C only needs to be non-empty to replace the sample.
            var sz = (Model.LabelC != null && Model.LabelC.Length > 0) ? Model.LabelC : "SECTION: 30x50";
            graphics.DrawString(sz, font, brush, X, Y, stdFmt);

            // The leader starts from the third text's anchor, at x 110 and y 40 or 80.
            drawLeader(graphics, new Point((int)X, (int)Y));
        }
    }
}
