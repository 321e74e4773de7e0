// The maker's Braviro.Acad library is missing from the tree; this is its text part: numbers read from
// dialog boxes and texts, elevation texts, and the key id in a HASP session-info text.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Braviro.Acad
{
    public static partial class XStr
    {
        /// <summary>A level text with sign and two decimals: "+3.00", "-0.50", "±0.00" for zero.</summary>
        public static string formatElevation(double elevation)
        {
            double r = Math.Round(elevation, 2, MidpointRounding.AwayFromZero);
            if (r == 0) return "±0.00";
            return (r > 0 ? "+" : "-") + Math.Abs(r).ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The key id in a HASP session-info text (the id="…" attribute or &lt;id&gt; element of the
        /// key); a text that is no XML is taken as the id itself; "" when there is none.
        /// </summary>
        public static string getHaspId(string info)
        {
            if (string.IsNullOrWhiteSpace(info)) return "";
            var m = Regex.Match(info, @"<hasp\b[^>]*\bid\s*=\s*""([^""]*)""", RegexOptions.IgnoreCase);
            if (!m.Success) m = Regex.Match(info, @"<id>\s*([^<\s]+)\s*</id>", RegexOptions.IgnoreCase);
            if (m.Success) return m.Groups[1].Value.Trim();
            return info.IndexOf('<') < 0 ? info.Trim() : "";
        }

        /// <summary>The whole number in the control's text; -1 when the text is no whole number.</summary>
        public static int getInt(Control box)
        {
            int i;
            return int.TryParse((box == null ? "" : box.Text).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : -1;
        }

        /// <summary>The number in the control's text (decimal point or comma); -1 when the text is no number.</summary>
        public static double getReal(Control box)
        {
            double d;
            return TryParse(box == null ? null : box.Text, out d) ? d : -1;
        }

        /// <summary>The number the text begins with (decimal point or comma; "30 cm" gives 30); 0 when it begins with none.</summary>
        public static double getNumeric(this string s)
        {
            double d;
            if (TryParse(s, out d)) return d;
            var m = Regex.Match(s ?? "", @"^\s*[+-]?(\d+([.,]\d*)?|[.,]\d+)");
            return m.Success && TryParse(m.Value, out d) ? d : 0;
        }

        static bool TryParse(string s, out double d)
        {
            d = 0;
            if (s == null) return false;
            s = s.Trim();
            // A level as formatElevation writes it ("±0.00") reads back.
            if (s.StartsWith("±")) s = s.Substring(1);
            if (s.IndexOf(',') >= 0 && s.IndexOf('.') < 0) s = s.Replace(',', '.');
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && !double.IsNaN(d) && !double.IsInfinity(d);
        }
    }
}
