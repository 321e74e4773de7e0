/*
 * Draws the text overlays of a beam preview onto a Graphics surface and checks the form's inputs
 * into EditedItem. The integer b picks one of the preview layouts. Each of DrawLabel,
 * DrawElevation and DrawSubtitle builds its own font, brush and StringFormat, chooses hard-coded
 * pixel positions and strings for that layout, and then draws them. All three read SelectedKiris,
 * but only DrawLabel calls FillKirisData on it first. ValidateInputs and ValidateAndSave run the
 * same checks in the same order, writing each accepted value into EditedItem as they go.
 * ValidateAndSave also tells the user which check failed.
 */
using System.Drawing;
using System.Windows.Forms;

using Braviro.Acad;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// Draws up to eight numeric labels: two series (s1, s2) at the upper and lower corners,
        /// left and right. Parameter b selects the layout and the positions. When s is true the
        /// upper row is left out, and in layouts 1 and 2 the lower row moves down.
        /// </summary>
        private void DrawLabel(int b, Graphics h, bool s = false)
        {
            Font font = new Font(LookupCachedString(26550549, typeof(KirisHelper.ResourceKey), 1), 12f, FontStyle.Italic);
            SolidBrush brush = new SolidBrush(ResolveColor(419, 'Ƿ'));
            StringFormat format = new StringFormat();
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, 'Œ', 'Ř');
            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Far, 598, 532);

            // Every position starts at 0. Any slot that the chosen case does not set is drawn at x
            // 0 or y 0, and a b outside 0 to 4 draws every label at the origin.
            int upperY = 0, lowerY = 0;
            int leftX1 = 0, leftX2 = 0, rightX1 = 0, rightX2 = 0;

            // These looked-up strings are the defaults. They are drawn unchanged in every slot
            // that the chosen case does not overwrite from SelectedKiris.
            string s1UpperRight = LookupCachedString(26551022, typeof(fCopyMainAxis), 7);
            string s1UpperLeft = LookupCachedString(26551016, typeof(HeaderFontKey), 1);
            string s2UpperRight = LookupCachedString(26551023, typeof(Resources2.CharTable), 6);
            string s2UpperLeft = LookupCachedString(26551023, typeof(FileKey), 6);
            string s1BottomRight = LookupCachedString(26551018, typeof(ColumnTexts), 3);
            string s1BottomLeft = LookupCachedString(26551021, typeof(Kiris), 4);
            string s2BottomRight = LookupCachedString(26551018, typeof(ControlHelpers), 3);
            string s2BottomLeft = LookupCachedString(26551020, typeof(Resources2.ColorKey), 5);

            // SelectedKiris is passed by ref so FillKirisData can refill it before the switch
            // reads its S1 and S2 fields.
            FillKirisData(ref SelectedKiris);

            switch (b)
            {
                case 0:
                    leftX1 = 96;
                    leftX2 = 125;
                    rightX1 = 629;
                    rightX2 = 658;
                    upperY = 58;
                    lowerY = 191;
                    s1UpperLeft = SelectedKiris.S1UL.ToString();
                    s1UpperRight = SelectedKiris.S1UR.ToString();
                    s1BottomLeft = SelectedKiris.S1BL.ToString();
                    s1BottomRight = SelectedKiris.S1BR.ToString();
                    s2UpperLeft = SelectedKiris.S2UL.ToString();
                    s2UpperRight = SelectedKiris.S2UR.ToString();
                    s2BottomLeft = SelectedKiris.S2BL.ToString();
                    s2BottomRight = SelectedKiris.S2BR.ToString();
                    break;
                // Layout 1 sets only the right-hand positions and values. The left-hand labels
                // still get drawn, at x 0, using their default strings.
                case 1:
                    rightX1 = 338;
                    rightX2 = 368;
                    upperY = 61;
                    // With s set, the lower row sits at y 180 instead of 170, the same shift that
                    // DrawSubtitle applies to its title in this layout.
                    lowerY = s ? 180 : 170;
                    s1UpperRight = SelectedKiris.S1UR.ToString();
                    s1BottomRight = SelectedKiris.S1BR.ToString();
                    s2UpperRight = SelectedKiris.S2UR.ToString();
                    s2BottomRight = SelectedKiris.S2BR.ToString();
                    break;
                // Layout 2 mirrors layout 1 and sets only the left-hand side. The right-hand
                // labels keep x 0 and their default strings.
                case 2:
                    leftX1 = 453;
                    leftX2 = 482;
                    upperY = 61;
                    lowerY = s ? 180 : 170;
                    s1UpperLeft = SelectedKiris.S1UL.ToString();
                    s1BottomLeft = SelectedKiris.S1BL.ToString();
                    s2UpperLeft = SelectedKiris.S2UL.ToString();
                    s2BottomLeft = SelectedKiris.S2BL.ToString();
                    break;
                case 3:
                    leftX1 = 85;
                    leftX2 = 114;
                    rightX1 = 616;
                    rightX2 = 646;
                    upperY = 60;
                    lowerY = 191;
                    s1UpperLeft = SelectedKiris.S1UL.ToString();
                    s1UpperRight = SelectedKiris.S1UR.ToString();
                    s1BottomLeft = SelectedKiris.S1BL.ToString();
                    s1BottomRight = SelectedKiris.S1BR.ToString();
                    s2UpperLeft = SelectedKiris.S2UL.ToString();
                    s2UpperRight = SelectedKiris.S2UR.ToString();
                    s2BottomLeft = SelectedKiris.S2BL.ToString();
                    s2BottomRight = SelectedKiris.S2BR.ToString();
                    break;
                case 4:
                    leftX1 = 177;
                    leftX2 = 205;
                    rightX1 = 708;
                    rightX2 = 736;
                    upperY = 58;
                    lowerY = 193;
                    s1UpperLeft = SelectedKiris.S1UL.ToString();
                    s1UpperRight = SelectedKiris.S1UR.ToString();
                    s1BottomLeft = SelectedKiris.S1BL.ToString();
                    s1BottomRight = SelectedKiris.S1BR.ToString();
                    s2UpperLeft = SelectedKiris.S2UL.ToString();
                    s2UpperRight = SelectedKiris.S2UR.ToString();
                    s2BottomLeft = SelectedKiris.S2BL.ToString();
                    s2BottomRight = SelectedKiris.S2BR.ToString();
                    break;
            }

            // The upper row is drawn only when s is false. The lower row below is drawn in every
            // case.
            if (!s)
            {
                DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(h, s1UpperLeft, font, brush, leftX1, upperY, format, 966, 987);
                DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(h, s1UpperRight, font, brush, rightX1, upperY, format, 763, 742);
                DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(h, s2UpperLeft, font, brush, leftX2, upperY, format, 459, 470);
                DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(h, s2UpperRight, font, brush, rightX2, upperY, format, 106, 119);
            }

            // The s1 and s2 columns share upperY and lowerY. On each side they differ only in x,
            // for example 96 and 125 on the left in layout 0.
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(h, s1BottomLeft, font, brush, leftX1, lowerY, format, 195, 222);
            h.DrawString(s1BottomRight, font, brush, (float)rightX1, (float)lowerY, format);
            h.DrawString(s2BottomLeft, font, brush, (float)leftX2, (float)lowerY, format);
            h.DrawString(s2BottomRight, font, brush, (float)rightX2, (float)lowerY, format);
        }

        /// <summary>
        /// Draws the elevation of SelectedKiris as one string at a point chosen by layout b. Unlike
        /// DrawLabel, it does not call FillKirisData first, so it uses whatever SelectedKiris holds
        /// at the time of the call.
        /// </summary>
        private void DrawElevation(int b, Graphics h)
        {
            Font font = new Font(LookupCachedString(26550546, typeof(FallbackAxisMatcher), 6), 15f);
            SolidBrush brush = new SolidBrush(ResolveColor(238, 'º'));
            StringFormat format = new StringFormat();
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Near, 'ˁ', 'ˋ');
            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Far, 609, 547);
            // The point starts at (0, 0). For a b outside 0 to 4, the default looked-up string
            // below is drawn at the origin.
            Point point = new Point(0, 0);

            string elevation = LookupCachedString(26551020, typeof(AqTargetFilter), 5);
            // Layouts 0 to 2 set the point through ControlHelpers.SetPointCoordinates and format
            // with fCopyMainAxis.FormatElevation. Layouts 3 and 4 set X and Y directly and format
            // with XStr.formatElevation.
            switch (b)
            {
                case 0:
                    ControlHelpers.SetPointCoordinates(ref point, 509, '+', 48);
                    ControlHelpers.SetPointCoordinates(ref point, 64, '˅', 729);
                    elevation = fCopyMainAxis.FormatElevation(SelectedKiris.Elev, 377, 'ć');
                    break;
                case 1:
                    ControlHelpers.SetPointCoordinates(ref point, 227, 'Ĭ', 311);
                    ControlHelpers.SetPointCoordinates(ref point, 62, 'Ƞ', 572);
                    elevation = fCopyMainAxis.FormatElevation(SelectedKiris.Elev, 151, 'é');
                    break;
                case 2:
                    ControlHelpers.SetPointCoordinates(ref point, 546, '*', 49);
                    ControlHelpers.SetPointCoordinates(ref point, 64, 'Ƚ', 545);
                    elevation = fCopyMainAxis.FormatElevation(SelectedKiris.Elev, 297, 'ŗ');
                    break;
                // Layouts 3 and 4 share y 64 and differ only in x: 492 for layout 3 and 581 for
                // layout 4.
                case 3:
                    point.X = 492;
                    point.Y = 64;
                    elevation = Braviro.Acad.XStr.formatElevation(SelectedKiris.Elev);
                    break;
                case 4:
                    point.X = 581;
                    point.Y = 64;
                    elevation = Braviro.Acad.XStr.formatElevation(SelectedKiris.Elev);
                    break;
            }

            // This uses the PointF overload of Graphics.DrawString, so the point is converted from
            // int to float.
            h.DrawString(elevation, font, brush, point, format);
        }

        /// <summary>
        /// Draws a title taken from axisSettings.Caption plus up to two axis names (AksL and AksR)
        /// for layout b. The flag s lowers the title in layouts 1 and 2.
        /// </summary>
        private void DrawSubtitle(int b, Graphics h, bool s = false)
        {
            Font font = new Font(LookupCachedString(26550548, typeof(ElevationFontKey), 0), 18f);
            SolidBrush brush = new SolidBrush(ResolveColor(559, 'ɻ'));
            StringFormat format = new StringFormat();
            BalonJig.SetLineAlignment<StringFormat>(format, StringAlignment.Center, '˴', '˾');
            SecDntJig.SetAlignment<StringFormat>(format, StringAlignment.Center, 56, 122);

            // Both axis names sit on the fixed row y 19. Only their x values and texts depend on
            // the layout.
            int firstX = 0, firstY = 19;
            int secondX = 0, secondY = 19;
            int titleX = 0, titleY = 0;
            string firstText = LookupCachedString(26551023, typeof(DimStyleSourceB), 6);
            string secondText = LookupCachedString(26551016, typeof(HeaderFontKey), 1);
            // The title is read from axisSettings.Caption for every b. An unknown b therefore
            // still draws it, at (0, 0).
            string title = axisSettings.Caption;

            switch (b)
            {
                // Layout -1 places only the title. Both axis texts keep their looked-up defaults
                // and are drawn at (0, 19).
                case -1:
                    titleX = 25;
                    titleY = 108;
                    break;
                case 0:
                    titleX = 25;
                    titleY = 108;
                    firstX = 111;
                    secondX = 641;
                    firstText = SelectedKiris.AksL;
                    secondText = SelectedKiris.AksR;
                    break;
                // Layout 1 shows only AksR, and layout 2 shows only AksL. In both, the second text
                // keeps its default and is drawn at x 0.
                case 1:
                    titleX = 152;
                    titleY = s ? 119 : 110;
                    firstX = 351;
                    firstText = SelectedKiris.AksR;
                    break;
                case 2:
                    titleX = 668;
                    titleY = s ? 119 : 110;
                    firstX = 468;
                    firstText = SelectedKiris.AksL;
                    break;
                case 3:
                    titleX = 44;
                    titleY = 109;
                    firstX = 100;
                    secondX = 632;
                    firstText = SelectedKiris.AksL;
                    secondText = SelectedKiris.AksR;
                    break;
                case 4:
                    titleX = 793;
                    titleY = 109;
                    firstX = 190;
                    secondX = 722;
                    firstText = SelectedKiris.AksL;
                    secondText = SelectedKiris.AksR;
                    break;
            }

            // The title goes through DicHelpers.DrawText, while the two axis texts use
            // Graphics.DrawString with explicit float coordinates.
            DicHelpers.DrawText<string, Font, Brush, Graphics, StringFormat>(h, title, font, brush, titleX, titleY, format, 812, 817);
            h.DrawString(firstText, font, brush, (float)firstX, (float)firstY, format);
            h.DrawString(secondText, font, brush, (float)secondX, (float)secondY, format);
        }

        /// <summary>
        /// Returns false at the first failed check without telling the user. Values accepted before
        /// that point stay written into EditedItem.
        /// </summary>
        private bool ValidateInputs()
        {
            if (KirisMessages.GetSelectedItem<ComboBox>(axisComboBox2, 'ʝ', 747) == null)
                return false;

            // The combo box selection is read a second time, after the null check, and stored as a
            // string in EditedItem.MainAxis.
            EditedItem.MainAxis = fCopyMainAxis.ToStringOrNull<object>(KirisMessages.GetSelectedItem<ComboBox>(axisComboBox2, 'Ʃ', 479), 3, 23);

            // The null test on GroupFilter comes before ContainsText, so ContainsText is never
            // given a null filter.
            if (GroupFilter == null)
                return false;
            if (KirisMessages.ContainsText<string, string>(GroupFilter, LookupCachedString(26551020, typeof(Section.BlockHost), 5), 491, 461))
                return false;

            EditedItem.Grup = GroupFilter;
            // Elev has no range check, so a zero or negative elevation is accepted.
            EditedItem.Elev = ControlHelpers.GetTextBoxReal<TextBox>(axisSettings.ElevationTextBox, 'ˆ', 'ʆ');
            EditedItem.b = ControlHelpers.GetTextBoxReal<TextBox>(axisSettings.WidthTextBox, 'ŵ', 'ĵ');
            // The test is <= 0, so a value of 0 is rejected while 0.5 passes. The same rule holds
            // for h below.
            if (EditedItem.b <= 0d)
                return false;

            EditedItem.h = ControlHelpers.GetTextBoxReal<TextBox>(valueTextBox, 'ȑ', 'ɑ');
            if (EditedItem.h <= 0d)
                return false;

            // BenzerAdet must be at least 1. For example, 1 passes and 0 or any negative count
            // fails.
            EditedItem.BenzerAdet = Braviro.Acad.XStr.getInt(valueTextBox2);
            return EditedItem.BenzerAdet >= 1;
        }

        /// <summary>
        /// Runs the same checks in the same order as ValidateInputs. On each failure it shows a
        /// message box, and for the three number fields it also selects that field's text and
        /// focuses it so the user can retype straight away.
        /// </summary>
        private bool ValidateAndSave()
        {
            if (KirisMessages.GetSelectedItem<ComboBox>(axisComboBox2, 'ʉ', 767) == null)
            {
                KirisHelper.ShowMessageBox<string, string>(cmdKiris.DecodeString(null, '\u0002', 660539735, 6), cmdKiris.DecodeString(null, 'l', 660540271, 4), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 36, 125);
                return false;
            }

            EditedItem.MainAxis = fCopyMainAxis.ToStringOrNull<object>(KirisMessages.GetSelectedItem<ComboBox>(axisComboBox2, '\u00A0', 214), 907, 927);

            // The || short-circuits, so ContainsText runs only when GroupFilter is not null. Both
            // the null case and the contains case share one message.
            if (GroupFilter == null || KirisMessages.ContainsText<string, string>(GroupFilter, LookupCachedString(26551023, typeof(AksClosure), 6), 811, 781))
            {
                KirisHelper.ShowMessageBox<string, string>(cmdKiris.DecodeString(null, 'Á', 660537948, 8), cmdKiris.DecodeString(null, '\n', 660540265, 2), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 298, 371);
                return false;
            }

            EditedItem.Grup = GroupFilter;
            EditedItem.Elev = ControlHelpers.GetTextBoxReal<TextBox>(axisSettings.ElevationTextBox, 'ʑ', 'ˑ');
            EditedItem.b = ControlHelpers.GetTextBoxReal<TextBox>(axisSettings.WidthTextBox, '̻', 'ͻ');
            // A rejected b leaves Grup and Elev already written into EditedItem, because those
            // assignments run before this check.
            if (EditedItem.b <= 0d)
            {
                ShowMessageDialog<string, string>(LookupCachedString(26551188, typeof(ControlHelpers), 0), cmdKiris.DecodeString(null, 'ä', 660540259, 8), 54, 16);
                fLisans.SelectAllText<TextBoxBase>(axisSettings.WidthTextBox, 'Ȧ', 'ȩ');
                BeamPrompts.TryFocusControl<Control>(axisSettings.WidthTextBox, 'Ǚ', 'Ɛ');
                return false;
            }

            EditedItem.h = ControlHelpers.GetTextBoxReal<TextBox>(valueTextBox, 'Ă', 'ł');
            if (EditedItem.h <= 0d)
            {
                ShowMessageDialog<string, string>(LookupCachedString(26551184, typeof(Selectors), 4), cmdKiris.DecodeString(null, '\u0014', 660540268, 7), 48, 22);
                fLisans.SelectAllText<TextBoxBase>(valueTextBox, 'Ǫ', 'ǥ');
                valueTextBox.Focus();
                return false;
            }

            EditedItem.BenzerAdet = Braviro.Acad.XStr.getInt(valueTextBox2);
            // This is the last check. Only when every earlier check has passed is EditedItem fully
            // filled from the form.
            if (EditedItem.BenzerAdet < 1)
            {
                MessageBox.Show(LookupCachedString(26551196, typeof(KirisFilter), 8), cmdKiris.DecodeString(null, '\u0092', 660540267, 0));
                valueTextBox2.SelectAll();
                valueTextBox2.Focus();
                return false;
            }

            // Reaching this point means MainAxis, Grup, Elev, b, h and BenzerAdet have all been
            // written into EditedItem.
            return true;
        }
    }
}
