/*
 * Builds drawing content for a beam reinforcement form. It places a dimension for a bar that runs
 * across the support between two neighbouring beams, and it finds a beam's neighbour by axis order
 * or by name. It also moves beam state between the form and its axis settings, turns stored points
 * into paired horizontal dimensions, and draws the support preview image. The neighbour lookups
 * first locate the target axis in the axis list, then search the beam list with a predicate from a
 * helper object that holds the target, the list and the index. All drawn sizes are multiplied by
 * axisSettings.Scale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Braviro.Acad;
using LANTAVO.Main;
namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// Adds two points to points, placed left and right of the left beam's right axis
        /// (left.AksR). Each offset is the section height divided by altitudeIl, plus a support
        /// width and a gap. Both points are rounded together, then shifted left as one pair, and a
        /// dimension is drawn from the shifted start to the right beam's left face. The rebar is
        /// only passed on to TryAssignSystem.
        /// </summary>
        private void LayoutDimensions(CKiris left, CKiris right, ref CDemir rebar, double level, ref Point2dCollection points)
        {
            double x = 0.0;
            double y = 0.0;
            double width = 0.0;
            double gap = 0.0;
            Point3d start = default(Point3d);
            Point3d end = default(Point3d);
            Point2d point = default(Point2d);
            this.TryAssignSystem(right, DemirTipi.AltIlave, ref rebar, Dir.Left);
            // Bar height is the left beam's bottom raised by the cover, so level 0, h 50 and cover
            // 3 give y = -47.
            y = level - left.h + this.axisSettings.Cover;
            width = this.ComputeSectionHeight(left) / this.altitudeIl + left.S1BR;
            // The width is divided by Scale before the gap is computed, and the gap is multiplied
            // back, so the gap is found in unscaled units.
            gap = KirisHelper.ComputeProperLengthGap(width / this.axisSettings.Scale, 5, false, 120, 53) * this.axisSettings.Scale;
            width += gap;
            x = this.axisSettings.AxisPositions[left.AksR] - width;
            points.Add(new Point2d(x, y));
            width = this.ComputeSectionHeight(right) / this.altitudeIl + right.S2BL;
            gap = KirisHelper.ComputeProperLengthGap(width / this.axisSettings.Scale, 5, false, 91, 22) * this.axisSettings.Scale;
            width += gap;
            // The second point is measured from the same axis as the first (left.AksR), so the two
            // points straddle that one axis.
            x = this.axisSettings.AxisPositions[left.AksR] + width;
            points.Add(new Point2d(x, y));
            KirisHelper.TryRoundBarLength(ref points, this.axisSettings.Scale, true, Dir.LeftRight, 951, 946);
            double axisX = this.axisSettings.AxisPositions[right.AksL];
            point = points[0];
            width = axisX - point.X;
            // The shift is based on the distance from the right beam's left axis to the start
            // point, and goes through the same unscaled gap calculation.
            width = KirisHelper.ComputeProperLengthGap(width / this.axisSettings.Scale, 5, false, 53, 120) * this.axisSettings.Scale;
            // A zero or negative shift leaves both points where they were.
            if (width > 0.0)
            {
                point = points[0];
                points[0] = new Point2d(point.X - width, point.Y);
                point = points[1];
                points[1] = new Point2d(point.X - width, point.Y);
            }
            point = points[0];
            // The dimension line sits 5 scale units below the bar. Its end stays at the right
            // beam's left face (axis minus S1BL) and does not move with the shifted points.
            start = new Point3d(point.X, y - 5.0 * this.axisSettings.Scale, 0.0);
            end = new Point3d(this.axisSettings.AxisPositions[right.AksL] - right.S1BL, y - 5.0 * this.axisSettings.Scale, 0.0);
            addDim(cmdKiris.DecodeString(null, 'ò', 660539869, 7), ProjectGlobals.LAYS[LayName.Dim], null, start, end, 15.0 * this.axisSettings.Scale, false, false);
        }
        /// <summary>
        /// Returns null both when no beam matches and when the matched beam's name is found in
        /// this.axisSettings.LastBeam.Name, so callers cannot tell the two cases apart.
        /// </summary>
        private CKiris FindKirisByName(CKiris kiris)
        {
            KirisForm.KirisFilter filter = new KirisForm.KirisFilter();
            filter.Kiris = kiris;
            ICloneable result = null;
            int index = -1;
            index = this.selectedKirises.FindIndex(new Predicate<CKiris>(filter.MatchesLeftKirisRight));
            if (index < 0)
            {
                return null;
            }
            if (KirisMessages.ContainsText<string, string>(filter.Kiris.Name, this.axisSettings.LastBeam.Name, 418, 388))
            {
                return null;
            }
            result = this.selectedKirises[index];
            return result as CKiris;
        }
        /// <summary>
        /// Returns true with found set only when the axis exists, has a following axis, and a beam
        /// matches MatchesNextItemName while the finder's index still points at the axis.
        /// </summary>
        private bool FindMatchingKiris(List<CAks> axes, CAks axis, List<CKiris> kirises, ref CKiris found)
        {
            KirisForm.AksFinder finder = new KirisForm.AksFinder();
            finder.Target = axis;
            finder.Items = axes;
            finder.Index = -1;
            found = null;
            finder.Index = finder.Items.FindIndex(new Predicate<CAks>(finder.MatchesTarget));
            if (finder.Index < 0)
            {
                return false;
            }
            // This requires an axis after the match: an axis at index 2 in a list of 3 gives 4 >
            // 3, so the method returns false.
            if (finder.Index + 2 > finder.Items.Count)
            {
                return false;
            }
            finder.Index = kirises.FindIndex(new Predicate<CKiris>(finder.MatchesNextItemName));
            if (finder.Index < 0)
            {
                return false;
            }
            found = kirises[finder.Index];
            return true;
        }
        /// <summary>
        /// Mirrors FindMatchingKiris, but looks for the beam tied to the preceding axis through
        /// MatchesPreviousItemName.
        /// </summary>
        private bool FindPairedKiris(List<CAks> axes, CAks axis, List<CKiris> kirises, ref CKiris found)
        {
            KirisForm.AksSearch search = new KirisForm.AksSearch();
            search.Target = axis;
            search.Items = axes;
            search.Index = -1;
            found = null;
            search.Index = search.Items.FindIndex(new Predicate<CAks>(search.MatchesTargetName));
            if (search.Index < 0)
            {
                return false;
            }
            // The first axis (index 0) has no predecessor, so the search stops here.
            if (search.Index - 1 < 0)
            {
                return false;
            }
            search.Index = kirises.FindIndex(new Predicate<CKiris>(search.MatchesPreviousItemName));
            if (search.Index < 0)
            {
                return false;
            }
            found = kirises[search.Index];
            return true;
        }
        /// <summary>
        /// Pulls the first and last beams out of the settings and pushes the current beam into
        /// them. It saves MinOffset in SavedMinOffset.
        /// </summary>
        private void CopyAxisSettings()
        {
            this.firstKiris = this.axisSettings.FirstBeam;
            this.rightKiris = this.axisSettings.LastBeam;
            this.axisSettings.CurrentKiris = this.currentKiris;
            this.axisSettings.SavedMinOffset = this.axisSettings.MinOffset;
        }
        /// <summary>
        /// Reverses CopyAxisSettings for the beam fields. SavedMinOffset is reset to zero rather
        /// than copied back into MinOffset.
        /// </summary>
        private void ApplyAxisSettings()
        {
            this.axisSettings.FirstBeam = this.firstKiris;
            this.axisSettings.LastBeam = this.rightKiris;
            this.currentKiris = this.axisSettings.CurrentKiris;
            this.axisSettings.SavedMinOffset = 0.0;
        }
        /// <summary>
        /// Orders points by ascending X; AddPointDimensions uses it for sorting.
        /// </summary>
        private int CompareByX(Point3d first, Point3d second)
        {
            return first.X.CompareTo(second.X);
        }
        /// <summary>
        /// Dimensions neighbouring end points in pairs. All of them sit at the Y of the leftmost
        /// point after sorting, so X values 0, 10, 20, 30 give dimensions 0–10 and 20–30.
        /// </summary>
        private void AddPointDimensions()
        {
            double level = 0.0;
            if (this.endPoints.Count < 2)
            {
                return;
            }
            string name = cmdKiris.DecodeString(null, 'á', 660539870, 4);
            string layerName = ProjectGlobals.LAYS[LayName.Dim];
            // An odd count draws nothing, so that no point is left without a partner.
            if (this.endPoints.Count % 2 > 0)
            {
                return;
            }
            this.endPoints.Sort(new Comparison<Point3d>(this.CompareByX));
            Point3d point3d = this.endPoints[0];
            level = point3d.Y;
            for (int i = 0; i + 1 <= this.endPoints.Count; i += 2)
            {
                point3d = this.endPoints[i];
                Point3d pt = new Point3d(point3d.X, level, 0.0);
                point3d = this.endPoints[i + 1];
                Point3d pt2 = new Point3d(point3d.X, level, 0.0);
                addDim(name, layerName, null, pt, pt2, 7.5 * this.axisSettings.Scale, true, false);
            }
        }
        /// <summary>
        /// Unlike AddPointDimensions, this keeps the stored order of the points. Each pair takes
        /// the Y of its first point and is drawn from the second point to the first.
        /// </summary>
        private void AddPairedDimensions()
        {
            if (this.startPoints.Count < 2)
            {
                return;
            }
            string name = cmdKiris.DecodeString(null, '?', 660539865, 3);
            string layerName = ProjectGlobals.LAYS[LayName.Dim];
            double level = 0.0;
            if (this.startPoints.Count % 2 > 0)
            {
                return;
            }
            for (int i = 0; i + 1 <= this.startPoints.Count; i += 2)
            {
                Point3d point3d = this.startPoints[i];
                level = point3d.Y;
                point3d = this.startPoints[i + 1];
                Point3d pt = new Point3d(point3d.X, level, 0.0);
                point3d = this.startPoints[i];
                Point3d pt2 = new Point3d(point3d.X, level, 0.0);
                addDim(name, layerName, null, pt, pt2, 7.5 * this.axisSettings.Scale, true, false);
            }
        }
        /// <summary>
        /// Clears the seat preview by giving it a null image.
        /// </summary>
        private void UpdatePreview()
        {
            SetPictureImage<Image, PictureBox>(this.axisSettings.SeatPicture, null, 'S', 89);
        }
        /// <summary>
        /// Chooses the preview from the selected beam's support types and sets a case number that
        /// every Draw call uses. The checks run in order: a console on the left wins over one on
        /// the right. Case -1 means no beam is selected, and case 0 is the fallback.
        /// </summary>
        private void DrawSeatImages()
        {
            Bitmap image = null;
            int seatCase = -1;
            if (this.SelectedKiris == null)
            {
                image = Resources2.CharTable.Graphic29;
                seatCase = -1;
            }
            else if (this.SelectedKiris.MesnL == OturmaTipi.Console)
            {
                image = Resources2.CharTable.Graphic26;
                seatCase = 1;
            }
            else if (this.SelectedKiris.MesnR == OturmaTipi.Console)
            {
                image = Resources2.CharTable.Graphic27;
                seatCase = 2;
            }
            else if (this.SelectedKiris.MesnL == OturmaTipi.Left && this.SelectedKiris.MesnR == OturmaTipi.Middle)
            {
                image = Resources2.CharTable.Graphic28;
                seatCase = 3;
            }
            else if (this.SelectedKiris.MesnL == OturmaTipi.Middle && this.SelectedKiris.MesnR == OturmaTipi.Right)
            {
                image = Resources2.CharTable.Graphic30;
                seatCase = 4;
            }
            else
            {
                image = Resources2.CharTable.Graphic29;
                seatCase = 0;
            }
            SetPictureImage<Image, PictureBox>(this.axisSettings.SeatPicture, image, 'ǈ', 450);
            // The graphics object draws straight into the bitmap already assigned to the picture
            // box, so the labels appear on that same image.
            Graphics graphics = Graphics.FromImage(image);
            DrawSubtitle(seatCase, graphics, false);
            DrawElevation(seatCase, graphics);
            DrawLabel(seatCase, graphics, false);
            DrawValueText(seatCase, graphics);
            DrawMeasuredText(seatCase, graphics);
            DrawEtrLabels(seatCase, graphics);
            DrawRotatedLabel(seatCase, graphics, false);
        }
    }
}
