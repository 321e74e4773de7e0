/*
 * Draws a rebar balloon label onto a Graphics surface: DrawBalloonText draws a horizontal leader
 * with an X mark at its left end, writes the main size text at the leader's midpoint, then calls
 * DrawDetails. DrawDetails assembles a second line from BuildQuantityText, the gap text and
 * BuildLengthText, all read from Source. Every method draws or reads on the Graphics and Source it
 * is given and keeps no state of its own.
 */
using App.Icons;
using LANTAVO.Main;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LANTAVO.DemMetraj
{
	public partial class fBalon : System.Windows.Forms.Form
	{
		private void DrawBalloonText(Graphics b, Font h, SolidBrush s)
		{
			Pen pen = new Pen(LayName.PickColor(992, 995), 2f);
			Point leaderStart = new Point(20, 60);
			Point leaderEnd = new Point(200, 60);
			RebarNative.DrawLine<Pen, Graphics>(b, pen, leaderStart, leaderEnd, 747, '˸');
			DrawCrosshair(b, leaderStart);
			StringFormat stringFormat = new StringFormat();
			// The anchor x of 110 is the midpoint of the 20 to 200 leader, so centred text sits
			// over the middle of the line.
			SecDntJig.SetAlignment<StringFormat>(stringFormat, StringAlignment.Center, 118, 110);
			BalonJig.SetLineAlignment<StringFormat>(stringFormat, StringAlignment.Near, 'ϐ', 900);
			string text;
			// Source.SizeA.Text is used only when this check against a decoded constant passes;
			// otherwise a decoded fallback is drawn.
			if (IconResources.AreTextsDifferent<string, string>(Source.SizeA.Text, RebarNative.DecodeString(27, 1, 312221388, 10), '>', 'P')) {
				text = Source.SizeA.Text;
			}
			else {
				text = StringTables.DecodeString(1776711375, '\u0013', 3, null);
			}
			b.DrawString(text, h, s, 110f, 60f, stringFormat);
			DrawDetails(b, new Point(110, 60));
		}

		private void DrawDetails(Graphics b, Point h)
		{
			// No details are drawn when AvLent is null or fails the check below.
			if (Source.AvLent == null)
			{
				return;
			}
			if (!IconResources.AreTextsDifferent<string, string>(Source.AvLent, RebarNative.DecodeString(2, 4, 312221389, 3), '\u0387', 'ϩ'))
			{
				return;
			}
			SolidBrush brush = new SolidBrush(LayName.PickColor(948, 944));
			StringFormat stringFormat = new StringFormat();
			SecDntJig.SetAlignment<StringFormat>(stringFormat, StringAlignment.Center, 4, 28);
			BalonJig.SetLineAlignment<StringFormat>(stringFormat, StringAlignment.Far, 'ō', 281);
			Font font = new Font(StringTables.DecodeString(1776711405, '\u001F', 6, null), 11f);
			string quantityText = BuildQuantityText();
			string lengthText = BuildLengthText();
			// Each part is added only when present; for example, with quantity text, UnitLen of 0
			// and ShowTotal set, the result is the quantity text, a separator, then the length
			// text.
			string detailText = RebarNative.DecodeString(3, 5, 312221388, 18);
			if (RebarNative.GetStringLength<string>(quantityText, 380, 281) > 0)
			{
				detailText = quantityText;
			}
			if (Source.GapEx.UnitLen > 0.0)
			{
				detailText = EtikTip.ConcatStrings<string, string>(detailText, TableTemplate.DecodeString(963052056, null, 8), 'Č', 341);
				detailText = EtikTip.ConcatStrings<string, string>(detailText, Source.GapEx.Text, 'ƨ', 497);
			}
			if (Source.ShowTotal && RebarNative.GetStringLength<string>(lengthText, 976, 949) > 0)
			{
				// The separator is added only when something comes before it, so the text never
				// starts with one.
				if (RebarNative.GetStringLength<string>(detailText, 829, 856) > 0)
				{
					detailText = string.Concat(detailText, RebarNative.DecodeString(6, 4, 312221292, 14));
				}
				detailText = string.Concat(detailText, lengthText);
			}
			b.DrawString(detailText, font, brush, (float)h.X, (float)h.Y, stringFormat);
		}

		private string BuildLengthText()
		{
			string text = RebarNative.DecodeString(27, 8, 312221377, 3);
			string length = Source.ALenT;
			// A null ALenT, or one that fails the check, keeps the decoded default instead of
			// being formatted.
			if (length != null && IconResources.AreTextsDifferent<string, string>(length, RebarNative.DecodeString(2, 7, 312221390, 28), 'Ƣ', 'ǌ'))
			{
				text = BalonJig.FormatString<string, object>(EtikTip.DecodeString(7L, 5, 1548111397, typeof(FlagState.Marker)), length, 277, 340);
			}
			return text;
		}

		private string BuildQuantityText()
		{
			string text = RebarNative.DecodeString(10, 0, 312221385, 5);
			string quantity = RebarNative.DecodeString(3, 7, 312221390, 28);
			string diameter = RebarNative.DecodeString(13, 6, 312221391, 27);
			if (Source.QtyLabel != null && RebarNative.GetStringLength<string>(Source.QtyLabel, 359, 258) > 0)
			{
				quantity = Source.QtyLabel;
			}
			// A Dia of zero or less keeps the decoded default diameter.
			if (Source.Dia > 0)
			{
				diameter = Source.Dia.ToString();
			}
			// Quantity and diameter are formatted together only when both are non-empty; otherwise
			// the decoded default is returned.
			if (RebarNative.GetStringLength<string>(quantity, 16, 117) > 0 && RebarNative.GetStringLength<string>(diameter, 214, 179) > 0)
			{
				text = string.Format(EtikTip.DecodeString(4L, 5, 1548111581, typeof(ProductKind)), quantity, diameter);
			}
			return text;
		}

		private string BuildSummaryText()
		{
			return LayProp.FormatText<string, object, object, object>(StringTables.DecodeString(1776711313, '\u0095', 7, null), Source.QtyLabel, (object)Source.Dia, Source.GapEx.Text, '˂', 755);
		}

		private void DrawCrosshair(Graphics b, Point h)
		{
			int x = Numerator.GetPointCoordinate(ref h, 'ɣ', 'ȅ');
			int y = Numerator.GetPointCoordinate(ref h, 'ƀ', 'ǧ');
			Pen pen = new Pen(GetDefaultColor(610, 623), 2f);
			// Two 6-pixel diagonals centred on h form an X; for h = (20, 60) they run (17, 57) to
			// (23, 63) and (23, 57) to (17, 63).
			Point start = new Point(x - 3, y - 3);
			Point end = new Point(x + 3, y + 3);
			RebarNative.DrawLine<Pen, Graphics>(b, pen, start, end, 429, 'ƾ');
			start = new Point(x + 3, y - 3);
			end = new Point(x - 3, y + 3);
			b.DrawLine(pen, start, end);
		}
	}
}
