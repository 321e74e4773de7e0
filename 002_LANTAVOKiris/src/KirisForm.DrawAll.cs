/*
 * Lays out a beam elevation drawing in AutoCAD. DrawAll loads settings and dimension styles, has
 * the user place a frame block sized from the selected beams, then draws axis lines, dimensions,
 * labels and cross sections relative to the chosen base point. PromptInsertPoint must run before
 * the drawing steps because it sets axisSettings.BasePoint, baseOffset2 and lineScale, which those
 * steps read. Support-axis widths come from aksList by axis name, and a cantilever (Console) end
 * counts as having no support axis.
 */
using System;
using LANTAVO.Main;
using System.Windows.Forms;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// Sets leftOffset to the sum of all spans plus the outer support widths, leaving out a
        /// width where that end is a cantilever, and returns the longest span. Example: spans 5 and
        /// 4, first-beam S1BL 0.2 and last-beam S2BR 0.25 give leftOffset 9.45 and return 5.
        /// selectedKirises must not be empty, since Max and First throw on an empty sequence.
        /// </summary>
        private double ComputeDimensions()
        {
            double firstk = 0.0;
            firstk = selectedKirises.Max(f => f.L);
            var sil = selectedKirises.First();
            var sagl = selectedKirises.Last();

            // Runs before the sum so that S1BL and S2BR hold values looked up from aksList rather
            // than stale ones.
            FillKirisData(ref sil);
            FillKirisData(ref sagl);
            this.leftOffset = selectedKirises.Sum(f => f.L);

            if (sil.MesnL != OturmaTipi.Console)
            {
                leftOffset += sil.S1BL;
            }
            if (sagl.MesnR != OturmaTipi.Console)
            {
                leftOffset += sagl.S2BR;
            }
            return firstk;
        }
        /// <summary>
        /// Copies the left and right support-axis dimensions from aksList onto the beam. A null
        /// beam counts as success. A false result means a named axis was not found; if that happens
        /// on the right side, the left side has already been written.
        /// </summary>
        private bool FillKirisData(ref CKiris k)
        {
            if (k == null)
            {
                return true;
            }
            // The axis name is taken as null on a cantilever side, so that side is zeroed instead
            // of looked up.
            var tempclone = new { al = k.MesnL == OturmaTipi.Console ? null : k.AksL, ar = k.MesnR == OturmaTipi.Console ? null : k.AksR };
            if (tempclone.al != null)
            {
                int indL = aksList.FindIndex(f => f.Name == tempclone.al);
                if (indL < 0)
                {
                    return false;
                }
                var tempaks = aksList[indL];
                k.S1BL = tempaks.S1A;
                k.S2BL = tempaks.S2A;
                k.S1UL = tempaks.S1U;
                k.S2UL = tempaks.S2U;
            }
            else
            {
                k.S2BL = k.S1BL = 0.0;
                k.S2UL = k.S1UL = 0.0;
            }
            if (tempclone.ar != null)
            {
                int indR = aksList.FindIndex(f => f.Name == tempclone.ar);
                if (indR < 0)
                {
                    return false;
                }
                var tempaks = aksList[indR];
                k.S1BR = tempaks.S1A;
                k.S2BR = tempaks.S2A;
                k.S1UR = tempaks.S1U;
                k.S2UR = tempaks.S2U;
            }
            else
            {
                k.S2BR = k.S1BR = 0.0;
                k.S2UR = k.S1UR = 0.0;
            }
            return true;
        }
        /// <summary>
        /// Unlike FillKirisData, a missing axis name is not a failure here: both outputs become
        /// 0.0.
        /// </summary>
        private void ReadAxisValues(string ak, ref double s1, ref double s2)
        {
            int indA = aksList.FindIndex(f => f.Name == ak);
            CAks tempaks = indA >= 0 ? aksList[indA] : null;
            s1 = tempaks == null ? 0.0 : tempaks.S1A;
            s2 = tempaks == null ? 0.0 : tempaks.S2A;
        }
        private void DrawAll()
        {
            LoadProjectSettings();
            if (!EnsureDimStyles())
                return;

            // Both lists are cleared before the new point is picked, so a second run does not keep
            // the old entries. DrawAxisLine adds one axis position per call.
            sections.Clear();
            axisSettings.AxisPositions.Clear();
            if (!PromptInsertPoint())
                return;

            // These steps depend on BasePoint, baseOffset2 and lineScale from PromptInsertPoint,
            // so they must stay after it.
            DrawDimensions();
            DrawSectionDimensions();
            BuildLabels();
            BuildAxisGroups();
            ProcessKirisList();
            DrawSections();
        }
        /// <summary>
        /// Lays out one cross section for each beam marked useSection, moving right from the
        /// frame's left offset. A single Section instance is reused, and its lineScale comes from
        /// the height computed in PromptInsertPoint.
        /// </summary>
        private void DrawSections()
        {
            Section yat;
            double dx;
            yat = new Section();
            dx = 70 * axisSettings.Scale;
            yat.lineScale = axisSettings.lineScale;
            Point3d pt;
            pt = new Point3d(BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 105, 26) + leftOffset + dx, BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 103, 19), 0);
            foreach (CKiris k in selectedKirises)
            {
                if (k.useSection)
                {
                    Point3d pt2;
                    pt2 = new Point3d(BeamPrompts.GetPointCoordinate(ref pt, 17, 98) + dx, BeamPrompts.GetPointCoordinate(ref pt, 566, 578), 0);
                    yat.Layout(pt2, k);
                    // Each drawn section advances by the gap 1/ElevationFactor plus the beam
                    // width. With Scale 1, ElevationFactor 2 and b 0.3, dx goes from 70 to 70.8.
                    dx = dx + 1 / ElevationFactor + k.b;
                }
            }
        }
        /// <summary>
        /// Sizes the title frame from the beams, lets the user drag it into place, and stores the
        /// resulting base point. It returns false if block preparation fails or the drag is not
        /// accepted, and DrawAll then stops.
        /// </summary>
        private bool PromptInsertPoint()
        {
            Database dbn = cmdKiris.GetDatabase(292, 'Ĭ');
            Braviro.Acad.Block ari2;
            ari2 = new Braviro.Acad.Block(dbn, ProjectGlobals.SUPTPATH, "", "YATAY BOY + PAFTA SIRASI");

            axisSettings.boolKrsTxt = selectedKirises.Count(e => e.useSection) > 0;
            // flipSide asks for the bottom extra bars (CalculateRebarLayout), hasRightItems for the
            // web bars (CreateRebarSet, BuildPlacementPoints).
            flipSide = selectedKirises.Count(w => w.aiLQty > 0 || w.aiRQty > 0) > 0;
            hasRightItems = selectedKirises.Count(w => w.govNOR > 0) > 0;
            double kiris1 = selectedKirises.Max(f => f.Elev);
            double kiris2 = selectedKirises.Min(f => ComputeElevationOffset(f));
            // This is the vertical drop from the highest beam elevation to the lowest
            // ComputeElevationOffset value, divided by ElevationFactor. The height adds it twice.
            this.baseOffset2 = (kiris1 - kiris2) / ElevationFactor;
            axisSettings.TopElevation = kiris1;
            int kiriscount = selectedKirises.Count(f => f.useSection);
            double dgr = selectedKirises.Max(w => w.b);
            // Width example: with offset 10, 2 beams whose sections are drawn and the widest b 0.3,
            // it is 10 + 1.4/f + (1/f + 0.3)*2.
            double width = leftOffset + 1.4 / ElevationFactor + (1 / ElevationFactor + dgr) * kiriscount;

            // Each optional band adds to the height. Text rows for sections and bottom bars each
            // add AltAdvAraligi, and web bars add a label band of UstAdvUzunluk plus 10*Scale.
            double height = axisSettings.UstAdvSabit + 0.8 / ElevationFactor + baseOffset2 * 2 + axisSettings.UstAdvUzunluk;
            if (axisSettings.boolKrsTxt)
                height += axisSettings.AltAdvAraligi;
            if (flipSide)
                height += axisSettings.AltAdvAraligi;
            if (hasRightItems)
            {
                axisSettings.spaceLabel = axisSettings.UstAdvUzunluk + 10 * axisSettings.Scale;
                height += axisSettings.spaceLabel;
            }
            height += 0.05 / ElevationFactor;
            axisSettings.lineScale = height + 0.1 / ElevationFactor;

            if (!Section.PrepareAndInsertBlock(ari2, 'Ϝ', 978))
                return false;

            ObjectId bid = fBar.GetDimStyleIdByName(cmdKiris.GetDatabase(584, 'ɀ'), "PAFTA_DIM_YATAY", 853, 883);
            BlockReference br = new BlockReference(new Point3d(0, 0, 0), bid);
            KirisMessages.SetScaleFactors(br, new Scale3d(width, height, 1), 510, 510);
            global::App.Icons.BlockPlacementJig bjig = new global::App.Icons.BlockPlacementJig(br);
            PromptResult pr = EnglishHeaders.RunDrag(ControlHelpers.GetEditor(575, 622), bjig, '\u007F', 104);

            if (pr.Status != PromptStatus.OK)
                return false;
            // The base point sits 0.8/ElevationFactor below the block's insertion point. This
            // matches the 0.8/ElevationFactor added into the height.
            axisSettings.BasePoint = new Point3d(br.Position.X, br.Position.Y - 0.8 / ElevationFactor, 0);
            return true;
        }
        /// <summary>
        /// Walks the beams left to right and keeps wl as the running distance from BasePoint. Each
        /// beam draws its left axis, and the last beam also draws its right axis. Example: left
        /// axis S1A 0.2 with spans 5 and 4 puts the axes at 0.2, 5.2 and 9.2. The method always
        /// returns true.
        /// </summary>
        private bool DrawDimensions()
        {
            double wl = 0.0;
            double s1 = 0.0;
            double s2 = 0.0;
            double H = baseOffset2 + 190 * axisSettings.Scale;

            foreach (CKiris c in selectedKirises)
            {
                if (c == selectedKirises.First())
                {
                    // When the first beam is a cantilever, its left end has no axis, so drawing
                    // starts at its far end, wl = L. The next beam then draws the shared axis
                    // there.
                    if (c.MesnL == OturmaTipi.Console)
                    {
                        wl = c.L;
                        // A lone cantilever is also the last beam: its right axis is drawn here.
                        if (c == selectedKirises.Last() && !string.IsNullOrEmpty(c.AksR))
                            DrawAxisLine(wl, H, c.AksR);
                        continue;
                    }
                    ReadAxisValues(c.AksL, ref s1, ref s2);
                    wl = wl + s1;
                }
                DrawAxisLine(wl, H, c.AksL);
                wl = wl + c.L;
                if (c == selectedKirises.Last())
                {
                    if (!string.IsNullOrEmpty(c.AksR))
                    {
                        DrawAxisLine(wl, H, c.AksR);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Draws a vertical axis line starting dist to the right of BasePoint and 40*Scale above
        /// it, running alintYuksekligi downward. It then inserts a DIM_103B label block at the top
        /// with the axis name.
        /// </summary>
        private void DrawAxisLine(double dist, double alintYuksekligi, string alintAdi)
        {
            Database db = cmdKiris.GetDatabase(394, 'Ƃ');
            Point3d pS;
            pS = App.Icons.FlagState.PolarPoint(axisSettings.BasePoint, dist, 0, 188, 133);
            pS = App.Icons.FlagState.PolarPoint(pS, 40 * axisSettings.Scale, 1.5707963267948966, 52, 13);
            Point3d sP;
            sP = App.Icons.FlagState.PolarPoint(pS, alintYuksekligi, 4.71238898038469, 71, 126);
            Line lin;
            lin = new Line(pS, sP);
            fCopyMainAxis.SetEntityLayer(lin, ProjectGlobals.LAYS[LayName.Aks], '½', '\u008B');
            fEtriye.AddEntityToSpace(lin, db, 'Ŏ', 280);
            // Records the x coordinate of this axis under its name, to be read by later drawing
            // steps.
            axisSettings.AxisPositions.Add(alintAdi, BeamPrompts.GetPointCoordinate(ref pS, 693, 710));
            ObjectId aidref;
            aidref = ControlHelpers.GetEmptyObjectId('Ɉ', 596);
            InsertBlock("DIM_103B", pS, ProjectGlobals.LAYS[LayName.AksLbl], ref aidref);
            Braviro.Acad.Block.modifyAttrib(aidref, "NETBOYU", alintAdi, false);
        }
    }
}
