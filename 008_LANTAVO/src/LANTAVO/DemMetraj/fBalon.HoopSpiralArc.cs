using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LANTAVO.DemMetraj
{
	public partial class fBalon : System.Windows.Forms.Form 
	{
		private void DrawBalloonOne (Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
		{
				Pen p = new Pen(LANTAVO.Main.LayName.PickColor(546, 545), 2);
				Rectangle r1 = new Rectangle(80,20, 60, 60);
				graphics.DrawArc(p, r1, 0, 360);
				graphics.DrawLine(p, 80, 50, 90, 60);
				graphics.DrawLine(p, 140, 50, 130, 60);
				
				p = new Pen(LANTAVO.Main.EnglishHeaders.GetDefaultColor(998, 1020), 1);
				r1 = new Rectangle(70,10, 80, 80);
				graphics.DrawArc(p, r1, 15, 150);
				graphics.DrawLine(p, 72, 60, 65, 61);
				graphics.DrawLine(p, 148, 60, 155, 61);
				
				List<Point> pts = new List<Point>();
				pts.Add(new Point(170,20));
				pts.Add(new Point(175,20));
				pts.Add(new Point(175,80));
				pts.Add(new Point(170,80));
				graphics.DrawLines(p, pts.ToArray());
				
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;
				
				float left = 175;
				float top = 50;

				string txt = (Source.SizeA.Text != "B004")  ? Source.SizeA.Text    : "BALON 01";
				graphics.DrawString(txt, font, brush, left, top, sf);

				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;
				left = 140;
				top = 85;
				txt = (Source.SizeB.Text != "B004")  ? Source.SizeB.Text    : "uzunluk(m)";
				graphics.DrawString(txt, font, brush, left, top, sf);

				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;
				left = 90;
				top = 60;
				txt = (Source.SizeC.Text != "B004")  ? Source.SizeC.Text    :"çap(mm)";
				graphics.DrawString(txt, font, brush, left, top, sf);
				sf.Alignment = StringAlignment.Far;
				sf.LineAlignment = StringAlignment.Center;
				left = 130;
				top = 60;
				txt = (Source.SizeD.Text != "B004")    ? Source.SizeD.Text    : "";
				graphics.DrawString(txt, font, brush, left, top, sf);

				DrawDetails(graphics, new Point(110,115));
		}
		
		private void DrawBalloonTwo (Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
		{
				Pen p = new Pen(LANTAVO.Main.LayName.PickColor(609, 610), 2);
				List<Point> pts = new List<Point>();
				pts.Add(new Point(100,50));
				pts.Add(new Point(40,50));
				pts.Add(new Point(40,80));
				pts.Add(new Point(180,80));
				pts.Add(new Point(180,30));
				pts.Add(new Point(80,30));
				pts.Add(new Point(80,65));
				pts.Add(new Point(140,65));
				graphics.DrawLines(p, pts.ToArray());
				
				StringFormat  sf = new StringFormat();
				string txt = (Source.SizeA.Text != "B004") ? Source.SizeA.Text    : "";
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Far;
				
				float left = 60;
				float top = 50;
				graphics.DrawString(txt, font, brush, left, top, sf);

				sf.Alignment = StringAlignment.Far;
				sf.LineAlignment = StringAlignment.Center;
				left = 40;
				top = 62;
				txt = (Source.SizeB.Text != "B004")  ? Source.SizeB.Text    : App.Icons.RebarNative.DecodeString(5, 1, 312220105, 8);
				graphics.DrawString(txt, font, brush, left, top, sf);

				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Far;
				left = 110;
				top = 82;
				txt = (Source.SizeC.Text != "B004")  ? Source.SizeC.Text    : "AÇIKLIK(cm)";
				graphics.DrawString(txt, font, brush, left, top, sf);

				sf.Alignment = StringAlignment.Far;
				sf.LineAlignment = StringAlignment.Center;
				left = 180;
				top = 55;
				txt = (Source.SizeD.Text != "B004")    ? Source.SizeD.Text    : "";
				graphics.DrawString(txt, font, brush, left, top, sf);

				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Near;
				left = 130;
				top = 30;
				txt = (Source.SizeE.Text != "B004")    ? Source.SizeE.Text    : "TOPLAM(cm)";
				graphics.DrawString(txt, font, brush, left, top, sf);

				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;
				left = 80;
				top = 40;
				txt = (Source.SizeF.Text != "B004")    ? Source.SizeF.Text    : "";
				graphics.DrawString(txt, font, brush, left, top, sf);

				sf.Alignment = StringAlignment.Far;
				sf.LineAlignment = StringAlignment.Far;
				left = 140;
				top = 65;
				txt = (Source.SizeG.Text != "B004")    ? Source.SizeG.Text    : "";
				graphics.DrawString(txt, font, brush, left, top, sf);
				
				DrawDetails(graphics, new Point(110,105));
		}
		
		private void DrawBalloonThree (Graphics graphics, Bitmap bitmap, Font font, SolidBrush brush)
		{
				Pen p = new Pen(LANTAVO.Main.LayName.PickColor(495, 492), 2);
				List<Point> pts = new List<Point>();
				graphics.DrawArc(p, -50, 40, 320, 220, -45, -90);
				
				p = new Pen(LANTAVO.Main.EnglishHeaders.GetDefaultColor(600, 578), 1);
				pts.Clear();
				pts.Add(new Point(20,70));
				pts.Add(new Point(20,80));
				pts.Add(new Point(200,80));
				pts.Add(new Point(200,70));
				graphics.DrawLines(p, pts.ToArray());

				StringFormat  sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Far;
				string txt = (Source.SizeA.Text != "B004")  ? Source.SizeA.Text    :"";
				graphics.DrawString(txt, font, brush, 110, 80, sf);

				txt = LANTAVO.Main.StringTables.DecodeString(1776711421, 'Á', 5, null)
					+ ((Source.SizeB.Text != "B004") ? Source.SizeB.Text : App.Icons.RebarNative.DecodeString(20, 8, 312220096, 15));
				graphics.DrawString(txt, font, brush, 110, 40, sf);

				DrawDetails(graphics, new Point(110,105));
		}
	}
}
