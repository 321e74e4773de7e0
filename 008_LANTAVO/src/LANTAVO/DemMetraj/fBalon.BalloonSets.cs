/*
 * Draws two outline previews with size labels onto a Graphics surface. Each method builds a fixed
 * point list and strokes it with a 2-pixel pen. It then places one label per size text box at
 * fixed pixel positions. A single StringFormat is reused within each method, and its alignment is
 * changed before every label. Set A labels SizeA to SizeF and set B labels SizeA to SizeG. Both
 * finish by calling DrawDetails at (110, 105).
 */
using LANTAVO.Main;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.GraphicsInterface;



namespace LANTAVO.DemMetraj
{
    public partial class fBalon : Form
    {
        /// <summary>
        /// Renders preview A in three stages: the outline first, then six labels, then the details
        /// block.
        /// </summary>
        void DrawBalloonSetA(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
        {
            Pen pen = new Pen(LayName.PickColor(426, 425), 2);
            // Read in order, the points run from (50,70) to the corner (40,80), up the left edge
            // to (40,40), along the top to (140,40), diagonally to (180,80), back along the bottom
            // to (50,80) and end at (60,70), so the first and last segments form two short slanted
            // marks at the bottom-left corner.
            object points = new List<Point>();
            (points as List<Point>).Add(new Point(50, 70));
            (points as List<Point>).Add(new Point(40, 80));
            (points as List<Point>).Add(new Point(40, 40));
            (points as List<Point>).Add(new Point(140, 40));
            (points as List<Point>).Add(new Point(180, 80));
            (points as List<Point>).Add(new Point(50, 80));
            (points as List<Point>).Add(new Point(60, 70));
            TableTemplate.DrawLines(graphics, pen, (points as List<Point>).ToArray(), 491, 'Ƹ');
            // The one StringFormat is shared by every label and keeps its settings between
            // DrawString calls, so each label's alignment has to be set just before its own draw;
            // moving a draw ahead of its alignment calls would anchor it like the previous label.
            StringFormat format = new StringFormat();
            SecDntJig.SetAlignment(format, StringAlignment.Center, 335, 343);
            BalonJig.SetLineAlignment(format, StringAlignment.Far, 'Ū', 318);
            float x = 110, y = 80;
            // When the check returns true the SizeA box text is shown, otherwise a decoded
            // fallback string; SizeB to SizeE follow the same pattern with other positions.
            object text = App.Icons.IconResources.AreTextsDifferent(Source.SizeA.Text, App.Icons.RebarNative.DecodeString(4, 2, 312221391, 13), 'â', '\u008C') ? Source.SizeA.Text : StringTables.DecodeString(1776711375, 'j', 3, null);
            graphics.DrawString(text as string, font, brush, x, y, format);
            SecDntJig.SetAlignment(format, StringAlignment.Far, 411, 387);
            BalonJig.SetLineAlignment(format, StringAlignment.Center, 'ʃ', 727);
            // The slanted right edge runs from (140,40) to (180,80), so at y = 60 it is at x = 160
            // and the SizeB anchor at x = 155 sits 5 pixels left of it.
            x = 155; y = 60;
            text = App.Icons.IconResources.AreTextsDifferent(Source.SizeB.Text, App.Icons.RebarNative.DecodeString(17, 4, 312221385, 14), 'ÿ', '\u0091') ? Source.SizeB.Text : App.Icons.RebarNative.DecodeString(21, 7, 312220111, 20);
            graphics.DrawString(text as string, font, brush, x, y, format as StringFormat);
            SecDntJig.SetAlignment(format, StringAlignment.Center, 839, 863);
            BalonJig.SetLineAlignment(format, StringAlignment.Near, '˻', 687);
            // (90,40) lies on the top edge, midway between x = 40 and x = 140.
            x = 90; y = 40;
            text = App.Icons.IconResources.AreTextsDifferent(Source.SizeC.Text, App.Icons.RebarNative.DecodeString(25, 4, 312221385, 9), 'Ⱥ', 'ɔ') ? Source.SizeC.Text : StringTables.DecodeString(1776711416, 'Ø', 8, null);
            graphics.DrawString(text as string, font, brush, x, y, format as StringFormat);
            SecDntJig.SetAlignment(format, StringAlignment.Far, 535, 527);
            BalonJig.SetLineAlignment(format, StringAlignment.Center, 'ǒ', 390);
            // (40,60) is the midpoint of the left edge, which spans y 40 to 80.
            x = 40; y = 60;
            text = App.Icons.IconResources.AreTextsDifferent(Source.SizeD.Text, App.Icons.RebarNative.DecodeString(21, 4, 312221385, 19), '˝', 'ʳ') ? Source.SizeD.Text : TableTemplate.DecodeString(963052874, null, 1);
            graphics.DrawString(text as string, font, brush, x, y, format);
            SecDntJig.SetAlignment(format, StringAlignment.Near, 73, 81);
            BalonJig.SetLineAlignment(format, StringAlignment.Far, 'ȕ', 577);
            x = 50; y = 72;
            text = App.Icons.IconResources.AreTextsDifferent(Source.SizeE.Text, App.Icons.RebarNative.DecodeString(20, 0, 312221389, 31), 'ʋ', '˥') ? Source.SizeE.Text : EtikTip.DecodeString(15L, 8, 1548111418, typeof(DPObjectType));
            graphics.DrawString(text as string, font, brush, x, y, format);
            // For SizeF the alignment is set directly instead of through the helpers: Near
            // horizontally and Center vertically, so the text starts at x = 60 and is centered on
            // y = 72, 10 pixels right of SizeE's anchor.
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            x = 60; y = 72;
            // The condition here is inverted from the earlier labels: a box text equal to the
            // decoded string is swapped for a decoded replacement, and any other value is drawn as
            // typed.
            text = (Source.SizeF.Text == App.Icons.RebarNative.DecodeString(11, 6, 312221387, 2)) ? EtikTip.DecodeString(12L, 2, 1548111401, typeof(PlineSeg)) : Source.SizeF.Text;
            // String interpolation turns a null text into an empty string before it reaches
            // DrawString.
            graphics.DrawString($"{text}", font, brush, x, y, format);
            // The details origin at y = 105 lies below the outline's bottom edge at y = 80.
            DrawDetails(graphics, new Point(110, 105));
        }

        /// <summary>
        /// Renders preview B with the same three stages as A, using a wider outline and a seventh
        /// label for SizeG.
        /// </summary>
        void DrawBalloonSetB(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
        {
            Pen pen = new Pen(LayName.PickColor(173, 174), 2);
            // The points run from (180,50) up to (190,40), left along the top to (20,40), down to
            // (20,80), across the bottom to (200,80), up to (200,50), then back left along an
            // inner line at y = 50 to (30,50), ending at (40,60). This makes a frame 180 pixels
            // wide with a divider 10 pixels below the top.
            object points = new List<Point>();
            ((List<Point>)points).Add(new Point(180, 50));
            ((List<Point>)points).Add(new Point(190, 40));
            (points as List<Point>).Add(new Point(20, 40));
            (points as List<Point>).Add(new Point(20, 80));
            (points as List<Point>).Add(new Point(200, 80));
            ((List<Point>)points).Add(new Point(200, 50));
            ((List<Point>)points).Add(new Point(30, 50));
            (points as List<Point>).Add(new Point(40, 60));
            TableTemplate.DrawLines(graphics, pen as Pen, ((List<Point>)points).ToArray(), 413, 'ǎ');
            // This StringFormat is new, so no alignment carries over from set A.
            StringFormat format = new StringFormat();
            SecDntJig.SetAlignment(format as StringFormat, StringAlignment.Center, 458, 466);
            BalonJig.SetLineAlignment(format, StringAlignment.Far, 'p', 36);
            float x = 110, y = 40;
            object text = App.Icons.IconResources.AreTextsDifferent(Source.SizeA.Text, App.Icons.RebarNative.DecodeString(13, 2, 312221391, 3), 'ş', 'ı') ? Source.SizeA.Text : StringTables.DecodeString(1776711371, 'Õ', 7, null);
            graphics.DrawString(text as string, font, brush, x, y, format);
            SecDntJig.SetAlignment(format as StringFormat, StringAlignment.Near, 715, 723);
            BalonJig.SetLineAlignment(format as StringFormat, StringAlignment.Center, 'Ą', 336);
            // SizeB is anchored on the left edge at x = 20, and SizeD is anchored on the right
            // edge at x = 200, both at y = 70.
            x = 20; y = 70;
            text = App.Icons.IconResources.AreTextsDifferent(Source.SizeB.Text, App.Icons.RebarNative.DecodeString(23, 0, 312221389, 26), 'Ư', 'ǁ') ? Source.SizeB.Text : App.Icons.RebarNative.DecodeString(10, 7, 312220111, 25);
            graphics.DrawString(text as string, font, brush, x, y, format as StringFormat);
            SecDntJig.SetAlignment(format, StringAlignment.Center, 136, 144);
            BalonJig.SetLineAlignment(format, StringAlignment.Far, 'ρ', 917);
            x = 110; y = 82;
            text = App.Icons.IconResources.AreTextsDifferent(Source.SizeC.Text, App.Icons.RebarNative.DecodeString(9, 0, 312221389, 28), 'Ⱦ', 'ɐ') ? Source.SizeC.Text : StringTables.DecodeString(1776711413, '\u0003', 5, null);
            graphics.DrawString(text as string, font, brush, x, y, format as StringFormat);
            SecDntJig.SetAlignment(format, StringAlignment.Far, 191, 167);
            BalonJig.SetLineAlignment(format as StringFormat, StringAlignment.Center, 'æ', 178);
            x = 200; y = 70;
            text = App.Icons.IconResources.AreTextsDifferent(Source.SizeD.Text, App.Icons.RebarNative.DecodeString(9, 3, 312221390, 2), 'Ȑ', 'ɾ') ? Source.SizeD.Text : TableTemplate.DecodeString(963052878, null, 5);
            graphics.DrawString(text as string, font, brush, x, y, format as StringFormat);
            SecDntJig.SetAlignment(format, StringAlignment.Center, 491, 499);
            BalonJig.SetLineAlignment(format, StringAlignment.Near, 'Ǆ', 400);
            // (115,50) lies on the inner divider line.
            x = 115; y = 50;
            text = App.Icons.IconResources.AreTextsDifferent(Source.SizeE.Text, App.Icons.RebarNative.DecodeString(6, 2, 312221391, 19), 'ĭ', 'Ń') ? Source.SizeE.Text : EtikTip.DecodeString(2L, 6, 1548111412, typeof(DicHelpers));
            graphics.DrawString(text as string, font, brush, x, y, format);
            SecDntJig.SetAlignment(format as StringFormat, StringAlignment.Near, 125, 101);
            BalonJig.SetLineAlignment(format, StringAlignment.Center, '˲', 678);
            x = 40; y = 60;
            // This uses the same inverted check as SizeF in set A: only a match with the decoded
            // string is replaced.
            text = (Source.SizeF.Text == App.Icons.RebarNative.DecodeString(25, 3, 312221390, 24)) ? EtikTip.DecodeString(6L, 1, 1548111402, typeof(DwgRole)) : Source.SizeF.Text;
            graphics.DrawString($"{text}", font, brush, x, y, (format as StringFormat));
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            // (190,45) falls between the top edge at y = 40 and the divider at y = 50, next to the
            // slanted mark at the top-right.
            x = 190; y = 45;
            text = (Source.SizeG.Text == App.Icons.RebarNative.DecodeString(0, 7, 312221386, 7)) ? StringTables.DecodeString(1776711415, '*', 3, null) : Source.SizeG.Text;
            graphics.DrawString($"{text}", font, brush, x, y, (format));
            // The details origin is the same as in set A, so both previews place the details block
            // at the same spot.
            DrawDetails(graphics, new Point(110, 105));
        }
    }
}
