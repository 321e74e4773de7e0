/*
 * Builds span-bar reinforcement polylines and their dimensions for the KirisForm beam drawing.
 * DrawBeamDimensions and DrawDimensionRow each append bar points to the caller's
 * Point2dCollection. The points come from axis positions, side widths, cover and bar diameter, and
 * Poz.roundBarLength rounds them. The first bar then gets a dimension straight away, and other
 * bars push their label point into endPoints. Both methods also add the beams they touch to
 * selectedBeams. CanPlaceDimension is a yes/no test of bar size against the beam's left side
 * widths, and DrawLeaderAnnotation adds a balloon with a leader on the reinforcement label layer.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;

using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// Builds up to four points: a start on the top cover line, an end over the next beam or
        /// this beam's face, an optional vertical drop and an optional hook. points[1] and
        /// points[2] are indexed directly, so the collection is expected to be empty on entry.
        /// </summary>
        void DrawBeamDimensions(CKiris beam, CKiris nextBeam, ref CDemir bar, double top, ref Point2dCollection points, bool isFirst = false, bool useOwnBeam = true)
        {
            // Both units are project factors times 0.1 and the drawing scale; offset below is the
            // chosen diameter count times barUnit.
            double barUnit = LANTAVO.Main.ProjectGlobals.CurrentProject.AderA * 0.1 * axisSettings.Scale;
            double anchorUnit = LANTAVO.Main.ProjectGlobals.CurrentProject.AderU_1 * 0.1 * axisSettings.Scale;

            // mode 2 adds a vertical drop at the end point and mode 1 ends the bar straight; mode
            // stays 2 whenever nextBeam is given.
            int mode = 2;
            bool onSupport = false;
            Point2d anchor = Point2d.Origin;
            string dimStyleName = cmdKiris.DecodeString(null, '<', 660539866, 0);
            string layerName = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Dim];

            TryAssignSystem(beam, DemirTipi.Aciklik, ref bar, Dir.None);
            int diameterCount = ChooseDiameter(beam, DemirTipi.Aciklik);
            double offset = diameterCount * barUnit;

            double x;
            double y = top - axisSettings.Cover;
            double width = 0.0;
            double height;
            double length;

            // A first bar starts one diameter inside beam's right-side face; otherwise it starts
            // at the section centre of the own or next beam, shifted left by half the offset.
            if (isFirst)
            {
                x = axisSettings.AxisPositions[beam.AksR] + beam.S2BR - bar.Dia * barUnit;
            }
            else if (useOwnBeam)
            {
                width = ComputeSectionHeight(beam);
                x = axisSettings.AxisPositions[beam.AksR] - beam.S1BR - width / 2d - offset / 2d;
            }
            else
            {
                width = ComputeSectionHeight(nextBeam);
                x = axisSettings.AxisPositions[nextBeam.AksR] - nextBeam.S1BR - width / 2d - offset / 2d;
            }

            points.Add(new Point2d(x, y));

            if (nextBeam != null)
            {
                selectedBeams.Add(nextBeam);
                // When the next beam sits on OturmaTipi.Left, the bar ends at that beam's length
                // minus cover, width is cleared so no anchor is computed, and the hook below is
                // skipped.
                if (nextBeam.MesnR == OturmaTipi.Left)
                {
                    onSupport = true;
                    width = 0d;
                    x = axisSettings.AxisPositions[beam.AksR] + nextBeam.L - axisSettings.Cover;
                }
                else
                {
                    selectedBeams.Add(beam);
                    if (!isFirst)
                    {
                        // A non-first bar ends at the next beam's right face minus gap, and width
                        // covers both of that beam's side widths.
                        width = nextBeam.S1BR + nextBeam.S2BR - gap;
                        x = axisSettings.AxisPositions[nextBeam.AksR] + nextBeam.S2BR - gap;
                    }
                }
                height = nextBeam.h;
            }
            else
            {
                width = beam.S1BR + beam.S2BR - gap;
                height = beam.h;
                // Without a next beam, if one diameter fits inside the side width, the bar ends
                // straight just inside the left face; otherwise it ends at the right face minus
                // gap and drops.
                if (bar.Dia * barUnit < width)
                {
                    x = axisSettings.AxisPositions[beam.AksR] - beam.S1BR + bar.Dia * barUnit;
                    mode = 1;
                }
                else
                {
                    x = axisSettings.AxisPositions[beam.AksR] + beam.S2BR - gap;
                    mode = 2;
                }
                selectedBeams.Add(beam);
            }

            points.Add(new Point2d(x, y));
            // y moves down by the clear height, height minus twice the cover, which the drop and
            // hook points use.
            y -= height - axisSettings.Cover * 2d;

            if (mode == 2)
                points.Add(new Point2d(x, y));

            // A computed anchor replaces the drop point only when width is positive.
            if (width > 0d && TryComputeAnchor(bar.Dia, anchorUnit, -1d, width, height, points[1], ref anchor))
                points[2] = anchor;
            // Example: width 30, height 50 and cover 2.5 give length 75; if Dia*anchorUnit exceeds
            // 75, a horizontal hook point is added at x - (length - width).
            length = width + height - 2d * axisSettings.Cover;

            if (bar.Dia * anchorUnit > length && !onSupport)
            {
                // The vertical part (length - width) is kept at least 1.2 diameters times scale;
                // for Dia 16 and scale 1 the minimum is 19.2, so length becomes width + 19.2.
                if (length - width < 1.2 * bar.Dia * axisSettings.Scale)
                    length = width + 1.2 * bar.Dia * axisSettings.Scale;
                points.Add(new Point2d(x - length + width, y));
            }

            Poz.roundBarLength(ref points, axisSettings.Scale, true, Dir.Down);

            Point2d point = points[0];
            // The label line sits 12.5 scale units above the start, plus 5 more when LabelOffset
            // is not positive; scale 1 and LabelOffset 0 give points[0].Y + 17.5.
            y = point.Y + 12.5 * axisSettings.Scale;
            y += axisSettings.LabelOffset > 0d ? 0d : 5d * axisSettings.Scale;

            // The first bar is dimensioned now, from its rounded start to the beam's right face,
            // and returns without recording an end point.
            if (isFirst)
            {
                point = points[0];
                Point3d start = new Point3d(point.X, y, 0d);
                Point3d end = new Point3d(axisSettings.AxisPositions[beam.AksR] + beam.S2BR, y, 0d);
                addDim(dimStyleName, layerName, null, start, end, 7.5 * axisSettings.Scale, true, false);
                return;
            }

            point = points[0];
            // Other bars only record their label position in endPoints.
            endPoints.Add(new Point3d(point.X, y, 0d));
        }

        /// <summary>
        /// Returns true only when one bar diameter is smaller than half of S1BL + S2BL and the
        /// first beam is absent or does not sit on OturmaTipi.Left.
        /// </summary>
        bool CanPlaceDimension(CKiris beam, DemirTipi type)
        {
            double barUnit;
            bool supported;

            CDemir bar = new CDemir();
            TryAssignSystem(beam, type, ref bar, Dir.None);

            double halfWidth = (beam.S1BL + beam.S2BL) / 2d;

            barUnit = LANTAVO.Main.ProjectGlobals.CurrentProject.AderA * 0.1 * axisSettings.Scale;

            supported = (axisSettings.FirstBeam == null ? false : axisSettings.FirstBeam.MesnL == OturmaTipi.Left);
            if (bar.Dia * barUnit >= halfWidth)
                return false;

            if (supported)
                return false;

            return true;
        }

        /// <summary>
        /// Draws a bar from the previous beam, or for the first row from beam's own left side, to
        /// beam's left side. It returns 1 when the bar cannot end within that side and is carried
        /// to the right side, else 0. barUnit here is halved, so 2*Dia*barUnit is one full
        /// diameter.
        /// </summary>
        int DrawDimensionRow(CKiris previousBeam, CKiris beam, ref CDemir bar, double top, ref Point2dCollection points, bool isFirst = false, bool continues = false)
        {
            double barUnit = LANTAVO.Main.ProjectGlobals.CurrentProject.AderA * 0.1 * axisSettings.Scale / 2d;

            Point3d start;
            Point3d end;
            Point2d point;

            double x;
            double y;
            double width;

            int result = 0;
            string dimStyleName = cmdKiris.DecodeString(null, 'j', 660539870, 4);
            string layerName = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Dim];

            TryAssignSystem(beam, DemirTipi.Aciklik, ref bar, Dir.None);

            int diameterCount = ChooseDiameter(beam, DemirTipi.Aciklik);

            y = top - axisSettings.Cover;

            if (isFirst)
            {
                width = ComputeSectionHeight(beam);
                x = axisSettings.AxisPositions[beam.AksL] + beam.S2BL + width / 2d + diameterCount * barUnit;
            }
            else
            {
                width = ComputeSectionHeight(previousBeam);
                x = axisSettings.AxisPositions[previousBeam.AksR] - previousBeam.S1BR - width / 2d - diameterCount * barUnit;
                selectedBeams.Add(previousBeam);
            }

            points.Add(new Point2d(x, y));

            if (!continues)
            {
                width = beam.S1BL + beam.S2BL;
                // Example: Dia*barUnit 5 and width 30 give 20 < 30, so the bar stops 10 inside the
                // left face. With width 18 it does not fit: the row becomes continuing, and an
                // extra point is added one diameter inside the left side's right face.
                if (bar.Dia * barUnit * 4d < width)
                {
                    x = axisSettings.AxisPositions[beam.AksL] - beam.S1BL + bar.Dia * barUnit * 2d;
                }
                else
                {
                    result = 1;
                    continues = true;
                    x = axisSettings.AxisPositions[beam.AksL] + beam.S2BL - bar.Dia * barUnit * 2d;
                    points.Add(new Point2d(x, y));
                }
            }

            // A continuing bar ends one diameter inside the left face of beam's right side.
            if (continues)
                x = axisSettings.AxisPositions[beam.AksR] - beam.S1BR + bar.Dia * barUnit * 2d;

            selectedBeams.Add(beam);
            points.Add(new Point2d(x, y));

            Poz.roundBarLength(ref points, axisSettings.Scale, true, Dir.Down);

            point = points[0];
            y = point.Y + 12.5 * axisSettings.Scale;

            y += axisSettings.LabelOffset > 0d ? 0d : 5d * axisSettings.Scale;

            if (isFirst)
            {
                point = points[0];
                start = new Point3d(point.X, y, 0d);
                end = new Point3d(axisSettings.AxisPositions[beam.AksL] + beam.S2BL, y, 0d);
                addDim(dimStyleName, layerName, null, start, end, 7.5 * axisSettings.Scale, true, false);
            }
            else
            {
                point = points[0];
                endPoints.Add(new Point3d(point.X, y, 0d));
            }

            // A continuing row gets a second dimension from the end region to points[1]; when
            // continues was passed in (result 0), x is first pulled back by one diameter.
            if (continues)
            {
                if (result == 0)
                    x -= bar.Dia * barUnit * 2d;
                start = new Point3d(x, y, 0d);
                point = points[1];
                end = new Point3d(point.X, y, 0d);
                addDim(dimStyleName, layerName, null, start, end, 7.5 * axisSettings.Scale, true, false);
            }

            // Only a row that was not forced to continue records points[1] as an end point.
            if (result == 0)
            {
                point = points[1];
                endPoints.Add(new Point3d(point.X, y, 0d));
            }

            return result;
        }

        /// <summary>
        /// Places a balloon and a leader for a bar at (x, y). top chooses which helper fills the
        /// leader vertices and the balloon position, and CreateBalloon receives
        /// axisSettings.LastId.
        /// </summary>
        void DrawLeaderAnnotation(double x, double y, Dir direction, Dir side, CDemir bar, bool top = true)
        {
            Point3d anchor;
            Point3d balloonPosition = Point3d.Origin;
            Point3dCollection vertices;
            Leader leader;

            IEnumerator enumerator;
            Point3d vertex;

            vertices = new Point3dCollection();
            anchor = new Point3d(x, y, 0.0);
            if (top)
            {
                CalculateTopBalloonPosition(anchor, direction, side, vertices, ref balloonPosition);
            }
            else
            {
                CalculateBottomBalloonPosition(anchor, direction, side, vertices, ref balloonPosition);
            }

            CreateBalloon(axisSettings.LastId, balloonPosition);
            leader = new Leader();

            leader.Dimscale = LANTAVO.Main.ProjectGlobals.CurrentProject.BkmTxtHt;
            leader.Dimscale = 1d;

            leader.Layer = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.DonatiTnm];
            // Copies each vertex into the leader with disposal in finally, the same as a foreach
            // over the collection.
            enumerator = vertices.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    vertex = (Point3d)enumerator.Current;
                    leader.AppendVertex(vertex);
                }
            }

            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            // Adds the leader to the current space of the active database and closes it.
            Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(leader, Braviro.Acad.Dbase.Database);
        }
    }
}
