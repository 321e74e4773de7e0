/*
 * Draws four variants of a bent bar outline onto a Graphics surface, each as a polyline with its
 * size labels placed along the legs. Each method builds a point list and strokes it with a 2-unit
 * pen coloured by LayName.PickColor. It then reuses one StringFormat for every label, setting both
 * alignments before each draw so no label inherits the previous anchoring. A label shows the text
 * of its Source size box unless that text equals the result of one DecodeString call, in which
 * case another decoded string is drawn. Every method ends by calling DrawDetails with an anchor
 * point.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Icons;
using LANTAVO.Main;

namespace LANTAVO.DemMetraj
{
    public partial class fBalon : Form
    {
        /// <summary>
        /// The path runs from (110,80) left to (20,80), up to (20,40) and right to (200,40), giving
        /// legs of 90, 40 and 180 units.
        /// </summary>
        private void DrawFirstBalloon2(Graphics g, Bitmap image, Font font, SolidBrush brush, RotateFlipType rotation)
        {
            Pen pen = new Pen(LayName.PickColor(837, 838), 2f);
            List<Point> points = new List<Point>();
            points.Add(new Point(110, 80));
            points.Add(new Point(20, 80));
            points.Add(new Point(20, 40));
            points.Add(new Point(200, 40));
            g.DrawLines(pen, points.ToArray());
            // points[1] is the lower corner (20,80).
            DrawCrosshair(g, points[1]);
            // RotateFlip changes the caller's bitmap in place, so the caller sees it rotated after
            // this method returns.
            image.RotateFlip(rotation);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Far;
            float x = 65f;
            float y = 80f;
            // x = 65 is the midpoint of the bottom leg (20 to 110), and Far line alignment puts
            // the text's bottom at y = 80, so the label rests on that leg.
            string text = Source.SizeA.Text != RebarNative.DecodeString(13, 6, 312221387, 14)
                ? Source.SizeA.Text
                : StringTables.DecodeString(1776711375, 'c', 3, null);
            g.DrawString(text, font, brush, x, y, format);

            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            x = 22f;
            y = 60f;
            // y = 60 is halfway up the vertical leg (40 to 80), and Near alignment starts the text
            // at x = 22, two units right of it.
            text = Source.SizeB.Text != RebarNative.DecodeString(4, 5, 312221384, 8)
                ? Source.SizeB.Text
                : RebarNative.DecodeString(20, 5, 312220109, 30);
            g.DrawString(text, font, brush, x, y, format);

            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Near;
            x = 110f;
            y = 40f;
            // x = 110 centres on the top leg (20 to 200), and Near line alignment hangs the text
            // below y = 40.
            text = Source.SizeC.Text != RebarNative.DecodeString(7, 3, 312221390, 27)
                ? Source.SizeC.Text
                : StringTables.DecodeString(1776711413, '\u0007', 5, null);
            g.DrawString(text, font, brush, x, y, format);

            // x and y still hold the third label's anchor, so DrawDetails receives (110,40); the
            // casts lose nothing because both values are whole.
            DrawDetails(g, new Point((int)x, (int)y));
        }

        /// <summary>
        /// Five points: a short hook from (30,70) down to (20,80), the bottom leg to (200,80), up
        /// to (200,40), then a hook back to (190,50).
        /// </summary>
        private void DrawSecondBalloon(Graphics g, Bitmap image, Font font, SolidBrush brush)
        {
            List<Point> points = new List<Point>();
            Pen pen = new Pen(LayName.PickColor(131, 128), 2f);
            points.Add(new Point(30, 70));
            points.Add(new Point(20, 80));
            points.Add(new Point(200, 80));
            points.Add(new Point(200, 40));
            points.Add(new Point(190, 50));
            g.DrawLines(pen, points.ToArray());

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Far;
            float x = 30f;
            float y = 70f;
            // Near and Far start the text at the hook tip x = 30 with its bottom at y = 70.
            string text = Source.SizeA.Text != RebarNative.DecodeString(13, 0, 312221389, 0)
                ? Source.SizeA.Text
                : StringTables.DecodeString(1776711371, 'g', 7, null);
            g.DrawString(text, font, brush, x, y, format);

            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Far;
            x = 110f;
            y = 80f;
            text = Source.SizeB.Text != RebarNative.DecodeString(11, 8, 312221381, 6)
                ? Source.SizeB.Text
                : RebarNative.DecodeString(14, 6, 312220110, 23);
            g.DrawString(text, font, brush, x, y, format);

            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            // Far alignment ends the text at x = 200, placing it left of the right leg and centred
            // at y = 60, midway between 40 and 80.
            x = 200f;
            y = 60f;
            text = Source.SizeC.Text != RebarNative.DecodeString(6, 7, 312221386, 26)
                ? Source.SizeC.Text
                : StringTables.DecodeString(1776711408, 'É', 0, null);
            g.DrawString(text, font, brush, x, y, format);

            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Far;
            x = 190f;
            y = 50f;
            // SizeD is drawn only in this variant; Far and Far put the text's lower-right corner
            // on the second hook tip (190,50).
            text = Source.SizeD.Text != RebarNative.DecodeString(7, 3, 312221390, 1)
                ? Source.SizeD.Text
                : TableTemplate.DecodeString(963052875, null, 0);
            g.DrawString(text, font, brush, x, y, format);

            // The fixed anchor lies 25 units below the bottom leg, at that leg's horizontal
            // middle.
            DrawDetails(g, new Point(110, 105));
        }

        /// <summary>
        /// The hook is at the upper end, (30,50) to (20,40), followed by the left leg down to
        /// (20,80) and the bottom leg to (200,80).
        /// </summary>
        private void DrawThirdBalloon(Graphics g, Bitmap image, Font font, SolidBrush brush)
        {
            List<Point> points = new List<Point>();
            Pen pen = new Pen(LayName.PickColor(28, 31), 2f);
            points.Add(new Point(30, 50));
            points.Add(new Point(20, 40));
            points.Add(new Point(20, 80));
            points.Add(new Point(200, 80));
            g.DrawLines(pen, points.ToArray());

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Far;
            float x = 30f;
            float y = 50f;
            string text = Source.SizeA.Text != RebarNative.DecodeString(29, 5, 312221384, 18)
                ? Source.SizeA.Text
                : StringTables.DecodeString(1776711369, '¦', 5, null);
            g.DrawString(text, font, brush, x, y, format);

            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            // Unlike the first variant, the text starts exactly on the vertical leg at x = 20.
            x = 20f;
            y = 60f;
            text = Source.SizeB.Text != RebarNative.DecodeString(3, 3, 312221390, 22)
                ? Source.SizeB.Text
                : RebarNative.DecodeString(11, 8, 312220096, 31);
            g.DrawString(text, font, brush, x, y, format);

            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Far;
            x = 110f;
            y = 80f;
            // x = 110 centres on the bottom leg (20 to 200), and Far line alignment rests the text
            // on it.
            text = Source.SizeC.Text != RebarNative.DecodeString(12, 7, 312221386, 17)
                ? Source.SizeC.Text
                : StringTables.DecodeString(1776711412, 'Ý', 4, null);
            g.DrawString(text, font, brush, x, y, format);

            DrawDetails(g, new Point(110, 105));
        }

        /// <summary>
        /// Same path as the second variant without the closing hook at (190,50), so there are only
        /// three labels.
        /// </summary>
        private void DrawFourthBalloon(Graphics g, Bitmap image, Font font, SolidBrush brush)
        {
            List<Point> points = new List<Point>();
            Pen pen = new Pen(LayName.PickColor(443, 440), 2f);
            points.Add(new Point(30, 70));
            points.Add(new Point(20, 80));
            points.Add(new Point(200, 80));
            points.Add(new Point(200, 40));
            g.DrawLines(pen, points.ToArray());

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            // Center line alignment centres this label vertically on the hook tip (y = 70), where
            // the second variant rests it above the tip.
            format.LineAlignment = StringAlignment.Center;
            float x = 30f;
            float y = 70f;
            string text = Source.SizeA.Text != RebarNative.DecodeString(9, 3, 312221390, 13)
                ? Source.SizeA.Text
                : StringTables.DecodeString(1776711371, '\u0012', 7, null);
            g.DrawString(text, font, brush, x, y, format);

            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Far;
            x = 110f;
            y = 80f;
            text = Source.SizeB.Text != RebarNative.DecodeString(21, 2, 312221391, 29)
                ? Source.SizeB.Text
                : RebarNative.DecodeString(9, 7, 312220111, 1);
            g.DrawString(text, font, brush, x, y, format);

            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            x = 200f;
            y = 60f;
            text = Source.SizeC.Text != RebarNative.DecodeString(18, 7, 312221386, 5)
                ? Source.SizeC.Text
                : StringTables.DecodeString(1776711416, 'ý', 8, null);
            g.DrawString(text, font, brush, x, y, format);

            // This uses the same anchor as the second and third variants, 25 units below the
            // bottom leg.
            DrawDetails(g, new Point(110, 105));
        }
    }
}
