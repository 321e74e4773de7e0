/*
 * Draws three variants of a sloped bar diagram, each on a caller-supplied Graphics. Every method
 * first draws the bar outline as a 2-pixel polyline, then thin bracket lines marking a height, and
 * then places dimension labels read from the Source controls. Where a field matches a decoded
 * reference text, a decoded default label is drawn in its place. One StringFormat is reused inside
 * each method, so each label sets its own alignment before it is drawn. Each method ends by
 * calling DrawDetails at a fixed anchor point.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Icons;
using LANTAVO.Main;

namespace LANTAVO.DemMetraj
{
    public partial class fBalon : Form
    {
        /// <summary>
        /// Draws a bar that rises from (40,80) to (80,60), runs level to x=200 and then turns up to
        /// y=40. In screen coordinates a smaller y is higher. The Y1 height bracket sits on the
        /// left, and the detail anchor is (110,105).
        /// </summary>
        private void DrawBalloonOne3(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
        {
            // The outline pen is 2 pixels wide. The variable is then reassigned to a 1-pixel pen
            // for the bracket, so the two lines use different widths.
            var pen = new Pen(LayName.PickColor(568, 571), 2);
            var points = new List<Point>();

            points.Add(new Point(40, 80));
            points.Add(new Point(80, 60));
            points.Add(new Point(200, 60));
            points.Add(new Point(200, 40));

            TableTemplate.DrawLines(graphics, pen, points.ToArray(), 155, (char)200);
            pen = new Pen(EnglishHeaders.GetDefaultColor(268, 278), 1);

            points.Clear();
            // The bracket is a three-sided hook at x=30 to 35, running from y=60 to y=80. That is
            // the same 20-pixel rise as the sloped segment, so it marks the height that Y1 labels.
            points.Add(new Point(35, 60));
            points.Add(new Point(30, 60));
            points.Add(new Point(30, 80));
            points.Add(new Point(35, 80));
            TableTemplate.DrawLines(graphics, pen, points.ToArray(), 870, (char)821);

            var format = new StringFormat();
            SecDntJig.SetAlignment(format, StringAlignment.Far, 775, 799);
            BalonJig.SetLineAlignment(format, StringAlignment.Center, (char)829, 873);

            // The point (30,70) is the vertical midpoint of the bracket. Far alignment makes the
            // text end at x=30, so it sits just left of the bracket.
            var x = 30F;
            var y = 70F;
            // AreTextsDifferent returning false means Y1 matches the reference text. In that case
            // the decoded default label is drawn instead of the field's content.
            if (IconResources.AreTextsDifferent(Source.Y1.Text, RebarNative.DecodeString(15, 8, 312221381, 23), (char)886, (char)792) == false)
            {
                DicHelpers.DrawText(graphics, EtikTip.DecodeString(4L, 6, 1548111400, typeof(ProjectGlobals)), font, brush, x, y, format,
                    89, (char)76);
            }
            else
                DicHelpers.DrawText(graphics, Source.Y1.Text, font, brush, x, y, format,
                   89, (char)76);

            SecDntJig.SetAlignment(format, StringAlignment.Near, 808, 816);
            BalonJig.SetLineAlignment(format, StringAlignment.Center, (char)731, 655);

            // Near alignment at x=65 starts the text to the right of that point, placing the SizeA
            // label beside the sloped segment between x=40 and x=80.
            x = 65F;
            y = 70F;
            if (IconResources.AreTextsDifferent(Source.SizeA.Text, RebarNative.DecodeString(26, 2, 312221391, 2), (char)566, (char)600) == false)
            {
                DicHelpers.DrawText(graphics, StringTables.DecodeString(1776711370, '\x10', 6, null), font, brush, x, y, format,
                    919, (char)898);
            }
            else
                DicHelpers.DrawText(graphics, Source.SizeA.Text, font, brush, x, y, format,
                   919, (char)898);

            SecDntJig.SetAlignment(format, StringAlignment.Center, 517, 541);
            BalonJig.SetLineAlignment(format, StringAlignment.Far, (char)461, 409);

            // The point x=140 is the midpoint of the level run from 80 to 200. Center alignment
            // with Far line alignment puts the text just above y=60.
            x = 140F;
            y = 60F;
            if (IconResources.AreTextsDifferent(Source.SizeB.Text, RebarNative.DecodeString(6, 8, 312221381, 11), (char)952, (char)982) == false)
            {
                DicHelpers.DrawText(graphics, RebarNative.DecodeString(2, 6, 312220110, 11), font, brush, x, y, format,
                    689, (char)676);
            }
            else
                DicHelpers.DrawText(graphics, Source.SizeB.Text, font, brush, x, y, format,
                    689, (char)676);

            // Alignment is set here through StringFormat properties rather than the helper calls
            // used above. The effect is the same: text is right-aligned and vertically centred.
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;

            // The point y=50 is halfway up the vertical leg from 60 to 40. Far alignment keeps the
            // SizeC text to the left of x=200.
            x = 200F;
            y = 50F;
            // SizeC is compared with plain string equality, not with AreTextsDifferent. It is
            // drawn directly with DrawString.
            if (Source.SizeC.Text == RebarNative.DecodeString(30, 6, 312221387, 11))
            {
                graphics.DrawString(StringTables.DecodeString(1776711409, '\x85', 1, null), font, brush, x, y, format);
            }
            else
                graphics.DrawString(Source.SizeC.Text, font, brush, x, y, format);

            DrawDetails(graphics, new Point(110, 105));
        }

        /// <summary>
        /// Mirrors the first layout. The bar runs level from (20,80) to (140,80), rises to (180,60)
        /// and then goes up to (180,40). The Y1 bracket is on the right, and the detail anchor is
        /// (75,80).
        /// </summary>
        private void DrawBalloonTwo3(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
        {
            var pen = new Pen(LayName.PickColor(231, 228), 2);
            var points = new List<Point>();

            points.Add(new Point(20, 80));
            points.Add(new Point(140, 80));
            points.Add(new Point(180, 60));
            points.Add(new Point(180, 40));

            TableTemplate.DrawLines(graphics, pen, points.ToArray(), 976, (char)899);
            pen = new Pen(EnglishHeaders.GetDefaultColor(348, 326), 1);

            points.Clear();
            // The right-hand bracket spans x=185 to 190 and y=80 to 60, matching the 20-pixel rise
            // of the slope.
            points.Add(new Point(185, 80));
            points.Add(new Point(190, 80));
            points.Add(new Point(190, 60));
            points.Add(new Point(185, 60));
            TableTemplate.DrawLines(graphics, pen, points.ToArray(), 359, (char)308);

            var format = new StringFormat();
            SecDntJig.SetAlignment(format, StringAlignment.Near, 334, 342);
            BalonJig.SetLineAlignment(format, StringAlignment.Center, (char)414, 458);

            // The Y1 label starts at x=192, just past the bracket's vertical at x=190. Near
            // alignment makes the text run rightwards from there.
            var x = 192F;
            var y = 70F;
            if (IconResources.AreTextsDifferent(Source.Y1.Text, RebarNative.DecodeString(20, 5, 312221384, 0), (char)212, (char)186) == false)
            {
                DicHelpers.DrawText(graphics, EtikTip.DecodeString(13L, 0, 1548111406, typeof(EnglishHeaders)), font, brush, x, y, format,
                    233, (char)252);
            }
            else
                DicHelpers.DrawText(graphics, Source.Y1.Text, font, brush, x, y, format,
                   233, (char)252);

            SecDntJig.SetAlignment(format, StringAlignment.Center, 615, 639);
            BalonJig.SetLineAlignment(format, StringAlignment.Near, (char)860, 776);

            // Center alignment with Near line alignment puts SizeA beneath the level run at y=80,
            // close to its middle.
            x = 75F;
            y = 80F;
            if (IconResources.AreTextsDifferent(Source.SizeA.Text, RebarNative.DecodeString(0, 8, 312221381, 29), (char)371, (char)285) == false)
            {
                DicHelpers.DrawText(graphics, StringTables.DecodeString(1776711375, '\xd2', 3, null), font, brush, x, y, format,
                312, (char)301);
            }
            else
                DicHelpers.DrawText(graphics, Source.SizeA.Text, font, brush, x, y, format,
               312, (char)301);

            SecDntJig.SetAlignment(format, StringAlignment.Far, 620, 628);
            BalonJig.SetLineAlignment(format, StringAlignment.Near, (char)911, 987);

            // Far alignment with Near line alignment places the SizeB text left of x=155 and below
            // y=60. That puts it beside the sloped segment from x=140 to x=180.
            x = 155F;
            y = 60F;
            if (IconResources.AreTextsDifferent(Source.SizeB.Text, RebarNative.DecodeString(0, 3, 312221390, 9), (char)1007, (char)897) == false)
            {
                DicHelpers.DrawText(graphics, RebarNative.DecodeString(25, 8, 312220096, 18), font, brush, x, y, format,
                    455, (char)466);
            }
            else
                DicHelpers.DrawText(graphics, Source.SizeB.Text, font, brush, x, y, format,
                    455, (char)466);

            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;

            x = 180F;
            y = 50F;
            // The last label comes from LabelC, not from a text box. Both null and an empty string
            // fall back to the decoded default.
            if (Source.LabelC != null && Source.LabelC.Length > 0)
                graphics.DrawString(Source.LabelC, font, brush, x, y, format);
            else
                graphics.DrawString(StringTables.DecodeString(1776711415, '\x9e', 7, null), font, brush, x, y, format);

            DrawDetails(graphics, new Point(75, 80));
        }

        /// <summary>
        /// Draws a trough: a slope down from (40,45) to (80,75), a level run to (140,75) and a
        /// slope back up to (180,45). Both ends are raised, so there are two brackets, one for Y1
        /// on the left and one for Y2 on the right.
        /// </summary>
        private void DrawBalloonThree2(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
        {
            var pen = new Pen(LayName.PickColor(966, 965), 2);
            var points = new List<Point>();

            points.Add(new Point(40, 45));
            points.Add(new Point(80, 75));
            points.Add(new Point(140, 75));
            points.Add(new Point(180, 45));
            TableTemplate.DrawLines(graphics, pen, points.ToArray(), 479, (char)396);
            // A single 1-pixel pen is shared by both brackets that follow.
            pen = new Pen(EnglishHeaders.GetDefaultColor(604, 582), 1);

            points.Clear();
            // The right bracket spans x=185 to 190 and y=45 to 75. The left bracket below is its
            // mirror at x=30 to 35. Each covers the 30-pixel depth of its slope.
            points.Add(new Point(185, 45));
            points.Add(new Point(190, 45));
            points.Add(new Point(190, 75));
            points.Add(new Point(185, 75));
            TableTemplate.DrawLines(graphics, pen, points.ToArray(), 883, (char)800);

            points.Clear();
            points.Add(new Point(35, 45));
            points.Add(new Point(30, 45));
            points.Add(new Point(30, 75));
            points.Add(new Point(35, 75));
            TableTemplate.DrawLines(graphics, pen, points.ToArray(), 764, (char)687);

            var format = new StringFormat();
            SecDntJig.SetAlignment(format, StringAlignment.Far, 210, 202);
            BalonJig.SetLineAlignment(format, StringAlignment.Center, (char)643, 727);

            // The point y=60 is the midpoint of both brackets, since (45+75)/2 = 60. The Y1 label
            // ends at x=30, to the left of the left bracket.
            var x = 30F;
            var y = 60F;
            if (IconResources.AreTextsDifferent(Source.Y1.Text, RebarNative.DecodeString(30, 0, 312221389, 17), (char)44, (char)66) == false)
            {
                DicHelpers.DrawText(graphics, EtikTip.DecodeString(0L, 0, 1548111406, typeof(Messages)), font, brush, x, y, format,
                    90, (char)79);
            }
            else
                DicHelpers.DrawText(graphics, Source.Y1.Text, font, brush, x, y, format,
                   90, (char)79);

            SecDntJig.SetAlignment(format, StringAlignment.Near, 949, 941);
            BalonJig.SetLineAlignment(format, StringAlignment.Center, (char)489, 445);

            // Y2 starts at x=190, on the bracket's vertical. It is near-aligned, so the text runs
            // to the right of the right bracket.
            x = 190F;
            y = 60F;
            if (IconResources.AreTextsDifferent(Source.Y2.Text, RebarNative.DecodeString(3, 5, 312221384, 29), (char)379, (char)277) == false)
            {
                DicHelpers.DrawText(graphics, EtikTip.DecodeString(12L, 1, 1548111398, typeof(LocalizedLabels)), font, brush, x, y, format,
                    838, (char)851);
            }
            else
                DicHelpers.DrawText(graphics, Source.Y2.Text, font, brush, x, y, format,
                   838, (char)851);

            SecDntJig.SetAlignment(format, StringAlignment.Near, 307, 299);
            BalonJig.SetLineAlignment(format, StringAlignment.Center, (char)601, 525);

            x = 65F;
            y = 60F;
            if (IconResources.AreTextsDifferent(Source.SizeA.Text, RebarNative.DecodeString(14, 6, 312221387, 13), (char)253, (char)147) == false)
            {
                DicHelpers.DrawText(graphics, StringTables.DecodeString(1776711371, '\x16', 7, null), font, brush, x, y, format,
                133, (char)144);
            }
            else
                DicHelpers.DrawText(graphics, Source.SizeA.Text, font, brush, x, y, format,
               133, (char)144);

            SecDntJig.SetAlignment(format, StringAlignment.Center, 938, 946);
            BalonJig.SetLineAlignment(format, StringAlignment.Far, (char)394, 478);

            // The point x=110 is the midpoint of the bottom run from 80 to 140. Far line alignment
            // places SizeB just above it at y=75.
            x = 110F;
            y = 75F;
            if (IconResources.AreTextsDifferent(Source.SizeB.Text, RebarNative.DecodeString(7, 6, 312221387, 20), (char)237, (char)131) == false)
            {
                // Unlike the other fallbacks in this method, the SizeB default is drawn with
                // graphics.DrawString rather than DicHelpers.DrawText.
                graphics.DrawString(RebarNative.DecodeString(30, 6, 312220110, 1), font, brush, x, y, format);
            }
            else
                graphics.DrawString(Source.SizeB.Text, font, brush, x, y, format);

            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;

            // The point x=155 lies within the right slope's span from 140 to 180. Far alignment
            // puts the LabelC text to the left of that point.
            x = 155F;
            y = 60F;
            if (Source.LabelC != null && Source.LabelC.Length > 0)
                graphics.DrawString(Source.LabelC, font, brush, x, y, format);
            else graphics.DrawString(StringTables.DecodeString(1776711415, '\xa7', 7, null), font, brush, x, y, format);

            // This layout uses the same detail anchor as the first one, (110,105), which is below
            // the drawing.
            DrawDetails(graphics, new Point(110, 105));
        }
    }
}
