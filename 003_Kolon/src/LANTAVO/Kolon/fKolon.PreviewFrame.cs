/*
 * Draws a preview of a rectangular section on a canvas centred at (150,150), fitting the larger of
 * dimensions A and B to 200 pixels. UpdateScale sets scale and the model's PixelWidth and
 * PixelHeight, which the frame, axis marks and beam indicators read, so it must run before them
 * whenever A or B change. BuildBoundsPoints, DrawFrame, DrawAxisMarks and DrawDonatiOutline share
 * the points list; each clears and refills it, so its contents hold only until the next of these
 * calls. FindPointIndex maps a position to an item index, and LoadImagesAndLabels prepares icons
 * and blanks the label texts.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using LANTAVO.Main;
using Properties;

namespace LANTAVO.Kolon
{
    public partial class fKolon : Form
    {

        // ---------------------------------------------------------------------------
        private void DrawDonatiOutline(Graphics x, CColEtr y)
        {
            int min, max, left, top;

            // The box uses the smallest line-end coordinates and the largest point coordinates of
            // all items in y.Dnts. Enumerable.Min and Max throw on an empty sequence, so y.Dnts
            // must hold at least one item.
            min = (int)y.Dnts.Min(new Func<CDonati, float>(BarFilters.Instance.GetLineEndX));
            int minY = (int)y.Dnts.Min(new Func<CDonati, float>(BarFilters.Instance.GetLineEndY));
            max = (int)y.Dnts.Max(new Func<CDonati, float>(BarFilters.Instance.GetPointX));
            int maxY = (int)y.Dnts.Max(new Func<CDonati, float>(BarFilters.Instance.GetPointY));

            points.Clear();

            // Starts the open polyline with a 15-pixel diagonal tail ending just inside the
            // top-right corner. Traced: (max-9, minY+18) → (max+6, minY+3), then the loop runs 6
            // pixels outside the box with 3-pixel chamfered corners.
            left = max + 0 + 6 - 15;
            top = minY + 3 + 15;
            points.Add(new Point(left, top));

            left += 15;
            top -= 15;
            points.Add(new Point(left, top));

            top -= 6;
            points.Add(new Point(left, top));

            left -= 3;
            top -= 3;
            points.Add(new Point(left, top));

            // The top edge jumps straight to the left side of the box, 3 pixels short of the outer
            // line, so the next step can draw the chamfer.
            left = min - 3;
            points.Add(new Point(left, top));

            left -= 3;
            top += 3;
            points.Add(new Point(left, top));

            top = maxY + 3;
            points.Add(new Point(left, top));

            left += 3;
            top += 3;
            points.Add(new Point(left, top));

            left = max + 3;
            points.Add(new Point(left, top));

            left += 3;
            top -= 3;
            points.Add(new Point(left, top));

            // After the right side comes back up to the top, the path overlaps the start of the
            // loop and leaves through a second diagonal tail ending at (max-18, minY+9).
            top = minY - 3;
            points.Add(new Point(left, top));

            left -= 3;
            top -= 3;
            points.Add(new Point(left, top));

            left -= 6;
            points.Add(new Point(left, top));

            left -= 15;
            top += 15;
            points.Add(new Point(left, top));


            var ss = new Pen(Resources2.GetNamedColor(203, '\u0090'), 2);

            x.DrawLines(ss, points.ToArray());
        }


        // ---------------------------------------------------------------------------
        private void DrawAxisMarks(Graphics x)
        {
            int s = 8;
            // Draws the outline 8 pixels (s) inside the section rectangle; with PixelHeight 200
            // this gives top 58 and bot 242.
            int bot = 150 + model.PixelHeight / 2 - s;
            int top = 150 - model.PixelHeight / 2 + s;
            int left = 150 - model.PixelWidth / 2 + s;
            int right = 150 + model.PixelWidth / 2 - s;


            // Without positive A and B the section size is only the 200-pixel placeholder set by
            // UpdateScale, so no marks are drawn.
            if (model.ProjectIndex.A <= 0)
                return;

            if (model.ProjectIndex.B <= 0)
                return;

            points.Clear();
            // Same shape as the bar outline: a closed loop with 4-pixel chamfered corners and two
            // diagonal tails at the top-right corner, the first starting at (right-23, top+14).
            points.Add(new Point(right - 23, top + 14));
            points.Add(new Point(right - 9, top));
            points.Add(new Point(right - 4, top));
            points.Add(new Point(right, top + 4));
            points.Add(new Point(right, bot - 4));
            points.Add(new Point(right - 4, bot));
            points.Add(new Point(left + 4, bot));
            points.Add(new Point(left, bot - 4));
            points.Add(new Point(left, top + 4));
            points.Add(new Point(left + 4, top));
            points.Add(new Point(right - 4, top));
            points.Add(new Point(right, top + 4));
            points.Add(new Point(right, top + 9));
            points.Add(new Point(right - 14, top + 23));
            var w1 = new Pen(Resources2.GetNamedColor(959, 'Ϥ'), 2);

            x.DrawLines(w1, points.ToArray());
        }

        // ---------------------------------------------------------------------------
        private void DrawKirIndicators(Graphics x)
        {
            float top, bot, left, right, lw;
            var w1 = new Pen(Resources2.GetNamedColor(634, 'Ț'));
            float[] dashValues = { 5, 2 };
            w1.DashPattern = dashValues;

            //sol kiris
            if (model.ProjectIndex.KirL.H > 0)
            {
                // Beam width B and offset S are divided by the same scale as the section. For
                // example, B = 30 and S = 0 with scale 0.3 give lw = 100, so the dashed lines sit
                // at y = 100 and y = 200.
                lw = (float)(model.ProjectIndex.KirL.B / scale);
                //kolon

                left = 150 - model.PixelWidth / 2;
                // Each dashed line runs 20 pixels outward from the section's left edge.
                var bot2 = left - 20;

                //kiris
                var top2 = (float)(150 - lw / 2 - model.ProjectIndex.KirL.S / scale);
                var bot3 = top2 + lw;
                x.DrawLine(w1, left, top2, bot2, top2);
                x.DrawLine(w1, left, bot3, bot2, bot3);
            }


            //sag kiris
            if (model.ProjectIndex.KirR.H > 0)
            {
                lw = (float)(model.ProjectIndex.KirR.B / scale);
                //kolon
                left = 150 + model.PixelWidth / 2;
                var bot2 = left + 20;

                //kiris
                var top2 = (float)(150 - lw / 2 - model.ProjectIndex.KirR.S / scale);
                var bot3 = top2 + lw;
                x.DrawLine(w1, left, top2, bot2, top2);
                x.DrawLine(w1, left, bot3, bot2, bot3);
            }


            //ust kiris
            if (model.ProjectIndex.KirT.H > 0)
            {
                lw = (float)(model.ProjectIndex.KirT.B / scale);
                // For KirT and KirB the values named top and bot are x positions and right and
                // left are y positions, so these lines are vertical. A positive S moves them to
                // the left.
                top = (float)(150 - lw / 2 - model.ProjectIndex.KirT.S / scale);
                bot = top + lw;
                right = 150 - model.PixelHeight / 2;
                left = right - 20;
                // Draws from the section's top edge 20 pixels upward.
                x.DrawLine(w1, top, right, top, left);
                x.DrawLine(w1, bot, right, bot, left);
            }


            //alt kiris
            if (model.ProjectIndex.KirB.H > 0)
            {
                lw = (float)(model.ProjectIndex.KirB.B / scale);
                top = (float)(150 - lw / 2 - model.ProjectIndex.KirB.S / scale);
                bot = top + lw;
                // The bottom beam's lines start at the section's bottom edge and run 20 pixels
                // downward.
                right = 150 + model.PixelHeight / 2;
                left = right + 20;
                x.DrawLine(w1, top, right, top, left);
                x.DrawLine(w1, bot, right, bot, left);
            }
        }

        // ---------------------------------------------------------------------------
        private void DrawFrame(Graphics e)
        {
            // Refills points with the four section corners; DrawPolygon then closes the rectangle
            // itself.
            BuildBoundsPoints();

            var ss = new Pen(Resources2.GetNamedColor(341, 'Ĵ'), 3);

            e.DrawPolygon(ss, points.ToArray());
        }

        private void DrawCrosshair(Graphics e)
        {
            // The dash and gap lengths are multiples of the pen width, here a 1-pixel pen.
            float[] dashValues = { 6, 4, 26, 4 };

            var ss = new Pen(Resources2.GetNamedColor(757, 'ʗ'));
            ss.DashPattern = dashValues;

            // Both axes span 27 to 273, a 246-pixel cross through the canvas centre.
            e.DrawLine(ss, 150, 27, 150, 273);
            e.DrawLine(ss, 27, 150, 273, 150);
        }

        private void DrawLabels(Graphics e)
        {
            // Skips the label only when PTip matches the decoded text and a dimension is missing;
            // any other PTip still gets a label with the fallback suffix.
            if (AssemblyResolver.TextMatches(model.ProjectIndex.PTip, AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 2, 219060838), 451, 'ǜ')
                && (model.ProjectIndex.A <= 0 || model.ProjectIndex.B <= 0))
            {
                return;
            }


            string covertext = model.ProjectIndex.PTip;
            Font ss;


            if (model.ProjectIndex.A > 0 && model.ProjectIndex.B > 0)
            {

                // With positive dimensions the label becomes PTip followed by A and B, inserted
                // through the decoded format string.
                covertext = covertext + string.Format(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 7, 219061096), model.ProjectIndex.A, model.ProjectIndex.B);
            }
            else
            {

                covertext = covertext + AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 8, 219061101);
            }


            ss = new Font(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 8, 219061105), 14f, FontStyle.Bold);
            var shrtBrsh = new SolidBrush(Resources2.GetNamedColor(611, 'Ȁ'));

            StringFormat sfr = new StringFormat();
            sfr.Alignment = StringAlignment.Near;
            sfr.LineAlignment = StringAlignment.Near;
            // The text is drawn at (10,10) in the canvas's top-left corner.
            e.DrawString(covertext, ss, shrtBrsh, 10, 10);
        }

        // ---------------------------------------------------------------------------
        private void BuildBoundsPoints()//kolon
        {
            points.Clear();
            // Integer halving drops a pixel on odd sizes; for example, PixelWidth 133 gives
            // corners at x = 84 and x = 216.
            points.Add(new Point(150 - model.PixelWidth / 2, 150 - model.PixelHeight / 2));
            points.Add(new Point(150 + model.PixelWidth / 2, 150 - model.PixelHeight / 2));
            points.Add(new Point(150 + model.PixelWidth / 2, 150 + model.PixelHeight / 2));
            points.Add(new Point(150 - model.PixelWidth / 2, 150 + model.PixelHeight / 2));
        }

        // ---------------------------------------------------------------------------
        private int FindPointIndex(float x, float y)
        {
            // The RangeMatcher predicate is tested against each item of model.Items in order.
            // FindIndex returns the first match, or -1 when no item lies within the 5-unit
            // tolerance.
            var q = new RangeMatcher();
            q.CenterX = x;
            q.CenterY = y;
            q.Tolerance = 5f;
            return model.Items.FindIndex(new Predicate<CDonati>(q.MatchesWithinTolerance));
        }

        // ---------------------------------------------------------------------------
        private void UpdateScale()
        {
            // With a missing dimension the section falls back to a 200×200 square, and scale keeps
            // whatever value it had before.
            if (model.ProjectIndex.A <= 0 || model.ProjectIndex.B <= 0)
            {
                model.PixelWidth = model.PixelHeight = 200;
                return;
            }

            // Fits the larger dimension to 200 pixels. For example, A = 40 and B = 60 give scale
            // 0.3, PixelWidth 133 and PixelHeight 200.
            var dia = Math.Max(model.ProjectIndex.A, model.ProjectIndex.B);
            scale = dia / 200;
            model.PixelWidth = (int)(model.ProjectIndex.A / scale);
            model.PixelHeight = (int)(model.ProjectIndex.B / scale);


        }

        // ---------------------------------------------------------------------------
        private void LoadImagesAndLabels()
        {
            Action<Control> makeTransparent = control =>
            {
                // The cast throws if a control's background is not a Bitmap. The top-left pixel's
                // colour becomes transparent throughout the image, changing it in place.
                var image = (Bitmap)control.BackgroundImage;
                image.MakeTransparent(image.GetPixel(0, 0));
            };

            makeTransparent(Canvas);
            // Canvas is hidden right after its image is prepared.
            cmdKolon.ResourceResolver.SetVisible(Canvas, false, 143, 151);
            makeTransparent(model.SectionImage);
            makeTransparent(BoxIcon);
            makeTransparent(model.CoverImage);
            makeTransparent(ImageLeft);
            makeTransparent(model.RebarImage);
            makeTransparent(PreviewIcon);
            makeTransparent(ExtraIcon);
            makeTransparent(ErrorIcon);

            //buttons
            CoverLabel.Text = model.BlankText;
            titleLabel2.Text = model.BlankText;
            ClassLabel.Text = model.BlankText;
            // The unit field alone gets a real value, taken from LocalizedLabels.UNTSHORT[2];
            // every other text here is reset to model.BlankText.
            model.UnitField.Text = LocalizedLabels.UNTSHORT[2];
            model.NoteField.Text = model.BlankText;
            model.LengthField.Text = model.BlankText;
            ValueLabel.Text = model.BlankText;

            //Label texts
            model.WidthLabel.Text = model.HeightLabel.Text = model.BlankText;
            RangeLabel.Text = DepthLabel.Text = model.BlankText;
            model.ElevationLabel.Text = DetailsLabel.Text = model.BlankText;
            UnitLabel.Text = StrengthUnitLabel.Text = model.BlankText;
            model.CountLabel.Text = model.DiameterLabel.Text = model.BlankText;
            model.CoverValueLabel.Text = SpanUnitLabel.Text = model.BlankText;
            model.StatusLabel.Text = model.BlankText;
        }
    }
}
