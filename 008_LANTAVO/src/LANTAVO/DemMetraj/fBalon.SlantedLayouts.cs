/*
 * Three methods draw dimensioned profile sketches onto a Graphics surface. Each builds a polyline
 * from fixed pixel coordinates and strokes it with a 2-pixel pen colored by PickColor. It then
 * places dimension labels read from Source text fields at fixed anchors, switching StringFormat
 * alignment before each label, and ends with DrawDetails at a given point. The pen, polyline and
 * StringFormat are local to each call, so the three methods share only Source and the Graphics
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LANTAVO.DemMetraj {
    public partial class fBalon : Form {

        /// <summary>
        /// The polyline runs along the base from (20,80) to (80,80), rises on a slant to (95,40),
        /// crosses to (200,40), drops to (200,80) and returns left to (140,80).
        /// </summary>
        void DrawBalloonLayoutOne(Graphics b, Bitmap h, Font s, SolidBrush @as,RotateFlipType by) {

            Pen pn = new Pen(LANTAVO.Main.LayName.PickColor(962, 961), 2);
            List<Point> a = new List<Point>();
            a.Add(new Point(20, 80));
            a.Add(new Point(80, 80));
            a.Add(new Point(95, 40));
            a.Add(new Point(200, 40));
            a.Add(new Point(200, 80));
            a.Add(new Point(140, 80));

            b.DrawLines(pn, a.ToArray());

            StringFormat fm = new StringFormat();
            fm.Alignment = StringAlignment.Center;
            // Center with Near places the label's top edge on the anchor, so at y=80 the text sits
            // just below the base line, centered at x=50 between 20 and 80.
            fm.LineAlignment = StringAlignment.Near;
            
            
            float x = 50, y= 80 ;
            // Text that contains "0.00" is drawn as the literal "0.00"; any other text is drawn as
            // it is.
            if (Source.SizeA.Text.Contains("0.00"))
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
                b.DrawString(Source.SizeA.Text, s, @as, x, y, fm);

            fm.Alignment = StringAlignment.Far;
            // Far with Center ends the text at the anchor and centers it vertically, so (87,60)
            // puts the label left of the slanted edge, halfway between y=40 and y=80.
            fm.LineAlignment = StringAlignment.Center;

            x = 87; y= 60;
            if (Source.SizeB.Text.Contains("0.00"))
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
            b.DrawString(Source.SizeB.Text, s, @as, x, y, fm);

            fm.Alignment = StringAlignment.Center;
            fm.LineAlignment = StringAlignment.Near;


            // x=148 is about the midpoint of the top edge from 95 to 200.
            x = 148; y= 40;
            if (Source.SizeC.Text.Contains("0.00"))
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
            b.DrawString(Source.SizeC.Text, s, @as, x, y, fm);

            fm.Alignment = StringAlignment.Far;
            fm.LineAlignment = StringAlignment.Center;

            // The label ends at the right vertical edge (x=200), level with its midpoint.
            x = 200; y= 60;
            if (Source.SizeD.Text.Contains("0.00"))
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
            b.DrawString(Source.SizeD.Text, s, @as, x, y, fm);

             fm.Alignment = StringAlignment.Center;
            // Far line alignment puts the text above the anchor, so it sits over the segment from
            // 140 to 200, centered at 170.
            fm.LineAlignment = StringAlignment.Far;

            x = 170; y= 80;
            if (Source.SizeE.Text == "0.00")
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
            b.DrawString(Source.SizeE.Text, s, @as, x, y, fm);

            // The detail block is anchored at (110,105), below the 80-pixel base line.
            DrawDetails(b, new Point(110,105));
            
        }
        /// <summary>
        /// The path rises from (20,80) to (20,40), runs to (65,40), slopes down to (80,80), crosses
        /// to (140,80), slopes up to (155,40) and ends at (200,40).
        /// </summary>
        void DrawBalloonLayoutTwo(Graphics b, Bitmap h, Font s, SolidBrush @as, System.Drawing.RotateFlipType by) {

            Pen pn = new Pen(LANTAVO.Main.LayName.PickColor(982, 981), 2);
            List<Point> a = new List<Point>();
            a.Add(new Point(20, 80));
            a.Add(new Point(20, 40));
            a.Add(new Point(65, 40));
            a.Add(new Point(80, 80));
            a.Add(new Point(140, 80));
            a.Add(new Point(155, 40));
            a.Add(new Point(200, 40));

            b.DrawLines(pn, a.ToArray());

            StringFormat fm = new StringFormat();
            fm.Alignment = StringAlignment.Near;
            fm.LineAlignment = StringAlignment.Center;
            
            
            // Starts 2 pixels right of the left vertical edge, centered at its mid-height of 60.
            float x = 22, y= 60;
            if (Source.SizeA.Text.Contains("0.00"))
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
                b.DrawString(Source.SizeA.Text, s, @as, x, y, fm);


            fm.Alignment = StringAlignment.Center;
            fm.LineAlignment = StringAlignment.Far;

            // Above the top-left segment, centered at 42, which is about the midpoint of 20 and
            // 65.
            x = 42; y= 40;
            if (Source.SizeB.Text.Contains("0.00"))
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
            b.DrawString(Source.SizeB.Text, s, @as, x, y, fm);

            fm.Alignment = StringAlignment.Near;
            fm.LineAlignment = StringAlignment.Center;


            // Beside the falling slant from (65,40) to (80,80).
            x = 72; y= 55;
            if (Source.SizeC.Text.Contains("0.00"))
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
            b.DrawString(Source.SizeC.Text, s, @as, x, y, fm);

            fm.Alignment = StringAlignment.Center;
            fm.LineAlignment = StringAlignment.Far;

            // Above the bottom segment, centered at 110, midway between 80 and 140.
            x = 110; y= 80;
            if (Source.SizeD.Text.Contains("0.00"))
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
            b.DrawString(Source.SizeD.Text, s, @as, x, y, fm);

            fm.Alignment = StringAlignment.Far;
            fm.LineAlignment = StringAlignment.Center;

            // Right-aligned to end at 148, just left of the rising slant from 140 to 155.
            x = 148; y= 55;
            if (Source.SizeE.Text.Contains("0.00"))
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
            b.DrawString(Source.SizeE.Text, s, @as, x, y, fm);

            fm.Alignment = StringAlignment.Center;
            fm.LineAlignment = StringAlignment.Far;

            // Above the top-right segment, about midway between 155 and 200.
            x = 177; y= 40;
            if (Source.SizeF.Text == "0.00")
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
                b.DrawString(Source.SizeF.Text, s, @as, x, y, fm);

            DrawDetails(b, new Point(110,105));
            

        }
        /// <summary>
        /// Draws a flat run from (20,80) to (130,80), then a slant up to (180,40).
        /// </summary>
        void DrawBalloonLayoutThree(Graphics b, Bitmap h, Font s, SolidBrush @as) {

            Pen pn = new Pen(LANTAVO.Main.LayName.PickColor(710, 709), 2);
            List<Point> a = new List<Point>();
            a.Add(new Point(20, 80));
            a.Add(new Point(130, 80));
            a.Add(new Point(180, 40));

            b.DrawLines(pn, a.ToArray());

            DrawCrosshair(b, a[0]);
            // The pen is replaced by a 1-pixel one, and the point list is cleared and reused for a
            // bracket. The bracket steps right from (185,80), up to (190,40) and back to 185,
            // spanning the slant's 40-pixel rise.
            pn = new Pen(LANTAVO.Main.EnglishHeaders.GetDefaultColor(446, 420), 1);

            a.Clear();
            a.Add(new Point(185, 80));
            a.Add(new Point(190, 80));
            a.Add(new Point(190, 40));
            a.Add(new Point(185, 40));

            b.DrawLines(pn, a.ToArray());


            StringFormat fm = new StringFormat();
            fm.Alignment = StringAlignment.Near;
            fm.LineAlignment = StringAlignment.Center;
            
            
            // The Y1 label begins just right of the bracket's vertical at x=190, centered on its
            // midpoint at y=60.
            float x = 192, y= 60;

            if (Source.Y1.Text.Contains("0.00"))
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
                b.DrawString(Source.Y1.Text, s, @as, x, y, fm);

            fm.Alignment = StringAlignment.Center;
            fm.LineAlignment = StringAlignment.Near;

            // Below the flat run, centered at 75, midway between 20 and 130.
            x = 75; y= 80;

            if (Source.SizeA.Text.Contains("0.00"))
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
            b.DrawString(Source.SizeA.Text, s, @as, x, y, fm);

            fm.Alignment = StringAlignment.Far;
            fm.LineAlignment = StringAlignment.Near;


            // Far with Near ends the text at x=160 with its top at y=40, placing it beneath the
            // slant's upper end.
            x = 160; y= 40;
            if (Source.SizeB.Text == "0.00")
                b.DrawString("0.00", s, @as, x, y, fm);
            else 
            b.DrawString(Source.SizeB.Text, s, @as, x, y, fm);

            // The detail block is anchored at (75,80), the same point as the SizeA label.
            DrawDetails(b, new Point(75,80));
            

        }
    }
}
