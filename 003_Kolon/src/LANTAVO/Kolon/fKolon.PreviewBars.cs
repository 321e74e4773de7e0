/*
 * Builds and paints a preview of a column cross-section centred on the point (150,150), using the
 * shared model, its pixel size model.PixelWidth/PixelHeight and the shared scale. BuildLines fills
 * the Lines list with division lines and BuildBars fills model.Items with markers around the
 * section's perimeter. DrawLines, DrawBars, PaintNextPiece and DrawColumnOutline only paint what
 * those lists and the model already hold, so the build methods must run before painting. The two
 * reset methods change marker status, and DrawBars maps each status to a colour.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using Properties;
using LANTAVO.Main;


namespace LANTAVO.Kolon
{
    public partial class fKolon : Form
    {
        #region METODE

        /// <summary>
        /// True only for Top and Bottom markers; Corner, Left and Right markers give false.
        /// </summary>
        private bool CanPlaceBar(CDonati x)
        {
            return (x.Pos == ColBarPos.Top || x.Pos == ColBarPos.Bottom);
        }

        /// <summary>
        /// Fills a rectangle for the next piece, sized NextA by NextB divided by scale and centred
        /// on (150,150), shifted by NextXDif and NextYDif.
        /// </summary>
        private void PaintNextPiece(Graphics grp)
        {

            // The outline of the column above is drawn only when the section changes above (Boyut).
            if (model.ProjectIndex.Ust != KolonOturma.Boyut) return;

            float boundary_width = (float)(model.ProjectIndex.NextA / scale),
                boundary_height = (float)(model.ProjectIndex.NextB / scale),
                boundary_x_displacement = (float)(model.ProjectIndex.NextXDif / scale),
                boundary_y_displacement = (float)(model.ProjectIndex.NextYDif / scale);

            // The y offset is subtracted because screen y grows downward, so a positive NextYDif
            // moves the rectangle up. Example: NextA=300, scale=2 gives width 150; with
            // NextXDif=0, x0 = 150-75 = 75.
            float boundary_x_0 = 150 - boundary_width / 2 + boundary_x_displacement,
                boundary_y_0 = 150 - boundary_height / 2 - boundary_y_displacement;

            Brush brs = new SolidBrush(Resources2.ToColor(40, Resources2.GetNamedColor(174, 'ò'), 120, 89));
            grp.FillRectangle(brs, boundary_x_0, boundary_y_0, boundary_width, boundary_height);
        }

        private void DrawLines(Graphics grp)
        {
            // Each line carries its own alpha, colour and width, so a new pen is built for every
            // line.
            foreach (CLine o in Lines)
            {
                Pen pen = new Pen(Resources2.ToColor(o.alpha, o.col, 80, 113), (float)o.wd);
                grp.DrawLine(pen, (float)o.x1, (float)o.y1, (float)o.x2, (float)o.y2);
            }
        }

        /// <summary>
        /// Copies only the style fields; the caller sets the coordinates.
        /// </summary>
        private void CopyLineStyle(CLine x, ref CLine y)
        {
            y.alpha = x.alpha;
            y.col = x.col;
            y.wd = x.wd;
        }

        /// <summary>
        /// The template x supplies only style; its coordinates are overwritten here. Lines is
        /// cleared first, so a non-positive A or B leaves it empty and nothing is drawn.
        /// </summary>
        private void BuildLines(CLine x)
        {
            int divisions;

            Lines.Clear();

            if (model.ProjectIndex.A <= 0) return;

            if (model.ProjectIndex.B <= 0) return;

            float colDisplacement = 0;

            divisions = model.ProjectIndex.DivX;
            // Only a positive count matches the case, so zero or negative DivX adds no vertical
            // lines.
            switch (divisions)
            {
                case > 0:
                    float origin_x = 150 - model.PixelWidth / 2;
                    x.y1 = 150 - model.PixelHeight / 2;
                    x.y2 = x.y1 + model.PixelHeight;

                    // Spacing splits A into DivX+1 equal parts and converts to pixels. Example:
                    // A=400, DivX=3, scale=2 gives 100/2 = 50, so lines sit at origin_x+50, +100
                    // and +150 and span the full pixel height.
                    colDisplacement = (float)model.ProjectIndex.A / (divisions + 1);
                    colDisplacement = (float)(colDisplacement / scale);

                    int j = 0;
                    while (j < divisions)
                    {
                        CLine vgrd = new CLine();
                        CopyLineStyle(x, ref vgrd);
                        vgrd.y1 = x.y1;
                        vgrd.y2 = x.y2;
                        vgrd.x1 = origin_x + colDisplacement * (j + 1);
                        vgrd.x2 = vgrd.x1;
                        Lines.Add(vgrd);
                        j++;
                    }
                    break;
            }

            divisions = model.ProjectIndex.DivY;
            switch (divisions)
            {
                case > 0:
                    float origin_y = 150 - model.PixelHeight / 2;
                    x.x1 = 150 - model.PixelWidth / 2;
                    x.x2 = x.x1 + model.PixelWidth;

                    // Same scheme for horizontal lines using B and DivY; colDisplacement is reused
                    // from the vertical pass.
                    colDisplacement = (float)model.ProjectIndex.B / (divisions + 1);
                    colDisplacement = (float)(colDisplacement / scale);

                    int j = 0;
                    while (j < divisions)
                    {
                        CLine hgrd = new CLine();
                        CopyLineStyle(x, ref hgrd);
                        hgrd.x1 = x.x1;
                        hgrd.x2 = x.x2;
                        hgrd.y1 = origin_y + colDisplacement * (j + 1);
                        hgrd.y2 = hgrd.y1;
                        Lines.Add(hgrd);
                        j++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Places markers inset from the section's pixel rectangle, first along the top and bottom
        /// rows and then down the left and right sides. model.Items is rebuilt from scratch on each
        /// call.
        /// </summary>
        private void BuildBars()
        {
            model.Items.Clear();

            // X dir
            if (model.ProjectIndex.A <= 0) return;

            // Y dir
            if (model.ProjectIndex.B <= 0) return;
            // Markers sit 16 pixels inside each edge of the pixel rectangle.
            int area = 16;
            // 1. get concrete boundary
            // 2. get distance between bar:
            float w_bd = model.PixelWidth - 2 * area,
                h_bd = model.PixelHeight - 2 * area;

            // 3. distance center to center per bar:
            float bar_dist_w = w_bd / (model.ProjectIndex.BarXRep - 1),
                bar_dist_h = h_bd / (model.ProjectIndex.BarYRep - 1);

            // 4. get 4 base coords:

            float x1 = 150 - model.PixelWidth / 2 + area,
                y1 = 150 - model.PixelHeight / 2 + area,
                x2 = 150 + model.PixelWidth / 2 - area,
                y2 = 150 + model.PixelHeight / 2 - area;

            // 5. grid

            model.Items.Clear();
            // Columns is cleared here as well, alongside the markers.
            Columns.Clear();

            float x0 = x1;
            // Each pass adds one top marker at y1 and one bottom marker at y2, giving 2*BarXRep
            // markers. The first and last of each row are corners, marked Covered. The rest get
            // Top or Bottom with No set to the index.
            for (int i = 0; i < model.ProjectIndex.BarXRep; i++)
            {
                CDonati x = new CDonati();
                x.x = x0;
                x.y = y1;

                if (i == 0)
                {
                    x.Stat = ColBarStat.Covered;
                    x.Pos = ColBarPos.Corner;
                }
                else if (i == model.ProjectIndex.BarXRep - 1)
                {
                    x.Stat = ColBarStat.Covered;
                    x.Pos = ColBarPos.Corner;
                }
                else
                {
                    x.Pos = ColBarPos.Top;
                    x.No = i;
                }

                model.Items.Add(x);

                x = new CDonati();
                x.x = x0;
                x.y = y2;

                if (i == 0)
                {
                    x.Stat = ColBarStat.Covered;
                    x.Pos = ColBarPos.Corner;
                }
                else if (i == model.ProjectIndex.BarXRep - 1)
                {
                    x.Stat = ColBarStat.Covered;
                    x.Pos = ColBarPos.Corner;
                }
                else
                {
                    x.Pos = ColBarPos.Bottom;
                    x.No = i;
                }

                model.Items.Add(x);
                x0 = x0 + bar_dist_w;
            }

            // Starts one step below the top row, and the loop runs BarYRep-2 times, so the side
            // markers skip the corners already placed. Example: BarYRep=4 adds pairs at y1+d and
            // y1+2d, numbered 1 and 2. With BarYRep of 2 or less, no side markers are added.
            float y0 = y1 + bar_dist_h;

            for (int i = 0; i < model.ProjectIndex.BarYRep - 2; i++)
            {
                CDonati x = new CDonati();
                x.x = x1;
                x.y = y0;
                x.Pos = ColBarPos.Left;
                x.No = i + 1;
                model.Items.Add(x);
                x = new CDonati();
                x.x = x2;
                x.y = y0;
                x.Pos = ColBarPos.Right;
                x.No = i + 1;
                model.Items.Add(x);
                y0 = y0 + bar_dist_h;
            }
        }

        /// <summary>
        /// Returns hovered markers to NoStatus and leaves Selected and Covered markers unchanged.
        /// </summary>
        private void ResetActiveBars()
        {
            foreach (CDonati x in model.Items)
            {
                if (x.Stat == ColBarStat.Hoover)
                {
                    x.Stat = ColBarStat.NoStatus;
                }
            }
        }

        /// <summary>
        /// Clears only the Selected status and leaves hover and Covered markers as they are.
        /// </summary>
        private void ResetBarStatusTwo()
        {
            foreach (CDonati x in model.Items)
            {
                if (x.Stat == ColBarStat.Selected)
                {
                    x.Stat = ColBarStat.NoStatus;
                }
            }
        }

        private void DrawBars(Graphics grp)
        {
            if (model.ProjectIndex.A <= 0) return;

            if (model.ProjectIndex.B <= 0) return;

            // Each marker is a filled circle with a radius of 6 pixels.
            int r = 6;
            int diameter = 2 * r;
            int alpha = 255;
            Color col = Resources2.GetNamedColor(65, '\u001C');

            foreach (CDonati x in model.Items)
            {
                // A status with no case here keeps the colour and alpha left from the previous
                // marker, or the initial values for the first one.
                switch (x.Stat)
                {
                    case ColBarStat.NoStatus:
                        col = Resources2.GetNamedColor(169, 'ô');
                        alpha = 150;
                        break;
                    case ColBarStat.Hoover:
                        col = Resources2.GetNamedColor(348, 'Ă');
                        alpha = 175;
                        break;
                    case ColBarStat.Selected:
                        col = Resources2.GetNamedColor(555, 'ɴ');
                        alpha = 255;
                        break;
                    case ColBarStat.Covered:
                        col = Resources2.GetNamedColor(12, 'Q');
                        alpha = 255;
                        break;
                }
                Brush brs = new SolidBrush(Resources2.ToColor(alpha, col, 857, 888));
                // Subtracting r moves the bounding box so the circle is centred on the marker's
                // coordinates.
                grp.FillEllipse(brs, x.x - r, x.y - r, (float)diameter, (float)diameter);
            }
        }

        /// <summary>
        /// Draws an outline around the markers in x.Dnts. It first takes their bounding box, then
        /// builds a polyline through points 6 pixels outside the midpoint of each side, with a
        /// short stem at the top. Dnts must not be empty, because LINQ Min and Max throw on an
        /// empty sequence.
        /// </summary>
        private void DrawColumnOutline(Graphics grp, CColEtr x)
        {
            int min_x = (int)x.Dnts.Min((CDonati c) => c.x),// select Min(x.x) from x.dnts
                min_y = (int)x.Dnts.Min((CDonati c) => c.y),
                max_x = (int)x.Dnts.Max((CDonati c) => c.x),
                max_y = (int)x.Dnts.Max((CDonati c) => c.y);

            // Integer division, so odd sums round toward zero. min_x=10 and max_x=15 give midX=12.
            int midX = (max_x + min_x) / 2,
                midY = (min_y + max_y) / 2,
                midStrX = midX,
                midStrY = midY;

            // points is a shared field and is cleared so that only this outline is drawn.
            points.Clear();

            const int dist = 6;

            // 1
            int pt1_x = midStrX - dist,
                pt1_y = min_y + 15;
            points.Add(new Point(pt1_x, pt1_y));

            // 2
            pt1_y = pt1_y - 18;
            points.Add(new Point(pt1_x, pt1_y));

            // 3
            pt1_x = pt1_x + 3;
            pt1_y = pt1_y - 3;
            points.Add(new Point(pt1_x, pt1_y));

            // 4
            pt1_x = pt1_x + 6;
            points.Add(new Point(pt1_x, pt1_y));

            // 5
            pt1_x = max_x + 6;
            pt1_y = midStrY - 3;
            points.Add(new Point(pt1_x, pt1_y));

            // 6
            pt1_y = pt1_y + 6;
            points.Add(new Point(pt1_x, pt1_y));

            // 7
            pt1_x = midX + 3;
            pt1_y = max_y + 6;
            points.Add(new Point(pt1_x, pt1_y));

            // 8
            pt1_x = pt1_x - 6;
            points.Add(new Point(pt1_x, pt1_y));

            // 9
            pt1_x = min_x - 6;
            pt1_y = midStrY + 3;
            points.Add(new Point(pt1_x, pt1_y));

            // 10
            pt1_y = pt1_y - 6;
            points.Add(new Point(pt1_x, pt1_y));

            // 11
            pt1_x = midX - 3;

            // 12 -> start
            pt1_y = min_y - 6;
            points.Add(new Point(pt1_x, pt1_y));
            // 13
            pt1_x = pt1_x + 6;
            points.Add(new Point(pt1_x, pt1_y));
            // 14
            pt1_x = pt1_x + 3;
            pt1_y = pt1_y + 3;
            points.Add(new Point(pt1_x, pt1_y));
            // 15
            pt1_y = pt1_y + 15;
            points.Add(new Point(pt1_x, pt1_y));
            // 16
            Pen pen = new Pen(Resources2.GetNamedColor(132, 'ß'), 2);
            // DrawLines draws an open polyline, so the two stem ends are not joined.
            grp.DrawLines(pen, points.ToArray());
        }

        #endregion METODE
    }
}
