/*
 * Draws two preview sketches of a bent reinforcing bar with a balloon on a GDI+ surface for the
 * fBalon form. Each method first draws the bar as a thick polyline and then a thin line ending in
 * a small bracket. It then writes the Y1 label beside the bracket and SizeA–SizeD beside the bar
 * segments, using placeholder text where a box is empty. Both finish by passing the same point to
 * DrawDetails.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using LANTAVO.Main;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using System.Drawing.Drawing2D;
//**************************************
#region " DEMİR METRAJ TABLARI "
namespace LANTAVO.DemMetraj
{
    public partial class fBalon : Form
    {
        ////************** KISA KENAR BALONU
        private void DrawBalloonOne2(Graphics g, Bitmap sc, Font mf, SolidBrush txt)

        {
            // sf is typed object, so every use casts it; a new StringFormat is created before each
            // label so one label's alignment never carries into the next.
            object sf;

            // The 2-pixel pen draws the bar shape, colored through LayName.PickColor.
            Pen ip; ip = new Pen(LayName.PickColor(546, 545), 2); //bakışlı ve görünen ok çiziliyor
            List<Point> pt = new List<Point>();
            // The bar here is a bent leg: from (20,90) up diagonally to (60,70), then straight up
            // to (60,50).
            pt.Add(new Point(20 + 0, 90)); //ilk arrow
            pt.Add(new Point(60 + 0, 70));
            pt.Add(new Point(60 + 0, 50));
            g.DrawLines(ip, pt.ToArray());
            // The 1-pixel pen draws the lighter line and the balloon bracket.
            ip = new Pen(EnglishHeaders.GetDefaultColor(998, 1020), 1);
            pt.Clear();
            // The diagonal from (140,50) to (180,30) runs on to x=190, down to y=50 and back to
            // x=185, forming a bracket whose vertical midpoint y=40 is where the Y1 label is
            // centered.
            pt.Add(new Point(140, 50)); //second arrow
            pt.Add(new Point(180, 30));
            pt.Add(new Point(185, 30)); //balon için line
            pt.Add(new Point(190, 30));
            pt.Add(new Point(190, 50));
            pt.Add(new Point(185, 50));
            g.DrawLines(ip, pt.ToArray());
            sf = new StringFormat();

            ((StringFormat)sf).Alignment = StringAlignment.Near;
            ((StringFormat)sf).LineAlignment = StringAlignment.Center;

            float nx = 190;
            float ny = 40;
            string strY = "";
            // Appending "" turns a null Text into "", so a null or empty box falls back to "03".
            if ((Source.Y1.Text + "") != ("")) { strY = Source.Y1.Text; } else { strY = "03"; };
            g.DrawString(strY, mf, txt, nx, ny, (StringFormat)sf);

            sf = new StringFormat();
            ((StringFormat)sf).Alignment = StringAlignment.Center;
            ((StringFormat)sf).LineAlignment = StringAlignment.Far;

            nx = 40;
            ny = 78;
            string strA = "";
            // Centered on x=40 with its bottom at y=78, below the first leg; placeholders here
            // carry a prime (A', B', C'), unlike the plain letters in DrawBalloonTwo2.
            if ((Source.SizeA.Text + "") != ("")) { strA = Source.SizeA.Text; } else { strA = "A'"; };
            g.DrawString(strA, mf, txt, nx, ny, (StringFormat)sf);
            sf = new StringFormat();
            ((StringFormat)sf).Alignment = StringAlignment.Near;
            ((StringFormat)sf).LineAlignment = StringAlignment.Center;

            nx = 60;
            ny = 60;
            string strB = "";
            if ((Source.SizeB.Text + "") != ("")) { strB = Source.SizeB.Text; } else { strB = "B'"; };
            g.DrawString(strB, mf, txt, nx, ny, (StringFormat)sf);

            sf = new StringFormat();
            ((StringFormat)sf).Alignment = StringAlignment.Center;
            ((StringFormat)sf).LineAlignment = StringAlignment.Far;

            string strC = "";
            if ((Source.SizeC.Text + "") != ("")) { strC = Source.SizeC.Text; } else { strC = "C'"; };

            nx = 100;
            ny = 50;
            g.DrawString(strC, mf, txt, nx, ny, (StringFormat)sf);

            sf = new StringFormat();
            ((StringFormat)sf).Alignment = StringAlignment.Center;
            ((StringFormat)sf).LineAlignment = StringAlignment.Far;

            nx = 160;
            ny = 38;

            string strD = "";

            // This test differs from the others: text of exactly "0" gives an empty label, while
            // any other value, including empty, is drawn as it stands.
            if ((Source.SizeD.Text + "") != ("0")) { strD = Source.SizeD.Text; } else { strD = ""; };

            g.DrawString(strD, mf,
            txt
            , nx
            , ny, (StringFormat)sf);

            // Both sketches pass the same point (110,105) to DrawDetails.
            DrawDetails(g, new System.Drawing.Point(110, 105));

        }
        private void DrawBalloonTwo2(Graphics g, Bitmap sc, Font mf, SolidBrush txt)

        {

            object sf;

            Pen ip; ip = new Pen(LayName.PickColor(546, 545), 2); //bakışlı ve görünen ok çiziliyor
            List<Point> pt = new List<Point>();
            // The bar here is U-shaped: up from (20,80) to y=40, across to x=180, down to y=60,
            // then diagonally back to (140,80).
            pt.Add(new Point(20 + 0, 80)); //ilk arrow
            pt.Add(new Point(20, 40));
            pt.Add(new Point(180, 40));
            pt.Add(new Point(180, 60));
            pt.Add(new Point(140, 80));
            g.DrawLines(ip, pt.ToArray());
            ip = new Pen(EnglishHeaders.GetDefaultColor(998, 1020), 1);
            pt.Clear();
            // The bracket spans y=60 to 80, so the Y1 label at y=70 sits centered beside it.
            pt.Add(new Point(185, 60)); //balon için line
            pt.Add(new Point(190, 60));
            pt.Add(new Point(190, 80));
            pt.Add(new Point(185, 80));
            g.DrawLines(ip, pt.ToArray());
            sf = new StringFormat();

            ((StringFormat)sf).Alignment = StringAlignment.Near;
            ((StringFormat)sf).LineAlignment = StringAlignment.Center;

            float nx;
            float ny;
            nx = 190;
            ny = 70;
            string strY = "";
            if ((Source.Y1.Text + "") != ("")) { strY = Source.Y1.Text; } else { strY = "03"; };
            g.DrawString(strY, mf, txt, nx, ny, (StringFormat)sf);

            sf = new StringFormat();
            ((StringFormat)sf).Alignment = StringAlignment.Near;
            ((StringFormat)sf).LineAlignment = StringAlignment.Center;
            nx = 20;
            ny = 60;
            string strA = "";
            if ((Source.SizeA.Text + "") != ("")) { strA = Source.SizeA.Text; } else { strA = "A"; };
            g.DrawString(strA as string, mf, txt, nx, ny, (StringFormat)sf);

            sf = new StringFormat();
            ((StringFormat)sf).Alignment = StringAlignment.Center;
            ((StringFormat)sf).LineAlignment = StringAlignment.Far;

            nx = 100;
            ny = 40;
            string strB = "";
            if ((Source.SizeB.Text + "") != ("")) { strB = Source.SizeB.Text; } else { strB = "B"; };
            g.DrawString(strB, mf, txt, nx, ny, (StringFormat)sf);

            sf = new StringFormat();
            ((StringFormat)sf).Alignment = StringAlignment.Far;
            ((StringFormat)sf).LineAlignment = StringAlignment.Center;
            nx = 180;
            ny = 50;
            string strC = "";
            if ((Source.SizeC.Text + "") != ("")) { strC = Source.SizeC.Text; } else { strC = "C"; };
            g.DrawString(strC as string, mf,
            txt
            , nx
            , ny, (StringFormat)sf);

            sf = new StringFormat();
            ((StringFormat)sf).Alignment = StringAlignment.Far;
            ((StringFormat)sf).LineAlignment = StringAlignment.Far;

            // Right- and bottom-aligned at (155,73), next to the closing diagonal.
            nx = 155;
            ny = 73;
            string strD = "";
            // Here only an empty box hides D; a "0" is drawn, unlike in DrawBalloonOne2.
            if ((Source.SizeD.Text + "") != ("")) { strD = Source.SizeD.Text; } else { strD = ""; };
            g.DrawString(strD as string, mf,
            txt
            , nx
            , ny, (StringFormat)sf);
            DrawDetails(g, new System.Drawing.Point(110, 105));



        } // DrawBalloonTwo2
    } // CLAS
}// NAMES
#endregion// METRAJ_TABLARI
