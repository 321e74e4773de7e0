/*
 * Draws the elevation view of the selected beams, axis by axis. BuildLabels gets the group of axes
 * between the first and last selected beam. At each axis it picks the beam on its left and the
 * beam on its right, fills their data, and draws outlines, name labels, dimensions and sections.
 * Heights come from axisSettings.TopElevation minus each beam's elevation, scaled by 100 and
 * axisSettings.Scale. Widths come from axisSettings.AxisPositions offset by the axis widths.
 * Cantilever (console) beams get a closed outline that ends at the beam's own length; other beams
 * span to the next axis.
 */
namespace LANTAVO.Kiris
{
    using Autodesk.AutoCAD.Geometry;
    using LANTAVO.Main;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Braviro.Acad;

    public partial class KirisForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns false if the axis group can't be built or an axis has no beam on either side,
        /// and true once every axis in the group is drawn.
        /// </summary>
        private bool BuildLabels()
        {
            // The holder's Target is the beam to the right of the current axis. Its
            // MatchesNameAgainstTarget predicate finds the axis where that beam ends.
            HeaderFontKey right = new HeaderFontKey();
            CKiris left = null;
            right.Target = null;
            double edgeX = 0.0;
            string lineLayer = ProjectGlobals.LAYS[LayName.Kiris] as string;
            string textLayer = ProjectGlobals.LAYS[LayName.KirisTxt] as string;
            string textStyle = cmdKiris.DecodeString(null, 'ë', 660539891, 7) as string;
            double textHeight = ProjectGlobals.CurrentProject.KirNameTxtHt;

            // selectedIndex is reset to 0 before the axes are walked.
            selectedIndex = 0;
            List<CAks> group = null;
            // group receives the axes spanned by the first and last selected beams. If the call
            // fails, nothing is drawn.
            if (!Utils.getGrupAkses(aksList, selectedKirises.First(), selectedKirises.Last(), ref group))
            {
                return false;
            }

            foreach (CAks aks in group)
            {
                // AksClosure holds the current axis and supplies the name-matching predicates
                // passed to the LINQ calls.
                AksClosure axis = new AksClosure();
                axis.Target = aks;

                // left and right.Target are only reassigned when a match is found. Otherwise they
                // keep the beam from an earlier axis.
                bool hasLeft = selectedKirises.Count(axis.MatchesAksRightName) > 0;
                if (hasLeft)
                {
                    left = selectedKirises.First(axis.MatchesAksRightNameChecked);
                    // The project's DblEtrType is copied onto the beam before FillKirisData runs.
                    left.DblEtrType = ProjectGlobals.CurrentProject.DblEtrType;
                }

                bool hasRight = selectedKirises.Count(axis.MatchesAksLeftName) > 0;
                if (hasRight)
                {
                    right.Target = selectedKirises.First(axis.MatchesAksLeftNameChecked);
                    right.Target.DblEtrType = ProjectGlobals.CurrentProject.DblEtrType;
                }

                // An axis with no matching beam on either side ends the whole run with false.
                // Lines already drawn for earlier axes remain.
                if (!hasLeft && !hasRight)
                {
                    return false;
                }

                // isLast marks the right beam whose name matches the last selected beam. Only that
                // beam draws the top line across the next axis below.
                bool isLast = hasRight && KirisMessages.ContainsText(right.Target.Name, selectedKirises.Last().Name, 11, 45);

                FillKirisData(ref left);
                FillKirisData(ref right.Target);

                // A positive upper width selects the S1U/S2U offsets for beam ends; zero or less
                // falls back to S1A/S2A.
                double upperWidth = aks.S1U + aks.S2U;
                double axisX = axisSettings.AxisPositions[aks.Name];
                double unitFactor = ProjectGlobals.CurrentProject.DbUnitFactor;

                double topOffset;
                // When both beams exist, a block is inserted if their width b or elevation
                // differs.
                if (hasRight && hasLeft)
                {
                    if (right.Target.b != left.b || right.Target.Elev != left.Elev)
                    {
                        TryInsertKirisBlock(right.Target);
                    }
                    // The higher elevation sets the line across the axis. For example,
                    // TopElevation 3.0 with elevations 2.5 and 2.8 uses 2.8: (3.0 - 2.8) * 100 *
                    // Scale = 20 * Scale below the base point.
                    topOffset = (axisSettings.TopElevation - (left.Elev > right.Target.Elev ? left.Elev : right.Target.Elev)) * 100.0 * axisSettings.Scale;
                }
                else
                {
                    topOffset = (axisSettings.TopElevation - (hasLeft ? left.Elev : right.Target.Elev)) * 100.0 * axisSettings.Scale;
                }

                double elevationOffset;
                double x;
                Point3d start;
                Point3d end;
                string label;

                // A cantilever on the left runs from the base point's X to the axis's left face.
                if (hasLeft && left.MesnL == OturmaTipi.Console)
                {
                    elevationOffset = (axisSettings.TopElevation - left.Elev) * 100.0 * axisSettings.Scale;
                    x = upperWidth > 0.0 ? axisX - aks.S1U : axisX - aks.S1A;
                    start = new Point3d(axisSettings.BasePoint.X, axisSettings.BasePoint.Y - elevationOffset, 0.0);
                    end = new Point3d(x, start.Y, 0.0);
                    DrawLine(start, end, lineLayer);
                    InsertKirisLabel(start, left);

                    // The label baseline is shifted straight up (angle π/2) by 50 * Scale +
                    // TextOffset, parallel to the top line.
                    Point3d labelStart = Ge.acutPolar(start, 50.0 * axisSettings.Scale + axisSettings.TextOffset, Math.PI / 2.0);
                    Point3d labelEnd = Ge.acutPolar(end, 50.0 * axisSettings.Scale + axisSettings.TextOffset, Math.PI / 2.0);
                    label = string.Format(LookupCachedString(26551137, typeof(LabelFormat), 5), left.Name, left.b * unitFactor, left.h * unitFactor);
                    addTxt(label, textLayer, textStyle, textHeight, labelStart, labelEnd);

                    // The bottom edge lies h below the top line and ends at the S1A face. A
                    // vertical line of length h then closes the outline at the base point.
                    start = new Point3d(axisSettings.BasePoint.X, axisSettings.BasePoint.Y - elevationOffset - left.h, 0.0);
                    end = new Point3d(axisX - aks.S1A, start.Y, 0.0);
                    DrawLine(start, end, lineLayer);
                    end = Ge.acutPolar(start, left.h, Math.PI / 2.0);
                    DrawLine(start, end, lineLayer);

                    // A null first axis gives the cantilever dimensions with only one axis.
                    AddDimension(null, aks, left.L);
                    CreateAxisDimension(null, aks, left.L);
                    BuildSection(left, Dir.Left);
                    DrawSection(aks, left);
                }

                if (hasRight)
                {
                    if (right.Target.MesnR != OturmaTipi.Console)
                    {
                        elevationOffset = (axisSettings.TopElevation - right.Target.Elev) * 100.0 * axisSettings.Scale;
                        // First throws if no axis in the group matches the right beam, so the
                        // span's end axis must be in the group.
                        CAks nextAks = group.First(right.MatchesNameAgainstTarget);
                        double nextAxisX = axisSettings.AxisPositions[nextAks.Name];
                        double nextUpperWidth = nextAks.S1U + nextAks.S2U;

                        // The span's top line runs from this axis's right face to the next axis's
                        // left face, at the right beam's own elevation.
                        x = upperWidth > 0.0 ? axisX + aks.S2U : axisX + aks.S2A;
                        start = new Point3d(x, axisSettings.BasePoint.Y - elevationOffset, 0.0);
                        x = nextUpperWidth > 0.0 ? nextAxisX - nextAks.S1U : nextAxisX - nextAks.S1A;
                        end = new Point3d(x, axisSettings.BasePoint.Y - elevationOffset, 0.0);
                        DrawLine(start, end, lineLayer);
                        InsertKirisLabel(new Point3d((start.X + end.X) / 2.0, (start.Y + end.Y) / 2.0, (start.Z + end.Z) / 2.0), right.Target);

                        // With no upper width, a line is drawn across the axis between its S1A and
                        // S2A faces at the shared topOffset.
                        if (upperWidth <= 0.0)
                        {
                            start = new Point3d(axisX - aks.S1A, axisSettings.BasePoint.Y - topOffset, 0.0);
                            end = new Point3d(axisX + aks.S2A, axisSettings.BasePoint.Y - topOffset, 0.0);
                            DrawLine(start, end, lineLayer);
                        }

                        if (isLast && nextUpperWidth <= 0.0)
                        {
                            start = new Point3d(nextAxisX - nextAks.S1A, axisSettings.BasePoint.Y - elevationOffset, 0.0);
                            end = new Point3d(nextAxisX + nextAks.S2A, axisSettings.BasePoint.Y - elevationOffset, 0.0);
                            DrawLine(start, end, lineLayer);
                        }

                        label = string.Format(LookupCachedString(26551137, typeof(FileKey), 5), right.Target.Name, right.Target.b * unitFactor, right.Target.h * unitFactor);
                        addTxt(aks, label, textLayer, textStyle, textHeight);

                        // The bottom edge always uses the S2A and S1A faces, h below the top line,
                        // whatever the upper width.
                        edgeX = axisX + aks.S2A;
                        start = new Point3d(edgeX, axisSettings.BasePoint.Y - elevationOffset - right.Target.h, 0.0);
                        edgeX = nextAxisX - nextAks.S1A;
                        end = new Point3d(edgeX, axisSettings.BasePoint.Y - elevationOffset - right.Target.h, 0.0);
                        DrawLine(start, end, lineLayer);

                        AddDimension(aks, nextAks, right.Target.L);
                        CreateAxisDimension(aks, nextAks, right.Target.L);
                        BuildSection(right.Target, Dir.Right);
                        DrawBeamDimensions(aks, nextAks, right.Target);
                    }
                    else
                    {
                        // The cantilever's tip is placed at axisX + L. For example, axisX 1000,
                        // S2U 20 and L 150 give a start of 1020 and an end of 1020 + 150 - 20 =
                        // 1150.
                        edgeX = axisX + aks.S2A;
                        x = upperWidth > 0.0 ? axisX + aks.S2U : edgeX;
                        elevationOffset = (axisSettings.TopElevation - right.Target.Elev) * 100.0 * axisSettings.Scale;
                        start = new Point3d(x, axisSettings.BasePoint.Y - elevationOffset, 0.0);
                        x += right.Target.L - (upperWidth > 0.0 ? aks.S2U : aks.S2A);
                        Point3d beamEnd = new Point3d(x, axisSettings.BasePoint.Y - elevationOffset, 0.0);
                        end = beamEnd;
                        DrawLine(start, end, lineLayer);
                        // The label sits 50 * Scale back from the tip.
                        InsertKirisLabel(new Point3d(end.X - 50.0 * axisSettings.Scale, end.Y, 0.0), right.Target);

                        if (upperWidth <= 0.0)
                        {
                            Point3d topStart = new Point3d(axisX - aks.S1A, axisSettings.BasePoint.Y - topOffset, 0.0);
                            Point3d topEnd = new Point3d(axisX + aks.S2A, axisSettings.BasePoint.Y - topOffset, 0.0);
                            DrawLine(topStart, topEnd, lineLayer);
                        }

                        label = string.Format(LookupCachedString(26551143, typeof(Section), 3), right.Target.Name, right.Target.b * unitFactor, right.Target.h * unitFactor);
                        addTxt(aks, label, textLayer, textStyle, textHeight);

                        start = new Point3d(edgeX, axisSettings.BasePoint.Y - elevationOffset - right.Target.h, 0.0);
                        // end moves down by h (angle 3π/2). The bottom edge starts at the S2A
                        // face, and a vertical line closes the tip.
                        end = Ge.acutPolar(end, right.Target.h, 1.5 * Math.PI);
                        DrawLine(start, end, lineLayer);
                        DrawLine(beamEnd, end, lineLayer);

                        // A null second axis marks the beam as a cantilever with no end axis.
                        AddDimension(aks, null, right.Target.L);
                        CreateAxisDimension(aks, null, right.Target.L);
                        BuildSection(right.Target, Dir.Right);
                        DrawSection(aks, right.Target);
                    }
                }
            }

            return true;
        }
    }
}
