/*
 * Draws three balloon body sketches onto a supplied Graphics. Each method traces an outline
 * polyline with a Pen, then places labels at fixed pixel coordinates beside the segments they sit
 * next to, and ends by calling DrawDetails at a chosen anchor. Label text comes from Source fields
 * or Source.LabelC, with a DecodeString fallback when a helper comparison or an inequality test
 * against another DecodeString value fails. Each method reuses one StringFormat and sets its
 * alignment before each label, so a label's placement depends on the alignment calls made ahead of
 * it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANTAVO.Main;
using App.Icons;

namespace LANTAVO.DemMetraj
{
    public partial class fBalon : Form
    {
        /// <summary>
        /// Outline with a chamfered lower-left corner, a bracket and four labels, each centred on
        /// the span of the segment it sits next to.
        /// </summary>
        private void DrawBalloonBodyA(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
        {
            // The points trace (40,40) down to (40,60), diagonally to (60,80), across to (200,80)
            // and up to (200,40), leaving the top open.
            List<Point> points = new List<Point>();
            Pen pen = new Pen(LayName.PickColor(647, 644), 2f);
            points.Add(new Point(40, 40));
            points.Add(new Point(40, 60));
            points.Add(new Point(60, 80));
            points.Add(new Point(200, 80));
            points.Add(new Point(200, 40));
            TableTemplate.DrawLines<Pen, Graphics>(graphics, pen, points.ToArray(), 489, 'ƺ');

            // A thinner second pen is used for the bracket, which runs from (35,60) left to x=30
            // and down to (30,80).
            pen = new Pen(EnglishHeaders.GetDefaultColor(48, 42), 1f);
            points.Clear();
            points.Add(new Point(35, 60));
            points.Add(new Point(30, 60));
            points.Add(new Point(30, 80));
            points.Add(new Point(35, 80));
            TableTemplate.DrawLines<Pen, Graphics>(graphics, pen, points.ToArray(), 173, 'þ');

            // This one format object is changed and reused for every label below, so each block
            // must set both alignments it relies on.
            StringFormat format = new StringFormat();
            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Far, 798, 774);
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, '̄', 848);
            // (30,70) is the bracket's midpoint, since (60+80)/2 = 70; Far alignment ends the text
            // at x=30, left of the bracket.
            float x = 30f;
            float y = 70f;
            // Source.Y1.Text is used when the IconResources check against a DecodeString value
            // returns true; otherwise a DecodeString fallback is drawn.
            string text = IconResources.AreTextsDifferent<string, string>(Source.Y1.Text, RebarNative.DecodeString(15, 2, 312221391, 22), 'T', ':')
                ? Source.Y1.Text
                : EtikTip.DecodeString(7L, 5, 1548111403, typeof(StructuralRole));
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(graphics, text, font, brush, x, y, format, 189, '¨');

            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Near, 661, 653);
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, 'Ǿ', 426);
            // The left edge spans y 40 to 60, so y=50 centres this label on it.
            x = 40f;
            y = 50f;
            text = IconResources.AreTextsDifferent<string, string>(Source.SizeA.Text, RebarNative.DecodeString(11, 5, 312221384, 0), '̄', 'ͪ')
                ? Source.SizeA.Text
                : StringTables.DecodeString(1776711371, 'ß', 7, null);
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(graphics, text, font, brush, x, y, format, 326, 'œ');

            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Near, 448, 472);
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, 'R', 6);
            // (52,70) lies beside the chamfer from (40,60) to (60,80), whose midpoint is (50,70).
            x = 52f;
            y = 70f;
            text = IconResources.AreTextsDifferent<string, string>(Source.SizeB.Text, RebarNative.DecodeString(21, 7, 312221386, 18), '͑', '̿')
                ? Source.SizeB.Text
                : RebarNative.DecodeString(8, 5, 312220109, 30);
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(graphics, text, font, brush, x, y, format, 191, 'ª');

            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Center, 104, 112);
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Far, 'ι', 1005);
            // x=130 is the midpoint of the bottom edge from 60 to 200. Far line alignment puts the
            // text above y=80.
            x = 130f;
            y = 80f;
            text = IconResources.AreTextsDifferent<string, string>(Source.SizeC.Text, RebarNative.DecodeString(2, 2, 312221391, 8), 'ɵ', 'ț')
                ? Source.SizeC.Text
                : StringTables.DecodeString(1776711413, '½', 5, null);
            graphics.DrawString(text, font, brush, x, y, format);

            // The properties are set directly here with the same effect. The text ends at x=200
            // and is centred on y=60, midway up the right edge.
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            x = 200f;
            y = 60f;
            text = Source.SizeD.Text != RebarNative.DecodeString(2, 5, 312221384, 3)
                ? Source.SizeD.Text
                : TableTemplate.DecodeString(963052874, null, 1);
            graphics.DrawString(text, font, brush, x, y, format);

            // The details anchor at (110,105), below the outline's bottom at y=80.
            DrawDetails(graphics, new Point(110, 105));
        }

        /// <summary>
        /// A tall outline between x=90 and x=130 with a hooked top. A crosshair marks its top-left
        /// corner.
        /// </summary>
        private void DrawBalloonBodyB(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush, RotateFlipType rotation)
        {
            Pen pen = new Pen(LayName.PickColor(396, 399), 2f);
            List<Point> points = new List<Point>();
            points.Add(new Point(119, 27));
            points.Add(new Point(127, 20));
            points.Add(new Point(90, 25));
            points.Add(new Point(90, 90));
            points.Add(new Point(130, 90));
            points.Add(new Point(130, 25));
            points.Add(new Point(122, 33));
            TableTemplate.DrawLines<Pen, Graphics>(graphics, pen, points.ToArray(), 789, '͆');
            // points[2] is (90,25), the corner where the hook meets the left side.
            DrawCrosshair(graphics, points[2]);

            StringFormat format = new StringFormat();
            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Near, 306, 298);
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, 'έ', 1017);
            // y=57 is the left side's midpoint (25+90)/2 = 57.5, truncated to 57.
            float x = 90f;
            float y = 57f;
            string text = IconResources.AreTextsDifferent<string, string>(Source.SizeA.Text, RebarNative.DecodeString(14, 0, 312221389, 27), 'Õ', '»')
                ? Source.SizeA.Text
                : StringTables.DecodeString(1776711370, 'Ì', 6, null);
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(graphics, text, font, brush, x, y, format, 187, '®');

            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Center, 762, 738);
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Far, 'ŵ', 289);
            // x=110 is the bottom edge's midpoint (90+130)/2. Far line alignment places the text
            // above y=90.
            x = 110f;
            y = 90f;
            text = IconResources.AreTextsDifferent<string, string>(Source.SizeB.Text, RebarNative.DecodeString(20, 6, 312221387, 4), 'ɬ', 'Ȃ')
                ? Source.SizeB.Text
                : RebarNative.DecodeString(26, 3, 312220107, 7);
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(graphics, text, font, brush, x, y, format, 800, '̵');

            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Near, 566, 558);
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, '\u0085', 209);
            // y=18 sits just above the hook's highest point (127,20).
            x = 130f;
            y = 18f;
            text = IconResources.AreTextsDifferent<string, string>(Source.SizeC.Text, RebarNative.DecodeString(21, 3, 312221390, 6), 'ǖ', 'Ƹ')
                ? Source.SizeC.Text
                : StringTables.DecodeString(1776711416, 'Õ', 8, null);
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(graphics, text, font, brush, x, y, format, 207, 'Ú');

            // This reuses the Near/Center format from the label before it, so the SizeD text is
            // left-aligned at x=130 and y=30, below the SizeC label.
            y = 30f;
            text = Source.SizeD.Text != RebarNative.DecodeString(2, 2, 312221391, 27)
                ? Source.SizeD.Text
                : TableTemplate.DecodeString(963052872, null, 3);
            graphics.DrawString(text, font, brush, x, y, format);

            // The anchor at y=120 lies below the outline's bottom at y=90.
            DrawDetails(graphics, new Point(110, 120));
        }

        /// <summary>
        /// A rectangle open at the bottom. It marks the lower-left end with a crosshair, passes the
        /// bitmap and rotation to RotateImage, and places three labels.
        /// </summary>
        private void DrawBalloonBodyC(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush, RotateFlipType rotation)
        {
            Pen pen = new Pen(LayName.PickColor(167, 164), 2f);
            List<Point> points = new List<Point>();
            points.Add(new Point(20, 80));
            points.Add(new Point(20, 40));
            points.Add(new Point(200, 40));
            points.Add(new Point(200, 80));
            TableTemplate.DrawLines<Pen, Graphics>(graphics, pen, points.ToArray(), 759, 'ʤ');
            // points[0] is (20,80), the open end of the left side.
            DrawCrosshair(graphics, points[0]);
            DicHelpers.RotateImage<Image>(bitmap, rotation, 'Χ', 900);

            StringFormat format = new StringFormat();
            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Near, 280, 256);
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, 'Ǟ', 394);
            // x=22 sits just inside the left side at x=20, and y=60 is midway between 40 and 80.
            float x = 22f;
            float y = 60f;
            string text = IconResources.AreTextsDifferent<string, string>(Source.SizeA.Text, RebarNative.DecodeString(9, 3, 312221390, 10), 'Ż', 'ĕ')
                ? Source.SizeA.Text
                : StringTables.DecodeString(1776711370, '¿', 6, null);
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(graphics, text, font, brush, x, y, format, 762, '˯');

            // Only the horizontal alignment changes here, so Center line alignment and y=60 carry
            // over from the previous label.
            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Far, 722, 714);
            x = 198f;
            // LabelC is drawn only when it is non-null and the length helper returns a value above
            // zero; otherwise a DecodeString fallback is drawn.
            text = Source.LabelC != null && RebarNative.GetStringLength<string>(Source.LabelC, 826, 863) > 0
                ? Source.LabelC
                : StringTables.DecodeString(1776711408, 'Ñ', 0, null);
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(graphics, text, font, brush, x, y, format, 482, 'Ƿ');

            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Center, 996, 1020);
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Near, 'ȭ', 633);
            // (110,40) is the top edge's midpoint (20+200)/2. Near line alignment places the text
            // just below the line.
            x = 110f;
            y = 40f;
            text = Source.SizeB.Text != RebarNative.DecodeString(5, 4, 312221385, 17)
                ? Source.SizeB.Text
                : RebarNative.DecodeString(19, 7, 312220111, 14);
            graphics.DrawString(text, font, brush, x, y, format);

            // The floats are cast back to the label's position, so the details share the anchor
            // (110,40) with the SizeB text.
            DrawDetails(graphics, new Point((int)x, (int)y));
        }
    }
}
