/*
 * Draws three fixed sketches of a shape onto a supplied Graphics. Each sketch is an open outline
 * in hard-coded pixel coordinates, with dimension labels beside its segments and a DrawDetails
 * call at (110, 105) below it. Each label is the Text of one of this.Source's size fields,
 * replaced by a fallback string when that text equals a decoded comparison string. One
 * StringFormat is reused within each method, so its alignment is set again just before each label,
 * and each label's placement depends on that order.
 */
using App.Icons;
using LANTAVO.Main;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LANTAVO.DemMetraj
{
	public partial class fBalon : Form
	{
		/// <summary>
		/// The outline runs (20,45)-(50,45), down to (80,75)-(120,75), then back up to
		/// (150,45)-(180,45). Labels are anchored at segment midpoints: A at x 35 between 20 and
		/// 50, C at x 100 between 80 and 120, and E at x 165 between 150 and 180.
		/// </summary>
		private void DrawFirstDiagram(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
		{
			// The outline pen is 2 pixels wide; the bracket drawn next uses a 1-pixel pen.
			Pen pen = new Pen(LayName.PickColor(266, 265), 2f);
			List<Point> points = new List<Point>();
			points.Add(new Point(20, 45));
			points.Add(new Point(50, 45));
			points.Add(new Point(80, 75));
			points.Add(new Point(120, 75));
			points.Add(new Point(150, 45));
			points.Add(new Point(180, 45));
			TableTemplate.DrawLines(graphics, pen, points.ToArray(), 474, 'Ɖ');
			// A thinner bracket runs from y 75 to y 45 just right of the outline's end at x 180,
			// and the Y1 label is centered on it at y 60.
			pen = new Pen(EnglishHeaders.GetDefaultColor(772, 798), 1f);
			points.Clear();
			points.Add(new Point(185, 75));
			points.Add(new Point(190, 75));
			points.Add(new Point(190, 45));
			points.Add(new Point(185, 45));
			TableTemplate.DrawLines(graphics, pen, points.ToArray(), 322, 'đ');
			StringFormat stringFormat = new StringFormat();
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Near, 164, 188);
			BalonJig.SetLineAlignment(stringFormat, StringAlignment.Center, 'ɩ', 573);
			float x = 190f;
			float y = 60f;
			// The label falls back to a decoded default when the source text matches the decoded
			// comparison value. Near horizontal and Center vertical alignment at (190, 60) start
			// the text right of the bracket, centered between 45 and 75.
			string textY1 = IconResources.AreTextsDifferent(this.Source.Y1.Text, RebarNative.DecodeString(14, 1, 312221388, 16), 'ǩ', 'Ƈ') ? this.Source.Y1.Text : EtikTip.DecodeString(15L, 7, 1548111401, typeof(fBalon));
			DicHelpers.DrawText(graphics, textY1, font, brush, x, y, stringFormat, 11, '\u001E');
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Center, 931, 955);
			BalonJig.SetLineAlignment(stringFormat, StringAlignment.Far, '\u0091', 197);
			x = 35f;
			y = 45f;
			string textA = IconResources.AreTextsDifferent(this.Source.SizeA.Text, RebarNative.DecodeString(4, 5, 312221384, 24), '\u0015', '{') ? this.Source.SizeA.Text : StringTables.DecodeString(1776711375, 'Ý', 3, null);
			DicHelpers.DrawText(graphics, textA, font, brush, x, y, stringFormat, 472, 'Ǎ');
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Near, 384, 408);
			BalonJig.SetLineAlignment(stringFormat, StringAlignment.Center, 'Ϫ', 958);
			// B sits at (67, 55), just right of the descending slope whose midpoint is (65, 60),
			// because Near alignment starts the text at the anchor.
			x = 67f;
			y = 55f;
			string textB = IconResources.AreTextsDifferent(this.Source.SizeB.Text, RebarNative.DecodeString(18, 0, 312221389, 4), 'Ƴ', 'ǝ') ? this.Source.SizeB.Text : RebarNative.DecodeString(5, 8, 312220096, 17);
			DicHelpers.DrawText(graphics, textB, font, brush, x, y, stringFormat, 715, '˞');
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Center, 283, 259);
			BalonJig.SetLineAlignment(stringFormat, StringAlignment.Far, 'Ȭ', 632);
			x = 100f;
			y = 75f;
			string textC = IconResources.AreTextsDifferent(this.Source.SizeC.Text, RebarNative.DecodeString(19, 8, 312221381, 7), '\u001E', 'p') ? this.Source.SizeC.Text : StringTables.DecodeString(1776711412, 'Í', 4, null);
			DicHelpers.DrawText(graphics, textC, font, brush, x, y, stringFormat, 624, 'ɥ');
			// Far alignment at (133, 55) ends the D text left of the rising slope from (120,75) to
			// (150,45), mirroring the B label.
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Far, 619, 627);
			BalonJig.SetLineAlignment(stringFormat, StringAlignment.Center, 'Ǵ', 416);
			x = 133f;
			y = 55f;
			string textD = IconResources.AreTextsDifferent(this.Source.SizeD.Text, RebarNative.DecodeString(23, 3, 312221390, 31), 'ϔ', 'κ') ? this.Source.SizeD.Text : TableTemplate.DecodeString(963052874, null, 1);
			graphics.DrawString(textD, font, brush, x, y, stringFormat);
			// Alignment is set directly on the StringFormat here; Center with Far line alignment
			// puts E centered just above the last flat segment at y 45.
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Far;
			x = 165f;
			y = 45f;
			string textE = (this.Source.SizeE.Text != RebarNative.DecodeString(22, 6, 312221387, 28)) ? this.Source.SizeE.Text : EtikTip.DecodeString(11L, 8, 1548111418, typeof(IconGroup));
			graphics.DrawString(textE, font, brush, x, y, stringFormat);
			// DrawDetails is anchored at (110, 105), below the lowest outline point at y 75; all
			// three diagrams use this same anchor.
			DrawDetails(graphics, new Point(110, 105));
		}

		/// <summary>
		/// The outline goes from (60,40) left to (20,40), down to (20,80), across to (200,80) and
		/// up to (200,50), leaving the top open between x 60 and 200.
		/// </summary>
		private void DrawSecondDiagram(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
		{
			Pen pen = new Pen(LayName.PickColor(331, 328), 2f);
			List<Point> points = new List<Point>();
			points.Add(new Point(60, 40));
			points.Add(new Point(20, 40));
			points.Add(new Point(20, 80));
			points.Add(new Point(200, 80));
			points.Add(new Point(200, 50));
			TableTemplate.DrawLines(graphics, pen, points.ToArray(), 299, 'Ÿ');
			StringFormat stringFormat = new StringFormat();
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Center, 498, 490);
			BalonJig.SetLineAlignment(stringFormat, StringAlignment.Far, '͇', 787);
			// A is centered at x 40, the midpoint of the top stub from 20 to 60, and Far line
			// alignment lifts it above that edge.
			float x = 40f;
			float y = 40f;
			string textA = IconResources.AreTextsDifferent(this.Source.SizeA.Text, RebarNative.DecodeString(30, 0, 312221389, 13), 'β', 'Ϝ') ? this.Source.SizeA.Text : StringTables.DecodeString(1776711372, '÷', 0, null);
			DicHelpers.DrawText(graphics, textA, font, brush, x, y, stringFormat, 688, 'ʥ');
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Near, 523, 531);
			BalonJig.SetLineAlignment(stringFormat, StringAlignment.Center, 'ɲ', 550);
			// B at (20, 60) is the midpoint of the left side from y 40 to 80; Near alignment
			// places the text inside the outline, right of that side.
			x = 20f;
			y = 60f;
			string textB = IconResources.AreTextsDifferent(this.Source.SizeB.Text, RebarNative.DecodeString(4, 4, 312221385, 29), 'ć', 'ũ') ? this.Source.SizeB.Text : RebarNative.DecodeString(5, 7, 312220111, 2);
			DicHelpers.DrawText(graphics, textB, font, brush, x, y, stringFormat, 628, 'ɡ');
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Center, 32, 56);
			BalonJig.SetLineAlignment(stringFormat, StringAlignment.Far, 'ǳ', 423);
			// C is centered at x 110, halfway between 20 and 200, and Far line alignment sets it
			// just above the bottom edge at y 80.
			x = 110f;
			y = 80f;
			string textC = IconResources.AreTextsDifferent(this.Source.SizeC.Text, RebarNative.DecodeString(23, 0, 312221389, 14), '˃', 'ʭ') ? this.Source.SizeC.Text : StringTables.DecodeString(1776711408, 'ý', 0, null);
			DicHelpers.DrawText(graphics, textC, font, brush, x, y, stringFormat, 555, 'Ⱦ');
			// D at (200, 65) is the midpoint of the right side from 80 up to 50; Far alignment
			// ends the text left of that side.
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Far, 981, 973);
			stringFormat.LineAlignment = StringAlignment.Center;
			x = 200f;
			y = 65f;
			string textD = (this.Source.SizeD.Text != RebarNative.DecodeString(13, 8, 312221381, 5)) ? this.Source.SizeD.Text : TableTemplate.DecodeString(963052876, null, 7);
			graphics.DrawString(textD, font, brush, x, y, stringFormat);
			DrawDetails(graphics, new Point(110, 105));
		}

		/// <summary>
		/// The layout matches DrawSecondDiagram, except the long edge is at y 60 and the right side
		/// runs down from 60 to 80, so the outline steps rather than forming a trough, and the
		/// label anchors shift to match.
		/// </summary>
		private void DrawThirdDiagram(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
		{
			Pen pen = new Pen(LayName.PickColor(717, 718), 2f);
			List<Point> points = new List<Point>();
			points.Add(new Point(60, 40));
			points.Add(new Point(20, 40));
			points.Add(new Point(20, 60));
			points.Add(new Point(200, 60));
			points.Add(new Point(200, 80));
			TableTemplate.DrawLines(graphics, pen, points.ToArray(), 331, 'Ę');
			StringFormat stringFormat = new StringFormat();
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Center, 82, 74);
			BalonJig.SetLineAlignment(stringFormat, StringAlignment.Far, 'ͱ', 805);
			float x = 40f;
			float y = 40f;
			string textA = IconResources.AreTextsDifferent(this.Source.SizeA.Text, RebarNative.DecodeString(29, 1, 312221388, 14), 'Ɓ', 'ǯ') ? this.Source.SizeA.Text : StringTables.DecodeString(1776711375, '\u001d', 3, null);
			DicHelpers.DrawText(graphics, textA, font, brush, x, y, stringFormat, 285, 'Ĉ');
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Near, 128, 152);
			BalonJig.SetLineAlignment(stringFormat, StringAlignment.Center, '\u0012', 70);
			// B at (20, 50) centers on the shorter left side from y 40 to 60.
			x = 20f;
			y = 50f;
			string textB = IconResources.AreTextsDifferent(this.Source.SizeB.Text, RebarNative.DecodeString(27, 6, 312221387, 27), 'Ģ', 'Ō') ? this.Source.SizeB.Text : RebarNative.DecodeString(27, 3, 312220107, 7);
			DicHelpers.DrawText(graphics, textB, font, brush, x, y, stringFormat, 890, 'ͯ');
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Center, 788, 780);
			BalonJig.SetLineAlignment(stringFormat, StringAlignment.Far, 'Ś', 270);
			// C stays at x 110 but moves up to y 60 to sit above the raised long edge.
			x = 110f;
			y = 60f;
			string textC = IconResources.AreTextsDifferent(this.Source.SizeC.Text, RebarNative.DecodeString(20, 7, 312221386, 28), 'A', '/') ? this.Source.SizeC.Text : StringTables.DecodeString(1776711416, '\u009b', 8, null);
			DicHelpers.DrawText(graphics, textC, font, brush, x, y, stringFormat, 638, 'ɫ');
			SecDntJig.SetAlignment(stringFormat, StringAlignment.Far, 259, 283);
			stringFormat.LineAlignment = StringAlignment.Center;
			// D at (200, 70) is the midpoint of the right side from 60 to 80; Far alignment keeps
			// the text left of it.
			x = 200f;
			y = 70f;
			string textD = (this.Source.SizeD.Text != RebarNative.DecodeString(29, 6, 312221387, 6)) ? this.Source.SizeD.Text : TableTemplate.DecodeString(963052875, null, 0);
			graphics.DrawString(textD, font, brush, x, y, stringFormat);
			// The details anchor stays at (110, 105), still below this outline's lowest point at y
			// 80.
			DrawDetails(graphics, new Point(110, 105));
		}
	}
}
