/*
 * Paints the text labels of the section preview for the currently selected SelectedKiris onto a
 * caller-supplied Graphics. Each of the four methods takes a layout index j from 0 to 4 that picks
 * hard-coded pixel positions for that layout, then draws values read from or computed on
 * SelectedKiris. Each builds its own italic 12-point font, brush and StringFormat per call, so the
 * methods share no drawing state and can run in any order. DrawRotatedLabel alone changes the
 * Graphics transform and resets it before returning.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// Draws b horizontally at (xH, yH), then h rotated to read bottom-to-top. qcoe only
        /// affects layouts 1 and 2: it moves yH from 174 to 184 and x from 112 to 102. An index
        /// outside 0 to 4 leaves xH, yH and y at 0 and x at 109.
        /// </summary>
        private void DrawRotatedLabel(int j, Graphics g, bool qcoe = false)
        {
            Font arialB = new Font(LookupCachedString(26550545, typeof(Resources2.ColorKey), 5),
                12, FontStyle.Italic);
            SolidBrush irm = new SolidBrush(ResolveColor(362, 'ľ'));
            StringFormat m = new StringFormat();
            SecDntJig.SetAlignment(m, StringAlignment.Center, 'A', 'K');
            BalonJig.SetLineAlignment(m, StringAlignment.Far, 109, 47);
            float x = 0f, y = 0f;
            string PenH;
            // Returns before anything is drawn when nothing is selected; the font, brush and
            // format above are already created by then.
            if (SelectedKiris == null)
                return;
            PenH = SelectedKiris.h.ToString();
            int xH = 0, yH = 0; string HasilK;
            HasilK = SelectedKiris.b.ToString();
            x = 109;
            switch (j)
            {
                case 0:
                    xH = 762;
                    yH = 174;
                    x = 109;
                    y = 820;
                    break;
                case 1:
                    xH = 582;
                    if (qcoe)
                    {
                        yH = 184;
                    }
                    else
                    {
                        yH = 174;
                    }
                    y = 627;
                    if (qcoe)
                    {
                        x = 102;
                    }
                    else
                    {
                        x = 112;
                    }
                    break;
                case 2:
                    xH = 238;
                    if (qcoe)
                    {
                        yH = 184;
                    }
                    else
                    {
                        yH = 174;
                    }
                    y = 192;
                    if (qcoe)
                    {
                        x = 102;
                    }
                    else
                    {
                        x = 112;
                    }
                    break;
                case 3:
                    xH = 748;
                    yH = 174;
                    x = 110;
                    y = 801;
                    break;
                case 4:
                    xH = 71;
                    yH = 174;
                    y = 26;
                    x = 111;
                    break;
            }
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(g, HasilK, arialB, irm, xH, yH, m, 678, 699);
            RectangleF bounds = BeamPrompts.GetVisibleBounds(g, '[', 41);
            SizeF size = ControlHelpers.GetRectangleSize(ref bounds, 256, 317);
            // The transform is applied as rotate-then-translate, so a point (x, y) lands at device
            // (y, H - x), where H is size.Height. For layout 0, (109, 820) lands at (820, H -
            // 109).
            g.TranslateTransform(0f, size.Height);
            g.RotateTransform(270f);
            g.DrawString(PenH, arialB, irm, x, y, m);
            // Without this reset, every later draw on g would stay rotated and shifted.
            g.ResetTransform();
        }
        /// <summary>
        /// Draws up to three Etr values side by side on one baseline, one per alignment. Layouts 0,
        /// 3 and 4 fill all three strings from SelectedKiris. Layouts 1 and 2 set only the first,
        /// so the other two keep their looked-up defaults and are drawn at x = 0. SelectedKiris is
        /// read here without a null check.
        /// </summary>
        private void DrawEtrLabels(int j, Graphics g)
        {
            Font arialB = new Font(LookupCachedString(26550551, typeof(LabelStrings), 3), 12, FontStyle.Italic);
            SolidBrush irm = new SolidBrush(ResolveColor(27, 'O'));
            StringFormat m = new StringFormat();
            SecDntJig.SetAlignment(m, StringAlignment.Center, 'ţ', 'ũ');
            BalonJig.SetLineAlignment(m, StringAlignment.Far, 911, 973);
            int x1 = 0, x2 = 0, x3 = 0, y = 0;
            string Hasil1D = LookupCachedString(26551019, typeof(KirisHelper.StringSource), 2);
            string Hasil2D = LookupCachedString(26551022, typeof(Section), 7);
            string Hasila3D = LookupCachedString(26551017, typeof(PointListHelper), 0);
            switch (j)
            {
                case 0:
                    y = 58;
                    x1 = 150;
                    x2 = 241;
                    x3 = 256;
                    Hasil1D = SelectedKiris.EtrBos.ToString();
                    Hasil2D = SelectedKiris.EtrAra1.ToString();
                    Hasila3D = SelectedKiris.EtrAra2.ToString();
                    break;
                case 1:
                    y = 60;
                    x1 = 198;
                    Hasil1D = SelectedKiris.EtrBos.ToString();
                    break;
                case 2:
                    y = 60;
                    x1 = 619;
                    Hasil1D = SelectedKiris.EtrBos.ToString();
                    break;
                case 3:
                    y = 58;
                    x1 = 143;
                    x2 = 231;
                    x3 = 247;
                    Hasil1D = SelectedKiris.EtrBos.ToString();
                    Hasil2D = SelectedKiris.EtrAra1.ToString();
                    Hasila3D = SelectedKiris.EtrAra2.ToString();
                    break;
                case 4:
                    y = 58;
                    x1 = 232;
                    x2 = 323;
                    x3 = 338;
                    Hasil1D = SelectedKiris.EtrBos.ToString();
                    Hasil2D = SelectedKiris.EtrAra1.ToString();
                    Hasila3D = SelectedKiris.EtrAra2.ToString();
                    break;
            }
            // The alignment set before each draw differs, so the strings at x1, x2 and x3 are
            // placed differently relative to their x.
            SecDntJig.SetAlignment(m, StringAlignment.Near, 'ȣ', 'ȩ');
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(g, Hasil1D, arialB, irm, x1, y, m, 402, 399);
            SecDntJig.SetAlignment(m, StringAlignment.Far, 'Ϊ', 'Π');
            g.DrawString(Hasil2D, arialB, irm, x2, y, m);
            m.Alignment = StringAlignment.Center;
            g.DrawString(Hasila3D, arialB, irm, x3, y, m);
        }
        /// <summary>
        /// Draws LcN twice, at x1 and x2, and the remainder db at x3 between them, all on y = 169.
        /// With a selection, LcN is 2 * h when use2h4Lc is set and Lc otherwise. db is
        /// ComputeSectionHeight minus 2 * LcN. For example, a height of 100 with h = 10 and the
        /// flag set gives LcN = 20 and db = 60. Only layouts 0, 3 and 4 have positions; any other
        /// index draws everything at (0, 0).
        /// </summary>
        private void DrawMeasuredText(int j, Graphics g)
        {
            Font arialB = new Font(LookupCachedString(26550544, typeof(KirisFilter), 4), 12, FontStyle.Italic);
            SolidBrush irm = new SolidBrush(ResolveColor(438, 'Ǣ'));
            StringFormat m = new StringFormat();
            SecDntJig.SetAlignment(m, StringAlignment.Center, 'ƴ', 'ƾ');
            BalonJig.SetLineAlignment(m, StringAlignment.Far, 695, 757);
            int x1 = 0, x2 = 0, x3 = 0, y = 0;
            double h2H = 0, db = 0, LcN = 0;
            string GG1, G;
            if (SelectedKiris != null)
            {
                h2H = ComputeSectionHeight(SelectedKiris);
                if (SelectedKiris.use2h4Lc)
                {
                    LcN = 2 * SelectedKiris.h;
                }
                else
                {
                    LcN = SelectedKiris.Lc;
                }
                db = h2H - 2 * LcN;
                GG1 = LcN.ToString();
                G = db.ToString();
            }
            else
            {
                // With no selection, both strings show the same looked-up text.
                GG1 = LookupCachedString(26551023, typeof(AxisClosure), 6);
                G = GG1;
            }
            switch (j)
            {
                case 0:
                    x1 = 193;
                    x2 = 558;
                    x3 = 377;
                    y = 169;
                    break;
                case 3:
                    x1 = 186;
                    x2 = 551;
                    x3 = 366;
                    y = 169;
                    break;
                case 4:
                    x1 = 274;
                    x2 = 640;
                    x3 = 460;
                    y = 169;
                    break;
            }
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(g, GG1, arialB, irm, x1, y, m, 171, 182);
            g.DrawString(GG1, arialB, irm, x2, y, m);
            g.DrawString(G, arialB, irm, x3, y, m);
        }
        /// <summary>
        /// Draws the ComputeSectionHeight result for the selection at one position per layout. A
        /// missing selection counts as 0.
        /// </summary>
        private void DrawValueText(int j, Graphics g)
        {
            Font arialB = new Font(LookupCachedString(26550550, typeof(Kiris), 2), 12, FontStyle.Italic);
            SolidBrush irm = new SolidBrush(ResolveColor(620, 'ȸ'));
            StringFormat m = new StringFormat();
            SecDntJig.SetAlignment(m, StringAlignment.Center, 'ʥ', 'ʯ');
            BalonJig.SetLineAlignment(m, StringAlignment.Far, 789, 855);
            float y = 0, x = 0;
            double value;
            if (SelectedKiris != null)
            {
                value = ComputeSectionHeight(SelectedKiris);
            }
            else
            {
                value = 0d;
            }
            string Hasil;
            // Zero or negative values show the looked-up fallback text instead of a number. For
            // example, 12.5 prints as its ToString form, while 0 prints the fallback.
            if (value > 0d)
            {
                Hasil = value.ToString();
            }
            else
            {
                Hasil = LookupCachedString(26551021, typeof(ControlHelpers), 4);
            }
            switch (j)
            {
                case 0:
                    x = 377;
                    y = 193;
                    break;
                case 1:
                    x = 259;
                    y = 170;
                    break;
                case 2:
                    x = 562;
                    y = 170;
                    break;
                case 3:
                    x = 366;
                    y = 191;
                    break;
                case 4:
                    x = 460;
                    y = 193;
                    break;
            }
            // An index outside 0 to 4 leaves x and y at 0, so the text is drawn at the origin.
            g.DrawString(Hasil, arialB, irm, x, y, m);
        }
    }
}
