/*
 * Draws three variants of a cranked bar sketch, each a thick polyline bar with a thin height
 * bracket on its left and a text label beside every leg and the bracket. Each label shows the text
 * of the matching Source field (Y1, SizeA, SizeB, SizeC and, in two variants, SizeD) unless that
 * text matches a decoded reference string, in which case a decoded default label is drawn instead.
 * One StringFormat and one X/Y pair per method are reused, so alignment is reset before every
 * label. Each variant then calls DrawDetails at the same point.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using LANTAVO.Main;
using App.Icons;

namespace LANTAVO.DemMetraj
{
	public partial class fBalon : Form
	{
		/// <summary>
		/// The bar runs 40→80 at y=80, climbs diagonally to (100,60), runs to 200, then rises to
		/// y=40. Its five legs carry five labels.
		/// </summary>
		void DrawBalloonUpper( Graphics g, Bitmap bm, Font f, SolidBrush sb )
		{
			Pen pen = new Pen( LayName.PickColor( 455, 452 ), 2 );
			List<Point> pt = new List<Point>();
			pt.Add( new Point( 40, 80 ) );
			pt.Add( new Point( 80, 80 ) );
			pt.Add( new Point( 100, 60 ) );
			pt.Add( new Point( 200, 60 ) );
			pt.Add( new Point( 200, 40 ) );
			g.DrawLines( pen, pt.ToArray() );
			// The thin bracket at x=30 spans y=40 to 60, and its short ticks reach to x=35. The Y1
			// label is centred on it at y=50.
			pen = new Pen( EnglishHeaders.GetDefaultColor( 690, 680 ), 1 );
			pt.Clear();
			pt.Add( new Point( 35, 60 ) );
			pt.Add( new Point( 30, 60 ) );
			pt.Add( new Point( 30, 40 ) );
			pt.Add( new Point( 35, 40 ) );
			g.DrawLines( pen, pt.ToArray() );
			// With Far alignment, the text's right edge sits on the anchor point, so the Y1 text
			// ends at x=30, just left of the bracket.
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Far;
			sf.LineAlignment = StringAlignment.Center;
			float X = 30, Y = 50;
			g.DrawString( IconResources.AreTextsDifferent( Source.Y1.Text, RebarNative.DecodeString(13, 1, 312221388, 26), '\u0131', '\u015F' ) ? Source.Y1.Text : EtikTip.DecodeString( 10L, 5, 1548111403, typeof( PlineSeg ) ), f, sb, X, Y, sf );
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Far;
			X = 60; Y = 80;
			// Centre/Far places the text's horizontal centre on the anchor and its bottom edge on
			// it. At (60,80) that puts SizeA above the middle of the 40–80 leg.
			g.DrawString( IconResources.AreTextsDifferent( Source.SizeA.Text, RebarNative.DecodeString(10, 5, 312221384, 3), '\u0365', '\u030B' ) ? Source.SizeA.Text : StringTables.DecodeString( 1776711364, '\u00F3', 8, null ), f, sb, X, Y, sf );
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
			X = 95; Y = 70;
			// Near alignment starts the text at x=95, right of the diagonal's midpoint (90,70).
			g.DrawString( IconResources.AreTextsDifferent( Source.SizeB.Text, RebarNative.DecodeString(11, 3, 312221390, 24), '\u02C4', '\u02AA' ) ? Source.SizeB.Text : RebarNative.DecodeString(31, 3, 312220107, 23), f, sb, X, Y, sf );
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Far;
			X = 150; Y = 60;
			// The label is centred at x=150, which is the midpoint of the 100–200 top leg, and
			// sits above it.
			g.DrawString( IconResources.AreTextsDifferent( Source.SizeC.Text, RebarNative.DecodeString(23, 3, 312221390, 16), '\u0138', '\u0156' ) ? Source.SizeC.Text : StringTables.DecodeString( 1776711411, '}', 3, null ), f, sb, X, Y, sf );
			sf.Alignment = StringAlignment.Far;
			sf.LineAlignment = StringAlignment.Center;
			X = 200; Y = 50;
			// Far alignment ends SizeD at x=200, left of the end leg's midpoint at y=50. Unlike
			// the other labels, this one is compared with plain string inequality.
			g.DrawString( Source.SizeD.Text != RebarNative.DecodeString( 31, 7, 312221386, 9 ) ? Source.SizeD.Text : TableTemplate.DecodeString( 963052877, null, 6 ), f, sb, X, Y, sf );
			// All three variants pass the same point to DrawDetails, whatever their bar shape.
			DrawDetails( g, new Point( 110, 105 ) );
		}
		/// <summary>
		/// The bar runs 40→80 at y=75, rises to (110,45), runs to 200, then drops back to y=75. The
		/// bracket spans 45 to 75, so Y1 is centred at y=60.
		/// </summary>
		void DrawBalloonMiddle( Graphics g, Bitmap bm, Font f, SolidBrush sb )
		{
			Pen pen = new Pen( LayName.PickColor( 348, 351 ), 2 );
			List<Point> pt = new List<Point>();
			pt.Add( new Point( 40, 75 ) );
			pt.Add( new Point( 80, 75 ) );
			pt.Add( new Point( 110, 45 ) );
			pt.Add( new Point( 200, 45 ) );
			pt.Add( new Point( 200, 75 ) );
			g.DrawLines( pen, pt.ToArray() );
			pen = new Pen( EnglishHeaders.GetDefaultColor( 305, 299 ), 1 );
			pt.Clear();
			pt.Add( new Point( 35, 75 ) );
			pt.Add( new Point( 30, 75 ) );
			pt.Add( new Point( 30, 45 ) );
			pt.Add( new Point( 35, 45 ) );
			g.DrawLines( pen, pt.ToArray() );
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Far;
			sf.LineAlignment = StringAlignment.Center;
			float X = 30, Y = 60;
			g.DrawString( IconResources.AreTextsDifferent( Source.Y1.Text, RebarNative.DecodeString(18, 6, 312221387, 2), '>', 'P' ) ? Source.Y1.Text : EtikTip.DecodeString( 14L, 8, 1548111398, typeof( PositionFinderForm ) ), f, sb, X, Y, sf );
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Far;
			X = 60; Y = 75;
			g.DrawString( IconResources.AreTextsDifferent( Source.SizeA.Text, RebarNative.DecodeString(16, 3, 312221390, 24), '\u00AD', '\u00C3' ) ? Source.SizeA.Text : StringTables.DecodeString( 1776711364, '\u0082', 8, null ), f, sb, X, Y, sf );
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
			X = 100; Y = 60;
			// The text starts at x=100, just right of the diagonal's midpoint (95,60).
			g.DrawString( IconResources.AreTextsDifferent( Source.SizeB.Text, RebarNative.DecodeString(9, 2, 312221391, 3), '~', '\u0010' ) ? Source.SizeB.Text : RebarNative.DecodeString(29, 5, 312220109, 24), f, sb, X, Y, sf );
			sf.Alignment = StringAlignment.Center;
			// LineAlignment Near puts the text's top on y=45, so SizeC hangs below the top leg,
			// centred on its midpoint 155.
			sf.LineAlignment = StringAlignment.Near;
			X = 155; Y = 45;
			g.DrawString( IconResources.AreTextsDifferent( Source.SizeC.Text, RebarNative.DecodeString(23, 0, 312221389, 26), '\u01A2', '\u01CC' ) ? Source.SizeC.Text : StringTables.DecodeString( 1776711411, '\u00E0', 3, null ), f, sb, X, Y, sf );
			sf.Alignment = StringAlignment.Far;
			sf.LineAlignment = StringAlignment.Center;
			// The text is right-aligned to x=200 at y=60, which is the midpoint of the 45–75 drop.
			X = 200; Y = 60;
			g.DrawString( Source.SizeD.Text != RebarNative.DecodeString(12, 4, 312221385, 29) ? Source.SizeD.Text : TableTemplate.DecodeString( 963052867, null, 8 ), f, sb, X, Y, sf );
			DrawDetails( g, new Point( 110, 105 ) );
		}
		/// <summary>
		/// This bar has four points and three legs: (40,75)→(100,45)→(200,45)→(200,75). Only Y1,
		/// SizeA, SizeB and SizeC are drawn, and SizeC labels the closing drop instead of the top
		/// leg.
		/// </summary>
		void DrawBalloonLower( Graphics g, Bitmap bm, Font f, SolidBrush sb )
		{
			Pen pen = new Pen( LayName.PickColor( 874, 873 ), 2 );
			List<Point> pt = new List<Point>();
			pt.Add( new Point( 40, 75 ) );
			pt.Add( new Point( 100, 45 ) );
			pt.Add( new Point( 200, 45 ) );
			pt.Add( new Point( 200, 75 ) );
			g.DrawLines( pen, pt.ToArray() );
			pen = new Pen( EnglishHeaders.GetDefaultColor( 28, 6 ), 1 );
			pt.Clear();
			pt.Add( new Point( 35, 75 ) );
			pt.Add( new Point( 30, 75 ) );
			pt.Add( new Point( 30, 45 ) );
			pt.Add( new Point( 35, 45 ) );
			g.DrawLines( pen, pt.ToArray() );
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Far;
			sf.LineAlignment = StringAlignment.Center;
			float X = 30, Y = 60;
			g.DrawString( IconResources.AreTextsDifferent( Source.Y1.Text, RebarNative.DecodeString(31, 8, 312221381, 24), '\u00C2', '\u00AC' ) ? Source.Y1.Text : EtikTip.DecodeString( 9L, 6, 1548111400, typeof( Numerator ) ), f, sb, X, Y, sf );
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
			// Near alignment at (80,60) starts SizeA right of the diagonal's midpoint (70,60).
			X = 80; Y = 60;
			g.DrawString( IconResources.AreTextsDifferent( Source.SizeA.Text, RebarNative.DecodeString(30, 2, 312221391, 28), '\u0263', '\u020D' ) ? Source.SizeA.Text : StringTables.DecodeString( 1776711372, '?', 0, null ), f, sb, X, Y, sf );
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Near;
			// The text is top-aligned below the top leg and centred at its midpoint x=150.
			X = 150; Y = 45;
			g.DrawString( IconResources.AreTextsDifferent( Source.SizeB.Text, RebarNative.DecodeString(1, 1, 312221388, 23), '\u0007', 'i' ) ? Source.SizeB.Text : RebarNative.DecodeString(27, 0, 312220104, 31), f, sb, X, Y, sf );
			sf.Alignment = StringAlignment.Far;
			sf.LineAlignment = StringAlignment.Center;
			X = 200; Y = 60;
			// SizeC is right-aligned to the drop at x=200, y=60, and uses plain string inequality
			// like SizeD in the other variants.
			g.DrawString( Source.SizeC.Text != RebarNative.DecodeString(15, 4, 312221385, 16) ? Source.SizeC.Text : StringTables.DecodeString( 1776711408, '\u00A4', 0, null ), f, sb, X, Y, sf );
			DrawDetails( g, new Point( 110, 105 ) );
		}
	}
}
