/*
 * Builds a 300 by 300 bitmap preview of a column section, plus the input handlers that feed it.
 * Each handler parses form text boxes into model.ProjectIndex, rebuilds bars or lines, then calls
 * DrawPreview, which redraws everything from shared state: model.ProjectIndex, the Columns list of
 * ties and the points buffer. BuildColumns groups the selected bars into a tie and adds it to
 * Columns, and DrawColumns sends each tie to an outline routine chosen by its type. Division
 * counts should be set before the repetition counts are refreshed, since RefreshBarX raises each
 * repetition count to at least its division count plus two.
 */
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using LANTAVO.Main;
using Properties;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace LANTAVO.Kolon
{
    partial class fKolon
    {

        /// <summary>
        /// Writes the H, B and S values of KirL, KirR, KirT and KirB into grid rows 0 to 3 in that
        /// order, with each cell's column picked by a name resolved at run time.
        /// </summary>
        void FillGrid2()
        {
            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 6, 219061003), 0].Value = model.ProjectIndex.KirL.H;
            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219061001), 1].Value = model.ProjectIndex.KirR.H;
            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219061001), 2].Value = model.ProjectIndex.KirT.H;
            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219061005), 3].Value = model.ProjectIndex.KirB.H;

            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 5, 219060995), 0].Value = model.ProjectIndex.KirL.B;
            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 7, 219060993), 1].Value = model.ProjectIndex.KirR.B;
            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 1, 219060999), 2].Value = model.ProjectIndex.KirT.B;
            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219060994), 3].Value = model.ProjectIndex.KirB.B;

            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 3, 219061016), 0].Value = model.ProjectIndex.KirL.S;
            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 7, 219061020), 1].Value = model.ProjectIndex.KirR.S;
            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 5, 219061022), 2].Value = model.ProjectIndex.KirT.S;
            dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219061023), 3].Value = model.ProjectIndex.KirB.S;
        }
        bool BuildColumns()
        {
            // The selection is turned into a list once, so its Count can be checked before any
            // bar's Stat is changed.
            var selected = model.Items.Where(x => x.Stat == ColBarStat.Selected).ToList();
            // If no option is checked, Tip keeps the value it was constructed with.
            var etr = new CColEtr();
            if (model.OptionB.Checked) etr.Tip = ColEtrType.Ciroz;
            else if (model.OptionA.Checked) etr.Tip = ColEtrType.Etriye;
            else if (ModeRadioButton.Checked) etr.Tip = ColEtrType.Karo;

            // A cross tie (Ciroz) takes exactly two selected bars and every other type takes exactly four.
            // On a wrong count, nothing is marked or added and the method returns false.
            if (etr.Tip == ColEtrType.Ciroz)
            {
                if (selected.Count != 2)
                    return false;
                foreach (var d in selected)
                {
                    // Marking bars Covered takes them out of the selection, so the same bars
                    // are not grouped again by the next call.
                    d.Stat = ColBarStat.Covered;
                    etr.Dnts.Add(d);
                }
            }
            else
            {
                // For example, three selected bars for a stirrup return false, and all three stay
                // Selected.
                if (selected.Count != 4)
                    return false;
                foreach (var d in selected)
                {
                    d.Stat = ColBarStat.Covered;
                    etr.Dnts.Add(d);
                }
            }
            // The new tie is not drawn here; it appears on the next DrawPreview.
            Columns.Add(etr);
            return true;
        }
        void RefreshRepDisplay()
        {
            // Both repetition counts are reset to exactly divisions plus two (DivX 3 gives BarXRep
            // 5), whatever the user typed; the Y count is shown in model.WidthBox.
            model.ProjectIndex.BarXRep = model.ProjectIndex.DivX + 2;
            model.ProjectIndex.BarYRep = model.ProjectIndex.DivY + 2;
            BarXRepBox.Text = model.ProjectIndex.BarXRep.ToString();
            model.WidthBox.Text = model.ProjectIndex.BarYRep.ToString();
            BuildBars();
        }
        void RefreshBarX()
        {
            // Counts are only ever raised: a value already at or above divisions plus two is kept,
            // and its text box is left unchanged.
            if (model.ProjectIndex.BarXRep < model.ProjectIndex.DivX + 2)
            {
                model.ProjectIndex.BarXRep = model.ProjectIndex.DivX + 2;
                BarXRepBox.Text = model.ProjectIndex.BarXRep.ToString();
            }
            if (model.ProjectIndex.BarYRep < model.ProjectIndex.DivY + 2)
            {
                model.ProjectIndex.BarYRep = model.ProjectIndex.DivY + 2;
                model.WidthBox.Text = model.ProjectIndex.BarYRep.ToString();
            }
            BuildBars();
        }
        void ComputeDivisions()
        {
            // d2s is the largest allowed spacing, taken from EtrDia times a factor times 25/10.
            double d2s = model.ProjectIndex.EtrDia * AssemblyResolver.GetCmfFactor(335, 283) * 25.0 / 10;
            // Subtracting 0.01 before truncating keeps an exact multiple from adding a division: A
            // 100 with d2s 25 gives (int)3.99 = 3, not 4.
            model.ProjectIndex.DivX = (int)(model.ProjectIndex.A / d2s - 0.01);
            model.ProjectIndex.DivY = (int)(model.ProjectIndex.B / d2s - 0.01);

            ShowDivisions();

            // These lines use alpha 75 and width 6 in a named colour, and BuildLines works from
            // the new division counts.
            CLine cL = new CLine();
            cL.alpha = 75;
            cL.col = Resources2.GetNamedColor(486, '\u01BC');
            cL.wd = 6;

            BuildLines(cL);
        }
        bool ValidateAndSave2()
        {
            // The spacing limit here passes different factor arguments from ComputeDivisions.
            double d2s = model.ProjectIndex.EtrDia * AssemblyResolver.GetCmfFactor(394, 478) * 25.0 / 10;
            int iX;
            // A negative result from the text box is clamped to zero divisions.
            if ((iX = cmdKolon.GetTextBoxInt(model.ScaleBox, '\u0088', 220)) < 0) iX = 0;
            // The count is rejected if the spacing A/(iX+1) exceeds d2s: with A 100 and d2s 25, iX
            // 2 gives 33.3 and fails, while iX 3 gives 25 and passes.
            if (model.ProjectIndex.A / (iX + 1) > d2s)
            {
                PositionTooltip(model.ScaleBox);
                return false;
            }
            cmdKolon.ResourceResolver.SetVisible(Canvas, false, 364, 372);
            // X is stored and drawn before Y is checked, so a rejected Y still leaves the new DivX
            // in place.
            model.ProjectIndex.DivX = iX;
            RefreshBarX();
            DrawPreview();

            int iY;
            if ((iY = cmdKolon.GetTextBoxInt(model.OffsetBox, '\n', 94)) < 0) iY = 0;
            if (model.ProjectIndex.B / (iY + 1) > d2s)
            {
                PositionTooltip(model.OffsetBox);
                return false;
            }
            cmdKolon.ResourceResolver.SetVisible(Canvas, false, 609, 633);
            model.ProjectIndex.DivY = iY;
            // Called again so BarYRep is raised to match the new DivY.
            RefreshBarX();

            CLine cL = new CLine();
            cL.alpha = 75;
            cL.col = Color.DarkGoldenrod;
            cL.wd = 6;
            BuildLines(cL);
            DrawPreview();
            return true;
        }
        bool ParseInputs()
        {
            // Each next-piece size must be above zero and no larger than the matching A or B (with
            // A 40, 45 is rejected); the method stops at the first failure, leaving any earlier
            // accepted value stored.
            double topX = Braviro.Acad.XStr.getReal(model.DepthBox);
            if (topX <= 0d) { PositionTooltip(model.DepthBox); return false; }
            if (topX > model.ProjectIndex.A) { PositionTooltip(model.DepthBox); return false; }
            cmdKolon.ResourceResolver.SetVisible(Canvas, false, 307, 299);
            model.ProjectIndex.NextA = topX;

            double topY = Braviro.Acad.XStr.getReal(NextBBox);
            if (topY <= 0d) { PositionTooltip(NextBBox); return false; }
            if (topY > model.ProjectIndex.B) { PositionTooltip(NextBBox); return false; }
            cmdKolon.ResourceResolver.SetVisible(Canvas, false, 356, 380);
            model.ProjectIndex.NextB = topY;

            // The two offsets are stored without a range check.
            model.ProjectIndex.NextXDif = Braviro.Acad.XStr.getReal(model.AngleBox);
            model.ProjectIndex.NextYDif = Braviro.Acad.XStr.getReal(DivYBox);
            DrawPreview();
            return true;
        }
        void DrawPreview()
        {
            // A new bitmap is created on every call, so nothing from the previous image is kept.
            Image i2 = new Bitmap(300, 300);
            Graphics gr = Graphics.FromImage(i2);
            gr.TextRenderingHint =
                TextRenderingHint.SingleBitPerPixelGridFit;

            // Drawing order sets layering: later calls paint over earlier ones, so ties drawn by
            // DrawColumns end up on top.
            DrawCrosshair(gr);
            DrawLabels(gr);

            // Only the Rectangle column type draws the section. Other types show just the crosshair
            // and labels.
            if (model.ProjectIndex.Tip == KolonTipi.Rectangle)
            {
                DrawFrame(gr);
                DrawLines(gr);
                DrawKirIndicators(gr);
                DrawAxisMarks(gr);
                DrawBars(gr);
                PaintNextPiece(gr);
                DrawColumns(gr);
            }

            PreviewBox.Image = i2;
        }
        void DrawColumns(Graphics gr)
        {
            foreach (var cE in Columns)
            {
                // A tie whose type is not one of these three cases is not drawn.
                switch (cE.Tip)
                {
                    case ColEtrType.Ciroz:
                        BuildOutline(gr, cE);
                        break;
                    case ColEtrType.Etriye:
                        DrawDonatiOutline(gr, cE);
                        break;
                    case ColEtrType.Karo:
                        DrawColumnOutline(gr, cE);
                        break;
                }
            }
        }

        /// <summary>
        /// Draws a cross tie as one open seven-point polyline from bar d to bar u, bent 45 degrees
        /// as a hook at one end and running straight 20 pixels at the other; g is the offset of the
        /// tie from the bar centre.
        /// </summary>
        void BuildOutline(Graphics gr, CColEtr cE)
        {
            int g = 6;
            // This reads the first two bars, so the tie must hold at least two. BuildColumns
            // guarantees exactly two for a cross tie.
            CDonati d = cE.Dnts[0],
                u = cE.Dnts[1];
            float x, y;

            Pen p = new Pen(Resources2.GetNamedColor(859, '\u0300'), 2);
            // points is shared state, cleared here so that no vertices from an earlier tie remain.
            points.Clear();

            // The CanPlaceBar result on the first bar sets the direction. In the true case the tie
            // runs down the line x = d.x - 6 from near d.y to u.y + 3, with the hook at d and a 20
            // pixel tail at u. Otherwise it runs along y = d.y - 6 from d.x to u.x + 6, with a 20
            // pixel leg at d and the hook at u.
            if (CanPlaceBar(cE.Dnts[0]))
            {
                x = d.x + 3 + 15;
                y = d.y - 6 + 15;
                points.Add(new Point((int)x, (int)y));
                x -= 15;
                y -= 15;
                points.Add(new Point((int)x, (int)y));
                x -= g;
                points.Add(new Point((int)x, (int)y));
                x -= 3;
                y += 3;
                points.Add(new Point((int)x, (int)y));
                y = u.y + 3;
                points.Add(new Point((int)x, (int)y));
                y += 3;
                x += 3;
                points.Add(new Point((int)x, (int)y));
                x += 20;
                points.Add(new Point((int)x, (int)y));
            }
            else
            {
                x = d.x - g;
                y = d.y + 17;
                points.Add(new Point((int)x, (int)y));
                y -= 20;
                points.Add(new Point((int)x, (int)y));
                x += 3;
                y -= 3;
                points.Add(new Point((int)x, (int)y));
                x = u.x + 3;
                points.Add(new Point((int)x, (int)y));
                x += 3;
                y += 3;
                points.Add(new Point((int)x, (int)y));
                y += 6;
                points.Add(new Point((int)x, (int)y));
                x -= 15;
                y += 15;
                points.Add(new Point((int)x, (int)y));
            }
            // Both branches add seven points, which is more than the two that DrawLines needs.
            gr.DrawLines(p, points.ToArray());
        }
    }
}
