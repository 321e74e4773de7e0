/*
 * Chooses one drawing routine for a bitmap from the current position type and runs it with a
 * shared set of GDI+ drawing resources. DrawWatermark opens a Graphics on the given bitmap, builds
 * a 10-point font and a solid brush, and reads Source.PozType once. It compares that value with a
 * chain of decoded strings and passes the Graphics, bitmap, font and brush to the first routine
 * whose string matches. All three resources are created and disposed inside this method, so the
 * routines it calls draw with them but must not keep or dispose them.
 */
using System.Drawing;
using System.Windows.Forms;
using LANTAVO.Main;
using App.Icons;

namespace LANTAVO.DemMetraj
{
public partial class fBalon : Form
{
/// <summary>
/// Draws straight into b, so the caller's bitmap is changed in place and nothing is returned. A
/// null b, or an image with an indexed pixel format, makes Graphics.FromImage throw before anything
/// is drawn.
/// </summary>
void DrawWatermark(Bitmap b)
    {
        // The nested using blocks dispose the brush, then the font, then the Graphics, in reverse
        // order of creation. They do this even when a drawing routine throws, so the GDI+ objects
        // never outlive this call.
        using (Graphics graphics = Graphics.FromImage(b))
        {
            // The font family name comes from the string table, and the size of 10 is in the
            // default unit of points. Every routine below receives this one font.
            using (Font stringFont = new Font(StringTables.DecodeString(1776711405, 'r', 6, null), 10))
            {
                // The brush colour comes from LayName.PickColor. Every routine below fills with
                // this same brush, so changing it changes the colour of every layout at once.
                using (SolidBrush brush = new SolidBrush(LayName.PickColor(227, 227)))
                {
                    // Single-bit-per-pixel grid-fit rendering draws text without antialiasing.
                    // Each glyph pixel either takes the brush colour or is left untouched, so no
                    // blended edge pixels are written into the bitmap.
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;

                    // Nothing assigns this variable again before it is used, so every routine that
                    // takes a RotateFlipType receives RotateNoneFlipNone, which means no rotation
                    // and no flip.
                    RotateFlipType rotateFlipType = RotateFlipType.RotateNoneFlipNone;

                    // The position type is read once into a local, so each comparison in the chain
                    // tests the same value without reading the property again.
                    string pozType = Source.PozType;

                    // Branches are tested from top to bottom with string ==, which is ordinal and
                    // case-sensitive, and only the first match runs. If nothing matches, no
                    // routine is called and the bitmap keeps its pixels. For example, a PozType
                    // equal to the second decoded string skips DrawBalloonText and calls
                    // DrawFirstBalloon2 with the Graphics, bitmap, font, brush and the unrotated
                    // flip type. The first branch gets the Graphics but not b. DrawSecondBalloon
                    // and DrawThirdBalloon are each called once with the flip type and once
                    // without it, so which overload runs depends on the branch that matches.
                    if (pozType == RebarNative.DecodeString(10, 8, 312221288, 27))
                        DrawBalloonText(graphics, stringFont, brush);
                    else if (pozType == TableTemplate.DecodeString(963052096, null, 6))
                        DrawFirstBalloon2(graphics, b, stringFont, brush, rotateFlipType);
                    else if (pozType == StringTables.DecodeString(1776711577, 'Ç', 4, null))
                        DrawFirstBalloon(graphics, b, stringFont, brush, rotateFlipType);
                    else if (pozType == StringTables.DecodeString(1776711565, 'q', 6, null))
                        DrawSecondBalloon(graphics, b, stringFont, brush, rotateFlipType);
                    else if (pozType == StringTables.DecodeString(1776711566, 'ö', 2, null))
                        DrawBalloonLayoutThree(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711214, '\u00AD', 1, null))
                        DrawBalloonLayoutTwo(graphics, b, stringFont, brush, rotateFlipType);
                    else if (pozType == StringTables.DecodeString(1776711386, '\u0015', 7, null))
                        DrawThirdBalloon(graphics, b, stringFont, brush, rotateFlipType);
                    else if (pozType == StringTables.DecodeString(1776711182, '¾', 8, null))
                        DrawBalloonLayoutOne(graphics, b, stringFont, brush, rotateFlipType);
                    else if (pozType == StringTables.DecodeString(1776711609, '-', 8, null))
                        DrawBalloonBodyC(graphics, b, stringFont, brush, rotateFlipType);
                    else if (pozType == StringTables.DecodeString(1776711614, '½', 4, null))
                        PaintBalloonOne(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711590, 'å', 8, null))
                        DrawBalloonTwo3(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711239, '¦', 0, null))
                        DrawBalloonThree2(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711248, '\'', 3, null))
                        DrawLeftBalloon(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711252, 'Ò', 0, null))
                        DrawBalloonLower(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711262, 'Æ', 7, null))
                        DrawBalloonOne3(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711235, 'H', 1, null))
                        DrawRightBalloon(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711243, 'd', 3, null))
                        DrawSecondDiagram(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711244, '\u008F', 1, null))
                        DrawThirdDiagram(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711271, 'Ë', 6, null))
                        DrawBalloonMiddle(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711273, 'D', 3, null))
                        DrawBalloonUpper(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711274, '¾', 5, null))
                        DrawCenterBalloon(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711183, '(', 4, null))
                        PaintBalloonTwo(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711178, '\u0016', 6, null))
                        DrawFourthDiagram(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711215, 'È', 5, null))
                        DrawFirstDiagram(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711223, '\u008E', 6, null))
                        PaintBalloonThree(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711290, '©', 6, null))
                        DrawBalloonBodyB(graphics, b, stringFont, brush, rotateFlipType);
                    else if (pozType == StringTables.DecodeString(1776711376, 'û', 0, null))
                        DrawBalloonSetA(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711362, '\u0015', 4, null))
                        DrawBalloonSetB(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711369, '8', 2, null))
                        DrawBalloonTwo(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711557, '^', 3, null))
                        DrawBalloonThree(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711280, 'ò', 6, null))
                        DrawBalloonOne(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711295, '\u0088', 4, null))
                        DrawSecondBalloon(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711608, 'é', 7, null))
                        DrawThirdBalloon(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711586, 'k', 2, null))
                        DrawFourthBalloon(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711597, 'j', 8, null))
                        DrawLayoutOne(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711231, '&', 0, null))
                        DrawLayoutTwo(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711191, '=', 7, null))
                        DrawBalloonOne2(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711201, '0', 1, null))
                        DrawLayoutThree(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711193, '×', 3, null))
                        DrawBalloonTwo2(graphics, b, stringFont, brush);
                    else if (pozType == StringTables.DecodeString(1776711188, 'C', 8, null))
                        DrawBalloonBodyA(graphics, b, stringFont, brush);
                }
            }
        }
    }
}
}
