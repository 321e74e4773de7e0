/*
 * Draws three preview sketches onto a Graphics surface: an L-shaped bar, a triangle with a height
 * bracket, and an eight-vertex trough profile. Each is built from a fixed polyline in pixel
 * coordinates, followed by labels from the form's size fields and a closing DrawDetails call. One
 * StringFormat per sketch is reused for every label, so each label sets both alignments before
 * drawing; otherwise the previous label's placement would carry over. A label shows the user's
 * text when the field passes a check against a decoded comparison string, and a decoded default
 * otherwise.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANTAVO.Main;
using App.Icons;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.DemMetraj
{
  public partial class fBalon : System.Windows.Forms.Form
  {
    private void DrawFirstBalloon(Graphics xg, Bitmap bm, Font f, SolidBrush b, RotateFlipType p)
    {
      // Thicker 2-pixel pen for the outline; the colour comes from LayName.PickColor.
      Pen pen = new Pen(LayName.PickColor(143, 140), 2f);
      List<Point> source = new List<Point>();
      // Vertical leg from (20,80) up to (20,40), then a 180-pixel horizontal leg to (200,40).
      source.Add(new Point(20, 80));
      source.Add(new Point(20, 40));
      source.Add(new Point(200, 40));
      TableTemplate.DrawLines<Pen, Graphics>(xg, pen, source.ToArray(), 991, '\u038C');
      // Passes the first vertex, the lower end of the vertical leg.
      DrawCrosshair(xg, source[0]);
      DicHelpers.RotateImage<Image>(bm, p, '\u0315', 822);
      StringFormat format = new StringFormat();
      SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Near, 542, 518);
      BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, '\u01D3', 391);
      // x=22 sits two pixels right of the leg, and y=60 is the leg's midpoint between 40 and 80.
      float x = 22f;
      float y = 60f;
      // The helper decides whether SizeA's own text or the decoded default is shown; the same
      // pattern repeats for every label below.
      string text = IconResources.AreTextsDifferent<string, string>(Source.SizeA.Text, RebarNative.DecodeString(21, 6, 312221387, 11), '\u0017', 'y') ? Source.SizeA.Text : StringTables.DecodeString(1776711375, 'º', 3, null);
      DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(xg, text, f, b, x, y, format, 721, '\u02C4');
      SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Center, 826, 802);
      BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Near, '\u0236', 610);
      // x=110 is the midpoint of the horizontal leg (20 to 200), with the label on the leg's y=40.
      x = 110f;
      y = 40f;
      text = IconResources.AreTextsDifferent<string, string>(Source.SizeB.Text, RebarNative.DecodeString(0, 2, 312221391, 17), '\u015A', '\u0134') ? Source.SizeB.Text : RebarNative.DecodeString(25, 0, 312220104, 23);
      xg.DrawString(text, f, (Brush) b, x, y, format);
      // Uses the last label position cast to int, here (110,40).
      DrawDetails(xg, new Point((int) x, (int) y));
    }

    private void DrawSecondBalloon(Graphics xg, Bitmap bm, Font f, SolidBrush b, RotateFlipType p)
    {
      Pen pen1 = new Pen(LayName.PickColor(424, 427), 2f);
      List<Point> source1 = new List<Point>();
      // Base from (20,80) to (160,80), then a line up to the apex at (100,40).
      source1.Add(new Point(20, 80));
      source1.Add(new Point(160, 80));
      source1.Add(new Point(100, 40));
      TableTemplate.DrawLines<Pen, Graphics>(xg, pen1, source1.ToArray(), 543, '\u024C');
      DrawCrosshair(xg, source1[0]);
      // Thinner 1-pixel pen for the dimension bracket, kept apart from the outline pen.
      Pen pen2 = new Pen(EnglishHeaders.GetDefaultColor(791, 781), 1f);
      // Reuses the list for the bracket, so the outline points must already be drawn.
      source1.Clear();
      // A bracket five pixels right of the base end, spanning the full 40-pixel height from y=80
      // to y=40.
      source1.Add(new Point(165, 80));
      source1.Add(new Point(170, 80));
      source1.Add(new Point(170, 40));
      source1.Add(new Point(165, 40));
      TableTemplate.DrawLines<Pen, Graphics>(xg, pen2, source1.ToArray(), 867, '\u0330');
      StringFormat format = new StringFormat();
      SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Near, 327, 351);
      BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, '\u01F7', 419);
      // x=172 is just right of the bracket at x=170, and y=60 is its midpoint.
      float x = 172f;
      float y = 60f;
      string text = IconResources.AreTextsDifferent<string, string>(Source.Y1.Text, RebarNative.DecodeString(23, 4, 312221385, 29), '\u02F0', '\u029E') ? Source.Y1.Text : EtikTip.DecodeString(1L, 6, 1548111400, typeof (LicenseMessages));
      DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(xg, text, f, b, x, y, format, 159, '\u008A');
      SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Center, 302, 310);
      BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Near, '\u035F', 779);
      // x=90 is the midpoint of the base (20 to 160), placed on the base line.
      x = 90f;
      y = 80f;
      text = IconResources.AreTextsDifferent<string, string>(Source.SizeA.Text, RebarNative.DecodeString(28, 0, 312221389, 6), '\u02D2', '\u02BC') ? Source.SizeA.Text : StringTables.DecodeString(1776711369, 'I', 5, null);
      DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(xg, text, f, b, x, y, format, 550, '\u0233');
      // Far alignment puts the text's end at x=105, five pixels right of the apex at x=100.
      SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Far, 794, 770);
      BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Near, 's', 39);
      x = 105f;
      y = 40f;
      // Here the check is a direct string inequality rather than the helper.
      text = Source.SizeB.Text != RebarNative.DecodeString(0, 5, 312221384, 29) ? Source.SizeB.Text : RebarNative.DecodeString(12, 1, 312220105, 27);
      xg.DrawString(text, f, (Brush) b, x, y, format);
      DrawDetails(xg, new Point(90, 80));
    }

    private void DrawThirdBalloon(Graphics xg, Bitmap bm, Font f, SolidBrush b, RotateFlipType p)
    {
      Pen pen1 = new Pen(LayName.PickColor(694, 693), 2f);
      List<Point> source1 = new List<Point>();
      // Left wall, top flange to (65,40), a slope down to the floor (80,80) to (140,80), a slope
      // up to (155,40), the right flange to (200,40), and the right wall; no crosshair is drawn
      // for this shape.
      source1.Add(new Point(20, 80));
      source1.Add(new Point(20, 40));
      source1.Add(new Point(65, 40));
      source1.Add(new Point(80, 80));
      source1.Add(new Point(140, 80));
      source1.Add(new Point(155, 40));
      source1.Add(new Point(200, 40));
      source1.Add(new Point(200, 80));
      TableTemplate.DrawLines<Pen, Graphics>(xg, pen1, source1.ToArray(), 178, 'á');
      StringFormat format = new StringFormat();
      SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Near, 256, 280);
      BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, 'È', 156);
      float x = 22f;
      float y = 60f;
      string text = IconResources.AreTextsDifferent<string, string>(Source.SizeA.Text, RebarNative.DecodeString(15, 4, 312221385, 8), '\u03CC', '\u03A2') ? Source.SizeA.Text : StringTables.DecodeString(1776711372, ':', 0, null);
      DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(xg, text, f, b, x, y, format, 166, '³');
      SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Center, 334, 342);
      BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Far, '\u01D2', 390);
      // x=42 is roughly the midpoint of the left flange (20 to 65, midpoint 42.5).
      x = 42f;
      y = 40f;
      text = IconResources.AreTextsDifferent<string, string>(Source.SizeB.Text, RebarNative.DecodeString(1, 0, 312221389, 17), '\u03F3', '\u039D') ? Source.SizeB.Text : RebarNative.DecodeString(3, 5, 312220109, 21);
      DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(xg, text, f, b, x, y, format, 1004, '\u03F9');
      SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Near, 509, 485);
      BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, 'Y', 13);
      // (72,55) is near the left slope's midpoint, which lies at (72.5,60).
      x = 72f;
      y = 55f;
      text = IconResources.AreTextsDifferent<string, string>(Source.SizeC.Text, RebarNative.DecodeString(24, 7, 312221386, 10), '\u02DD', '\u02B3') ? Source.SizeC.Text : StringTables.DecodeString(1776711415, '\u0092', 7, null);
      DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(xg, text, f, b, x, y, format, 189, '¨');
      SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Center, 64, 88);
      BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Far, '\u03B5', 993);
      // x=110 is the midpoint of the floor (80 to 140).
      x = 110f;
      y = 80f;
      text = IconResources.AreTextsDifferent<string, string>(Source.SizeD.Text, RebarNative.DecodeString(25, 1, 312221388, 4), '\u03FC', '\u0392') ? Source.SizeD.Text : TableTemplate.DecodeString(963052877, null, 6);
      DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(xg, text, f, b, x, y, format, 553, '\u023C');
      SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Far, 523, 531);
      BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, '\u0216', 578);
      // (148,55) is near the right slope's midpoint (147.5,60); Far alignment ends the text at
      // that point.
      x = 148f;
      y = 55f;
      text = IconResources.AreTextsDifferent<string, string>(Source.SizeE.Text, RebarNative.DecodeString(29, 0, 312221389, 3), '\u03D9', '\u03B7') ? Source.SizeE.Text : EtikTip.DecodeString(0L, 6, 1548111412, typeof (Utils));
      DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(xg, text, f, b, x, y, format, 766, '\u02EB');
      SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Center, 402, 394);
      BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Far, '¯', 251);
      // x=177 is near the right flange's midpoint (155 to 200, midpoint 177.5).
      x = 177f;
      y = 40f;
      text = Source.SizeF.Text != RebarNative.DecodeString(14, 4, 312221385, 3) ? Source.SizeF.Text : EtikTip.DecodeString(6L, 3, 1548111400, typeof (RebarMessages));
      xg.DrawString(text, f, (Brush) b, x, y, format);
      // Set directly on the format instead of through the helpers; Far keeps the text to the left
      // of the right wall at x=200.
      format.Alignment = StringAlignment.Far;
      format.LineAlignment = StringAlignment.Center;
      x = 200f;
      y = 60f;
      text = Source.SizeG.Text != RebarNative.DecodeString(5, 8, 312221381, 2) ? Source.SizeG.Text : StringTables.DecodeString(1776711408, '\u0082', 4, null);
      xg.DrawString(text, f, (Brush) b, x, y, format);
      // (110,105) is below the floor line at y=80, centred under it.
      DrawDetails(xg, new Point(110, 105));
    }
  }
}
