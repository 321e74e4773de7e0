/*
 * Draws three fixed-layout preview sketches of a balloon leader outline onto a supplied Graphics,
 * one per method, using hard-coded pixel coordinates in a frame about 200 px wide. Each method
 * draws a thick two-pixel outline, then a thin bracket on the right spanning y 45 to 75, then
 * places labels taken from the Source text fields Y1, SizeA, SizeB, SizeC (and SizeD in the centre
 * variant) beside the outline segments. It finishes with DrawDetails at (110, 105), below the
 * sketch. A single StringFormat is reused per method, so every label sets its own alignment before
 * drawing. The methods share no state with one another, and the Bitmap parameter is not read in
 * any of them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Autodesk.AutoCAD.Runtime;
using acadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Rectangle = System.Drawing.Rectangle;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using App.Icons;
using LANTAVO.Main;

namespace LANTAVO.DemMetraj
{
    public partial class fBalon : Form
    {
        private void DrawLeftBalloon(Graphics g, Bitmap b, Font font, SolidBrush fbrush)
        {
            // The outline runs along the bottom at y 75 from x 20 to 90, slopes up to (110, 45),
            // then runs along the top to x 180.
            Pen PenDoor51 = new Pen(LayName.PickColor(210, 209), 2f);
            List<Point> pen1 = new List<Point>();
            pen1.Add(new Point(20, 25 + 50));
            pen1.Add(new Point(20 + 70, 50 + 25));
            pen1.Add(new Point(20 + 70 + 20, 45));
            pen1.Add(new Point(180, 45));
            g.DrawLines(PenDoor51, pen1.ToArray());
            // Thin three-sided bracket open to the left, x 185 to 190, marking the 30 px height
            // between y 45 and y 75 that the Y label sits beside.
            PenDoor51 = new Pen(EnglishHeaders.GetDefaultColor(811, 817), 1f);
            pen1.Clear();
            pen1.Add(new Point(195 - 10, 75));
            pen1.Add(new Point(195 - 5, 75));
            pen1.Add(new Point(195 - 5, 45));
            pen1.Add(new Point(195 - 10, 45));
            g.DrawLines(PenDoor51, pen1.ToArray());
            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = System.Drawing.StringAlignment.Near;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            float x1, y1;
            string text;
            // для Y
            x1 = 190;
            // y 60 is the midpoint of the bracket's 45 to 75 span, and Near alignment at x 190
            // starts the text at the bracket's right edge.
            y1 = 60;
            text = Source.Y1.Text;
            // Only an exact match on "Y2" swaps in the decoded text; any other value, including
            // empty, is drawn as typed.
            if (Source.Y1.Text == "Y2")
                text = EtikTip.DecodeString(9L, 2, 1548111404, typeof(PositionFinderForm.QuantityRepeatFilter));
            g.DrawString(text, font, fbrush, x1, y1, sFormat);
            sFormat.Alignment = System.Drawing.StringAlignment.Center;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Far;
            // для Е
            x1 = 55;
            // Centre alignment at x 55, the midpoint of the 20 to 90 bottom run, with Far line
            // alignment so the text ends at y 75 and sits just above the line.
            y1 = 75;
            text = Source.SizeA.Text;
            if (Source.SizeA.Text == "E1adet")
                text = StringTables.DecodeString(1776711370, '1', 6, null);
            g.DrawString(text, font, fbrush, x1, y1, sFormat);

            sFormat.Alignment = System.Drawing.StringAlignment.Near;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            // Placed at the vertical midpoint of the slope from (90, 75) to (110, 45), starting
            // just right of it.
            x1 = 105;
            y1 = 60;
            text = Source.SizeB.Text;
            if (Source.SizeB.Text == "D3B1")
                text = RebarNative.DecodeString(18, 7, 312220111, 9);
            g.DrawString(text, font, fbrush, x1, y1, sFormat);

            sFormat.Alignment = System.Drawing.StringAlignment.Center;

            // Near line alignment hangs the text below y 45, centred on x 145, the midpoint of the
            // 110 to 180 top run.
            sFormat.LineAlignment = System.Drawing.StringAlignment.Near;
            x1 = 145;
            y1 = 45;
            text = Source.SizeC.Text;
            if (Source.SizeC.Text == "D3C1")
                text = StringTables.DecodeString(1776711416, '\u001A', 8, null);
            g.DrawString(text, font, fbrush, x1, y1, sFormat);
            DrawDetails(g, new Point(110, 105));
        }

        private void DrawRightBalloon(Graphics g, Bitmap b, Font font, SolidBrush fbrush)
        {
            // The outline runs along the bottom from x 20 to 180, cuts back up-left to (150, 45),
            // then runs along the top back to x 20.
            Pen PenDoor51 = new Pen(LayName.PickColor(258, 257), 2f);
            List<Point> pen1 = new List<Point>();
            pen1.Add(new Point(20, 75));
            pen1.Add(new Point(180, 75));
            pen1.Add(new Point(150, 45));
            pen1.Add(new Point(20, 45));
            g.DrawLines(PenDoor51, pen1.ToArray());

            PenDoor51 = new Pen(EnglishHeaders.GetDefaultColor(284, 262), 1f);
            pen1.Clear();
            pen1.Add(new Point(195 - 10, 75));
            pen1.Add(new Point(195 - 5, 75));
            pen1.Add(new Point(195 - 5, 45));
            pen1.Add(new Point(195 - 10, 45));
            g.DrawLines(PenDoor51, pen1.ToArray());

            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = System.Drawing.StringAlignment.Near;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            float x1 = 190, y1 = 60;
            string text = Source.Y1.Text;
            if (Source.Y1.Text == "Y2")
                text = EtikTip.DecodeString(2L, 8, 1548111398, typeof(Utils));
            g.DrawString(text, font, fbrush, x1, y1, sFormat);
            sFormat.Alignment = System.Drawing.StringAlignment.Center;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Far;
            // x 100 is the midpoint of the 20 to 180 bottom run; Far line alignment keeps the text
            // above the line.
            x1 = 100;
            y1 = 75;
            text = Source.SizeA.Text;
            if (Source.SizeA.Text == "E2adet")
                text = StringTables.DecodeString(1776711368, 'd', 4, null);
            g.DrawString(text, font, fbrush, x1, y1, sFormat);
            // Far alignment makes the text end at x 160, just left of the slanted edge whose
            // midpoint is (165, 60).
            sFormat.Alignment = System.Drawing.StringAlignment.Far;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            x1 = 160;
            y1 = 60;
            text = Source.SizeB.Text;
            if (Source.SizeB.Text == "B4D2")
                text = RebarNative.DecodeString(27, 3, 312220107, 22);
            g.DrawString(text, font, fbrush, x1, y1, sFormat);
            sFormat.Alignment = System.Drawing.StringAlignment.Center;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Far;

            // x 85 is the midpoint of the 20 to 150 top run, and Far line alignment draws the text
            // above it rather than inside the shape.
            x1 = 85;
            y1 = 45;
            text = Source.SizeC.Text;
            if (Source.SizeC.Text == "B1D3")
                text = StringTables.DecodeString(1776711412, 'v', 4, null);
            g.DrawString(text, font, fbrush, x1, y1, sFormat);
            DrawDetails(g, new Point(110, 105));
        }

        private void DrawCenterBalloon(Graphics g, Bitmap b, Font font, SolidBrush fbrush)
        {
            // The outline starts with a short top stub from x 60 back to 20, drops down the left
            // side, runs along the bottom to x 130, then rises to (180, 45).
            Pen PenDoor51 = new Pen(LayName.PickColor(729, 730), 2f);
            List<Point> pen1 = new List<Point>();
            pen1.Add(new Point(60, 45));
            pen1.Add(new Point(20, 45));
            pen1.Add(new Point(20, 75));
            pen1.Add(new Point(130, 75));
            pen1.Add(new Point(180, 45));
            g.DrawLines(PenDoor51, pen1.ToArray());
            PenDoor51 = new Pen(EnglishHeaders.GetDefaultColor(767, 741), 1f);
            pen1.Clear();
            // The same bracket as the other two variants, written with literal coordinates instead
            // of 195 offsets.
            pen1.Add(new Point(185, 45));
            pen1.Add(new Point(190, 45));
            pen1.Add(new Point(190, 75));
            pen1.Add(new Point(185, 75));
            g.DrawLines(PenDoor51, pen1.ToArray());
            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = System.Drawing.StringAlignment.Near;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            float x1 = 190;
            float y1 = 60;
            string text = Source.Y1.Text;
            if (Source.Y1.Text == "Y2")
                text = EtikTip.DecodeString(10L, 7, 1548111401, typeof(IconGroup));
            g.DrawString(text, font, fbrush, x1, y1, sFormat);
            sFormat.Alignment = System.Drawing.StringAlignment.Far;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            // Far alignment ends the text at x 150, left of the slanted edge from (130, 75) to
            // (180, 45), whose midpoint is (155, 60).
            x1 = 150;
            y1 = 60;
            text = Source.SizeA.Text;
            if (Source.SizeA.Text == "E1adet")
                text = StringTables.DecodeString(1776711364, '\u00B6', 8, null);
            g.DrawString(text, font, fbrush, x1, y1, sFormat);
            sFormat.Alignment = System.Drawing.StringAlignment.Center;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Far;
            // x 75 is the midpoint of the 20 to 130 bottom run.
            x1 = 75;
            y1 = 75;
            text = Source.SizeB.Text;
            if (Source.SizeB.Text == "D3B1")
                text = RebarNative.DecodeString(22, 0, 312220104, 5);
            g.DrawString(text, font, fbrush, x1, y1, sFormat);
            sFormat.Alignment = System.Drawing.StringAlignment.Near;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            // Starts at x 20, the left vertical edge, and is centred on its midpoint y 60, so the
            // text reads inside the shape.
            x1 = 20;
            y1 = 60;
            text = Source.SizeC.Text;
            if (Source.SizeC.Text == "D3C1")
                text = StringTables.DecodeString(1776711411, '\u00A7', 3, null);
            g.DrawString(text, font, fbrush, x1, y1, sFormat);
            sFormat.Alignment = System.Drawing.StringAlignment.Center;
            sFormat.LineAlignment = System.Drawing.StringAlignment.Far;
            // SizeD appears only in this variant; x 40 centres it above the 20 to 60 top stub.
            x1 = 40;
            y1 = 45;
            text = Source.SizeD.Text;
            // The value compared against is itself produced by a decode call, unlike the fixed
            // literals used for the other fields.
            if (Source.SizeD.Text == RebarNative.DecodeString(23, 3, 312221390, 15))
                text = TableTemplate.DecodeString(963052874, null, 1);
            g.DrawString(text, font, fbrush, x1, y1, sFormat);
            DrawDetails(g, new Point(110, 105));
        }
    }
}
