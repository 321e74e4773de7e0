/*
 * Draws three variants of a labelled outline onto a supplied Graphics, one per method of this part
 * of the fBalon form. Each method strokes an open polyline with a 2-pixel pen, then writes one
 * label beside each side of the outline. A label shows the Text of Source.SizeA through SizeE when
 * a comparison against a decoded string says it differs; otherwise a decoded fallback string is
 * drawn. The lines are drawn before the labels, so text lands on top of them, and each method ends
 * by calling DrawDetails at a fixed anchor point.
 */
using App.Icons;
using LANTAVO.Main;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace LANTAVO.DemMetraj
{
	public partial class fBalon : Form
	{
		/// <summary>
		/// Draws a three-segment step: down from (20,40) to (20,60), across to (200,60), then down
		/// to (200,80). It writes three labels, SizeA to SizeC, one beside each segment.
		/// </summary>
		private void PaintBalloonOne(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
		{
			Pen pen = new Pen(LayName.PickColor(614, 613), 2f);
			List<Point> points = new List<Point>();
			points.Add(new Point(20, 40));
			points.Add(new Point(20, 60));
			points.Add(new Point(200, 60));
			points.Add(new Point(200, 80));
			graphics.DrawLines(pen, points.ToArray());
			// One StringFormat is reused for every label. Each label sets both alignments before
			// its DrawString, so reordering the blocks would not carry one label's alignment over
			// to the next.
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			// Near with Center starts the text at x=20, level with y=50, the midpoint of the left
			// vertical segment from y=40 to y=60.
			float labelX = 20f;
			float labelY = 50f;
			string text;
			// SizeA's own text is drawn only when AreTextsDifferent reports a difference from the
			// decoded value; otherwise the decoded fallback is drawn. The same pattern repeats for
			// every label below.
			if (IconResources.AreTextsDifferent(Source.SizeA.Text, RebarNative.DecodeString(16, 3, 312221390, 2), '5', '['))
			{
				text = Source.SizeA.Text;
			}
			else
			{
				text = StringTables.DecodeString(1776711368, 'S', 4, null);
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			// Center with Near hangs the text below y=60, centered on x=110, the midpoint of the
			// horizontal segment from 20 to 200.
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Near;
			labelX = 110f;
			labelY = 60f;
			if (IconResources.AreTextsDifferent(Source.SizeB.Text, RebarNative.DecodeString(5, 0, 312221389, 7), 'į', 'Ł'))
			{
				text = Source.SizeB.Text;
			}
			else
			{
				text = RebarNative.DecodeString(5, 4, 312220108, 26);
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			// Far with Center ends the text at x=200, so it sits left of the right segment, at
			// that segment's midpoint y=70.
			stringFormat.Alignment = StringAlignment.Far;
			stringFormat.LineAlignment = StringAlignment.Center;
			labelX = 200f;
			labelY = 70f;
			// This label is tested with a plain string inequality instead of AreTextsDifferent.
			if (Source.SizeC.Text != RebarNative.DecodeString(19, 0, 312221389, 20))
			{
				text = Source.SizeC.Text;
			}
			else
			{
				text = StringTables.DecodeString(1776711415, 'I', 7, null);
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			// The details anchor (110,60) is the midpoint of the middle segment.
			DrawDetails(graphics, new Point(110, 60));
		}

		/// <summary>
		/// Draws an open rectangle from (20,40) to (200,80). The top edge has a gap between x=60
		/// and x=160. Five labels, SizeA to SizeE, are placed one per side or stub.
		/// </summary>
		private void PaintBalloonTwo(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
		{
			Pen pen = new Pen(LayName.PickColor(853, 854), 2f);
			List<Point> points = new List<Point>();
			points.Add(new Point(60, 40));
			points.Add(new Point(20, 40));
			points.Add(new Point(20, 80));
			points.Add(new Point(200, 80));
			points.Add(new Point(200, 40));
			points.Add(new Point(160, 40));
			graphics.DrawLines(pen, points.ToArray());
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Far;
			// Center with Far puts the text's bottom on y=40, centered on x=40, the middle of the
			// top-left stub from 20 to 60.
			float labelX = 40f;
			float labelY = 40f;
			string text;
			if (IconResources.AreTextsDifferent(Source.SizeA.Text, RebarNative.DecodeString(13, 6, 312221387, 17), 'ǧ', 'Ɖ'))
			{
				text = Source.SizeA.Text;
			}
			else
			{
				text = StringTables.DecodeString(1776711373, '«', 1, null);
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			labelX = 20f;
			labelY = 60f;
			if (IconResources.AreTextsDifferent(Source.SizeB.Text, RebarNative.DecodeString(25, 6, 312221387, 4), 'ĭ', 'Ń'))
			{
				text = Source.SizeB.Text;
			}
			else
			{
				text = RebarNative.DecodeString(30, 1, 312220105, 23);
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Far;
			// Centered on x=110 with its bottom on the bottom edge at y=80, so the text sits
			// inside the box.
			labelX = 110f;
			labelY = 80f;
			if (IconResources.AreTextsDifferent(Source.SizeC.Text, RebarNative.DecodeString(3, 7, 312221386, 30), 'Ω', 'χ'))
			{
				text = Source.SizeC.Text;
			}
			else
			{
				text = StringTables.DecodeString(1776711415, 'ï', 7, null);
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			stringFormat.Alignment = StringAlignment.Far;
			stringFormat.LineAlignment = StringAlignment.Center;
			// Ends at x=200 and is centered on y=60, the midpoint of the right side from 40 to 80.
			labelX = 200f;
			labelY = 60f;
			if (IconResources.AreTextsDifferent(Source.SizeD.Text, RebarNative.DecodeString(28, 5, 312221384, 9), 'ͻ', '̕'))
			{
				text = Source.SizeD.Text;
			}
			else
			{
				text = TableTemplate.DecodeString(963052877, null, 6);
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Far;
			// Centered on x=180, the middle of the top-right stub from 160 to 200, with its bottom
			// on y=40.
			labelX = 180f;
			labelY = 40f;
			if (Source.SizeE.Text != RebarNative.DecodeString(10, 7, 312221386, 31))
			{
				text = Source.SizeE.Text;
			}
			else
			{
				text = EtikTip.DecodeString(10L, 0, 1548111410, typeof(PositionFinderForm));
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			// Unlike PaintBalloonOne, the anchor (110,105) lies below the outline, 25 pixels under
			// the bottom edge.
			DrawDetails(graphics, new Point(110, 105));
		}

		/// <summary>
		/// Draws the same box as PaintBalloonTwo, but the top edge is replaced by two short
		/// diagonals. They run from (30,50) up to the left corner and from the right corner down to
		/// (190,50).
		/// </summary>
		private void PaintBalloonThree(Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
		{
			Pen pen = new Pen(LayName.PickColor(705, 706), 2f);
			List<Point> points = new List<Point>();
			points.Add(new Point(30, 50));
			points.Add(new Point(20, 40));
			points.Add(new Point(20, 80));
			points.Add(new Point(200, 80));
			points.Add(new Point(200, 40));
			points.Add(new Point(190, 50));
			graphics.DrawLines(pen, points.ToArray());
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			// The first label starts at x=30 and is centered on y=45, the midpoint of the left
			// diagonal's span from 40 to 50.
			float labelX = 30f;
			float labelY = 45f;
			string text;
			if (IconResources.AreTextsDifferent(Source.SizeA.Text, RebarNative.DecodeString(4, 7, 312221386, 16), 'ʨ', 'ˆ'))
			{
				text = Source.SizeA.Text;
			}
			else
			{
				text = StringTables.DecodeString(1776711370, '$', 6, null);
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			labelX = 20f;
			// The side labels here sit at y=65 rather than the rectangle's midpoint of 60.
			labelY = 65f;
			if (IconResources.AreTextsDifferent(Source.SizeB.Text, RebarNative.DecodeString(30, 3, 312221390, 7), '\u0088', 'æ'))
			{
				text = Source.SizeB.Text;
			}
			else
			{
				text = RebarNative.DecodeString(4, 3, 312220107, 10);
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Far;
			labelX = 110f;
			labelY = 80f;
			if (IconResources.AreTextsDifferent(Source.SizeC.Text, RebarNative.DecodeString(25, 3, 312221390, 21), 'ͽ', '̓'))
			{
				text = Source.SizeC.Text;
			}
			else
			{
				text = StringTables.DecodeString(1776711414, 'ò', 6, null);
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			stringFormat.Alignment = StringAlignment.Far;
			stringFormat.LineAlignment = StringAlignment.Center;
			labelX = 200f;
			labelY = 65f;
			if (IconResources.AreTextsDifferent(Source.SizeD.Text, RebarNative.DecodeString(12, 3, 312221390, 9), 'ū', 'ą'))
			{
				text = Source.SizeD.Text;
			}
			else
			{
				text = TableTemplate.DecodeString(963052873, null, 2);
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			stringFormat.Alignment = StringAlignment.Far;
			stringFormat.LineAlignment = StringAlignment.Center;
			// Right-aligned to x=190 at y=45, mirroring the first label against the right
			// diagonal.
			labelX = 190f;
			labelY = 45f;
			if (Source.SizeE.Text != RebarNative.DecodeString(18, 1, 312221388, 11))
			{
				text = Source.SizeE.Text;
			}
			else
			{
				text = EtikTip.DecodeString(6L, 7, 1548111413, typeof(CStyle));
			}
			graphics.DrawString(text, font, brush, labelX, labelY, stringFormat);
			DrawDetails(graphics, new Point(110, 105));
		}
	}
}
