/*
 * Renders three fixed bent-bar sketches onto a supplied Graphics, each a polyline drawn with a
 * 2-pixel pen coloured through LayName.PickColor, plus a text label for each leg. Each label shows
 * the text of one of Source.SizeA through Source.SizeE, unless that text equals a string from
 * RebarNative.DecodeString, in which case a string from another decoder is drawn instead. Each
 * layout reuses one StringFormat and sets its horizontal and vertical alignment before every
 * label. Each layout ends by passing an anchor point to DrawDetails.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Icons;
using LANTAVO.Main;
using Bitmap = System.Drawing.Bitmap;


namespace LANTAVO.DemMetraj
{
    public partial class fBalon : Form
    {
        /// <summary>
        /// Draws a straight bar whose two ends turn up and back inward: from (30,50) down to
        /// (20,60), across to (200,60), and up to (190,50).
        /// </summary>
        private void DrawLayoutOne(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
        {
            var pen = new Pen(LayName.PickColor(268, 271), 2F);
            var points = new List<Point>();
            points.Add(new Point(30, 50));
            points.Add(new Point(20, 60));
            points.Add(new Point(200, 60));
            points.Add(new Point(190, 50));
            graphics.DrawLines(pen, points.ToArray());
            var format = new StringFormat();
            // Near alignment with Center line alignment puts the label's left edge at x and its
            // vertical middle at y, so label A starts at the left hook tip (30,50).
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            var x = 30F;
            var y = 50F;
            // When the SizeA text equals the value RebarNative.DecodeString returns for these
            // arguments, a different decoded string is drawn; otherwise the text itself is drawn.
            // The same pattern is used for every label below.
            if (Source.SizeA.Text == RebarNative.DecodeString(18, 7, 312221386, 14))
            {
                graphics.DrawString(StringTables.DecodeString(1776711373, '×', 1, null), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeA.Text, font, brush, x, y, format);
            }

            // Far alignment ends label C at x=190, the right hook tip, so the text grows leftward
            // toward the bar rather than outward.
            format.Alignment = StringAlignment.Far;
            x = 190F;
            if (Source.SizeC.Text == RebarNative.DecodeString(7, 3, 312221390, 1))
            {
                graphics.DrawString(StringTables.DecodeString(1776711415, '§', 7, null), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeC.Text, font, brush, x, y, format);
            }

            // Center with Near line alignment centres label B on x=110, the midpoint of 20..200,
            // with its top edge on the bar's line y=60, so it sits just under the bar.
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Near;
            x = 110F;
            y = 60F;
            if (Source.SizeB.Text == RebarNative.DecodeString(11, 1, 312221388, 15))
            {
                graphics.DrawString(RebarNative.DecodeString(14, 8, 312220096, 21), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeB.Text, font, brush, x, y, format);
            }

            // x and y still hold 110 and 60 here, so the details share label B's anchor; the other
            // two layouts pass a fixed (110,105).
            DrawDetails(graphics, new Point((int) x, (int) y));
        }

        /// <summary>
        /// Draws a U-shape with splayed ends: a slanted leg from (20,90) to (60,70), uprights at
        /// x=60 and x=160 joined across y=30, and a slanted leg from (160,70) to (200,50).
        /// </summary>
        private void DrawLayoutTwo(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
        {
            var points = new List<Point>();
            var pen = new Pen(LayName.PickColor(757, 758), 2F);
            points.Add(new Point(20, 90));
            points.Add(new Point(60, 70));
            points.Add(new Point(60, 30));
            points.Add(new Point(160, 30));
            points.Add(new Point(160, 70));
            points.Add(new Point(200, 50));
            graphics.DrawLines(pen, points.ToArray());
            var format = new StringFormat();
            // Label A is centred on x=40 with its bottom edge at y=75, just above (40,80), the
            // midpoint of the first slanted leg.
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Far;
            var x = 40F;
            var y = 75F;
            if (Source.SizeA.Text == RebarNative.DecodeString(6, 2, 312221391, 13))
            {
                graphics.DrawString(StringTables.DecodeString(1776711372, 'Ï', 0, null), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeA.Text, font, brush, x, y, format);
            }

            // Near alignment starts label B at x=60, inside the left upright, vertically centred
            // on that upright's midpoint y=50.
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            x = 60F;
            y = 50F;
            if (Source.SizeB.Text == RebarNative.DecodeString(31, 2, 312221391, 10))
            {
                graphics.DrawString(RebarNative.DecodeString(20, 2, 312220106, 25), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeB.Text, font, brush, x, y, format);
            }

            // Label C is centred over the top span at x=110, the midpoint of 60..160, with its
            // bottom edge on y=30 so it sits above the line.
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Far;
            x = 110F;
            y = 30F;
            if (Source.SizeC.Text == RebarNative.DecodeString(9, 3, 312221390, 8))
            {
                graphics.DrawString(StringTables.DecodeString(1776711409, 'Ô', 1, null), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeC.Text, font, brush, x, y, format);
            }

            // Far alignment ends label D at x=160, inside the right upright, mirroring label B.
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            x = 160F;
            y = 50F;
            if (Source.SizeD.Text == RebarNative.DecodeString(31, 3, 312221390, 31))
            {
                graphics.DrawString(TableTemplate.DecodeString(963052876, null, 7), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeD.Text, font, brush, x, y, format);
            }

            // Label E hangs from y=65, five pixels below (180,60), the midpoint of the last
            // slanted leg.
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Near;
            x = 180F;
            y = 65F;
            if (Source.SizeE.Text == RebarNative.DecodeString(10, 0, 312221389, 0))
            {
                graphics.DrawString(EtikTip.DecodeString(1L, 8, 1548111418, typeof(PolylineBuilder)), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeE.Text, font, brush, x, y, format);
            }
            
            DrawDetails(graphics, new Point(110, 105));
        }

        /// <summary>
        /// Draws a folded loop: up from (20,80) to (20,60), right to (180,60), diagonally up to
        /// (200,40), back left to (40,40), then down to (40,60).
        /// </summary>
        private void DrawLayoutThree(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
        {
            var points = new List<Point>();
            var pen = new Pen(LayName.PickColor(125, 126), 2F);
            points.Add(new Point(20, 80));
            points.Add(new Point(20, 60));
            points.Add(new Point(180, 60));
            points.Add(new Point(200, 40));
            points.Add(new Point(40, 40));
            points.Add(new Point(40, 60));
            graphics.DrawLines(pen, points.ToArray());
            var format = new StringFormat();
            // Label A ends at x=20, to the left of the first leg, and is centred on that leg's
            // midpoint y=70.
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            var x = 20F;
            var y = 70F;
            if (Source.SizeA.Text == RebarNative.DecodeString(13, 8, 312221381, 2))
            {
                graphics.DrawString(StringTables.DecodeString(1776711374, 'p', 2, null), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeA.Text, font, brush, x, y, format);
            }

            // Label B is centred on x=110 with its top edge on y=60, so it hangs below the bottom
            // run.
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Near;
            x = 110F;
            y = 60F;
            if (Source.SizeB.Text == RebarNative.DecodeString(27, 8, 312221381, 12))
            {
                graphics.DrawString(RebarNative.DecodeString(11, 4, 312220108, 24), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeB.Text, font, brush, x, y, format);
            }

            // Label C starts at x=192, two pixels right of (190,50), the midpoint of the diagonal.
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            x = 192F;
            y = 50F;
            if (Source.SizeC.Text == RebarNative.DecodeString(5, 8, 312221381, 18))
            {
                graphics.DrawString(StringTables.DecodeString(1776711413, ' ', 5, null), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeC.Text, font, brush, x, y, format);
            }

            // Label D sits above the top run, with its bottom edge on y=40, centred on x=120, the
            // midpoint of 40..200.
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Far;
            x = 120F;
            y = 40F;
            if (Source.SizeD.Text == RebarNative.DecodeString(6, 8, 312221381, 19))
            {
                graphics.DrawString(TableTemplate.DecodeString(963052876, null, 7), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeD.Text, font, brush, x, y, format);
            }

            // Label E ends at x=40, to the left of the inner drop from (40,40) to (40,60), and is
            // centred on that drop's midpoint y=50.
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            x = 40F;
            y = 50F;
            if (Source.SizeE.Text == RebarNative.DecodeString(17, 7, 312221386, 16))
            {
                graphics.DrawString(EtikTip.DecodeString(15L, 3, 1548111409, typeof(LicenseMessages)), font, brush, x, y, format);
            }
            else
            {
                graphics.DrawString(Source.SizeE.Text, font, brush, x, y, format);
            }
            
            DrawDetails(graphics, new Point(110, 105));
        }
    }
}
