/*
 * Draws the stirrup layout of one beam span into the AutoCAD drawing. DrawBeamDimensions first
 * clears the span's stored object ids and works out reference coordinates from axisSettings and
 * the CKiris record. It then draws stirrup lines and spacing dimensions twice: once running right
 * from the Col Aks offset, and once mirrored left from the Row Aks offset. DrawSectionLabel and
 * DrawBottomRow each build one CDemir through FillDemirProperties or FillVerticalDemir and add it
 * with AddBoundary. They then copy the id read from axisSettings.LastId back into the CKiris
 * record.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using LANTAVO.Main;
namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        #region This sets Aks
        /// <summary>
        /// Draws both ends of span s between axes b and h; besides the drawn entities, its output
        /// is the ids the helpers write into s.
        /// </summary>
        private void DrawBeamDimensions(CAks b, CAks h, CKiris s)
        {
            #region Define

            Point3d p1;
            Point3d p2;

            double LastIntv;
            double Ofx;
            double Ofy;
            double absTot;
            double rowOfs;
            double etrBw;
            double etrTop;
            double etrBottom;
            double mdwStep;
            double firstMdw;
            double ara2;
            double totalSteps;
            double stepSize;
            double CurrStep;
            int NoOfAra;
            int i;
            bool Single;
            #endregion
            // LastIntv is used only in the early-exit test further down.
            LastIntv = ComputeSectionHeight(s);

            absTot = ComputeLength(s);
            // Twice the span length, compared against LastIntv in the early-exit test.
            Ofx = absTot * 2;
            #region Col Aks

            // Start x for the right-running side: the position of axis b plus b.S2A plus a 5-unit
            // margin scaled to the drawing.
            Ofy = axisSettings.AxisPositions[b.Name] + b.S2A + 5 * axisSettings.Scale;
            #endregion

            #region Row Aks

            // Start x for the mirrored side: the position of axis h minus h.S1A minus the same
            // scaled margin.
            rowOfs = axisSettings.AxisPositions[h.Name] - h.S1A - 5 * axisSettings.Scale;
            #endregion

            #region EtrBw
            // Elevation difference below TopElevation, times 100 and Scale; a difference of 0.5 at
            // Scale 1 gives 50, which shifts etrTop, etrBottom and firstMdw down.
            etrBw = (axisSettings.TopElevation - s.Elev) * 100 * axisSettings.Scale;
            #endregion

            #region EtrTp
            etrTop = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 83, 39) - baseOffset3 / 2 - etrBw;

            // etrBottom is s.h lower than the reference, so each stirrup line spans the section
            // height.
            etrBottom = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 438, 450) - s.h + baseOffset3 / 2 - etrBw;
            #endregion

            #region FirstMdwPos
            // Splits the height into govNOR+1 equal gaps so the govNOR rows sit inside it; h 60
            // with govNOR 2 gives 20.
            mdwStep = s.h / (s.govNOR + 1);

            firstMdw = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 889, 781) - mdwStep * s.govNOR - etrBw + 1 * axisSettings.Scale;
            #endregion

            #region İskelet Çiz

            ara2 = s.EtrAra2;

            // Clears all three slots of each id array before drawing, so slots this run does not
            // fill stay empty; IdCirV slots 0 and 2 are refilled below only when useCirV is set.
            for (i = 0; i < 3; i++)
            {
                s.IdEtr1[i] = ControlHelpers.GetEmptyObjectId('ĵ', 297);
                s.IdEtr2[i] = ControlHelpers.GetEmptyObjectId('ϡ', 1021);
                s.IdEtr3[i] = ControlHelpers.GetEmptyObjectId('Ϝ', 960);
                s.IdCirV[i] = ControlHelpers.GetEmptyObjectId('ɛ', 583);
            }
            #endregion

            #region İskelet Sırtı

            // Cleared here so IdCirH stays empty when useCirH is false; DrawSectionLabel sets it
            // otherwise.
            s.IdCirH = ControlHelpers.GetEmptyObjectId('ũ', 373);
            if (s.useCirH)
            {
                DrawLinearDimension(Ofy + ara2, firstMdw, ara2, false);

                DrawSectionLabel(Ofy, rowOfs, ara2, s);

                #region Sırta Dik Etriyeler
                // Each of the govNOR rows gets two blocks, at one and two ara2 right of Ofy,
                // stepping up by mdwStep from firstMdw.
                for (i = 0; i < s.govNOR; i++)
                {
                    TryInsertBlock(Ofy + ara2, firstMdw + mdwStep * i);

                    TryInsertBlock(Ofy + ara2 * 2, firstMdw + mdwStep * i);
                }
                #endregion
            }
            #endregion

            // When the section height minus twice the length is at most EtrAra2Min, only the
            // layout is drawn; no stirrup lines, dimensions or IdCirV ids are produced.
            if (LastIntv - Ofx <= s.EtrAra2Min)
            {
                DrawKirisLayout(s);
                return;
            }

            #region Etriye Çizgileri ve Boyutlandırma
            DrawDimensionLine(Ofy - 5 * axisSettings.Scale, Ofy, -1);

            // Both values are divided by Scale, so NoOfAra is the number of whole EtrAra1 steps in
            // absTot.
            totalSteps = absTot / axisSettings.Scale;
            stepSize = s.EtrAra1 / axisSettings.Scale;
            NoOfAra = (int)(totalSteps / stepSize);

            i = 0;
            CurrStep = 0;
            // Runs until the position passes absTot by a full step, so it ends only when EtrAra1
            // is positive. With absTot 100 and EtrAra1 10, NoOfAra is 10 and i runs 0 to 10. Lines
            // go at 0, 10, 90 and 100, and CurrStep ends at 110.
            while (CurrStep - s.EtrAra1 < absTot)
            {
                // Only the first two and last two lines are drawn; the middle ones are left out.
                if (i <= 1 || i >= NoOfAra - 1)
                {
                    p1 = new Point3d(Ofy + CurrStep, etrTop, 0);
                    p2 = new Point3d(Ofy + CurrStep, etrBottom, 0);
                    DrawLine(p1, p2, ProjectGlobals.LAYS[LayName.DonatiInce]);
                }
                CurrStep = CurrStep + s.EtrAra1;
                i++;
            }

            // True when there are fewer than two rows; passed to every spacing dimension on both
            // sides.
            Single = s.govNOR < 2;
            DrawLinearDimension(Ofy, etrBottom, s.EtrAra1, Single);
            // CurrStep - 2*EtrAra1 is the second-to-last line, so this dimensions the last gap,
            // starting at 90 in the example.
            DrawLinearDimension(Ofy + CurrStep - 2 * s.EtrAra1, etrBottom, s.EtrAra1, Single);
            // CurrStep - EtrAra1 is the last drawn line (100 in the example); index 0 marks this
            // side.
            DrawLabelBlocks(Ofy, Ofy + CurrStep - s.EtrAra1, s.EtrAra1, s, 0, 0);
            #endregion

            #region Mesnet Etriyesi
            // Fills IdCirV[0] through DrawBottomRow.
            if (s.useCirV)
                DrawBottomRow(Ofy, Ofy + CurrStep - s.EtrAra1, s.EtrAra1, s, 0, 0);
            #endregion

            // Moves Ofy to the last line so DrawSpacedSegments continues from the end of this
            // side; the calls above have already used the old Ofy.
            Ofy = Ofy + (CurrStep - s.EtrAra1);
            DrawSpacedSegments(CurrStep - s.EtrAra1 + 5 * axisSettings.Scale, Ofy, b, h, s);

            #region Add Dimension
            DrawDimensionLine(rowOfs, rowOfs + 5 * axisSettings.Scale, -1);

            // Same loop mirrored left of rowOfs; absTot and EtrAra1 are unchanged, so NoOfAra
            // still applies and CurrStep ends at the same value.
            i = 0;
            CurrStep = 0;
            while (CurrStep - s.EtrAra1 < absTot)
            {
                if (i <= 1 || i >= NoOfAra - 1)
                {
                    p1 = new Point3d(rowOfs - CurrStep, etrTop, 0);
                    p2 = new Point3d(rowOfs - CurrStep, etrBottom, 0);
                    DrawLine(p1, p2, ProjectGlobals.LAYS[LayName.DonatiInce]);
                }
                CurrStep = CurrStep + s.EtrAra1;
                i++;
            }

            // rowOfs - CurrStep + EtrAra1 is the far-left line (rowOfs - 100 in the example), so
            // the two dimensions cover the outer and inner gaps.
            DrawLinearDimension(rowOfs - CurrStep + s.EtrAra1, etrBottom, s.EtrAra1, Single);
            DrawLinearDimension(rowOfs - s.EtrAra1, etrBottom, s.EtrAra1, Single);
            // Index 2 marks the mirrored side, matching the IdCirV[2] slot filled next.
            DrawLabelBlocks(rowOfs - CurrStep + s.EtrAra1, rowOfs, s.EtrAra1, s, 2, 0);

            if (s.useCirV)
                DrawBottomRow(rowOfs - CurrStep + s.EtrAra1, rowOfs, s.EtrAra1, s, 2, 0);
            #endregion
        }

        /// <summary>
        /// Marks one CDemir across the span from p1Ofx to p2Ofx. The third argument is the spacing,
        /// passed on as Eh; DrawBeamDimensions supplies ara2 for it.
        /// </summary>
        private void DrawSectionLabel(double p1Ofx, double p2Ofx, double LastIntv, CKiris s)
        {
            #region Demir

            Point3d p1;
            Point3d p2;

            double Ofy;
            double numintv;

            Point2dCollection pts;
            CDemir demir;
            #endregion
            Ofy = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 768, 884) - baseOffset2 - 40 * axisSettings.Scale;

            // The rounded distance between the two x ends; FillDemirProperties divides it by the
            // spacing to count bars.
            numintv = KirisHelper.RoundLengthValue(p2Ofx - p1Ofx, 209, 158);

            pts = new Point2dCollection();
            // Each true condition lifts the label row by 16 scaled units, so a wide beam that also
            // uses CirV is lifted 32.
            if (s.b >= s.DblEtrWd)
                Ofy += 16 * axisSettings.Scale;
            if (s.useCirV)
                Ofy += 16 * axisSettings.Scale;

            p1 = new Point3d(p1Ofx, Ofy, 0.0);
            p2 = new Point3d(p2Ofx, Ofy, 0.0);
            pts.Add(new Point2d(BeamPrompts.GetPointCoordinate(ref p1, 152, 235), BeamPrompts.GetPointCoordinate(ref p1, 417, 469)));
            pts.Add(new Point2d(BeamPrompts.GetPointCoordinate(ref p2, 248, 139), BeamPrompts.GetPointCoordinate(ref p2, 116, 0)));

            demir = new CDemir();
            FillDemirProperties(s, numintv, LastIntv, ref demir);
            demir.Pozs = EtiketTipi.Gorunus;
            demir.Sistem = axisSettings.KirGroup.Sistem;
            demir.IsGap = true;

            HasValidLength(ref demir, '\u032E', 833);
            AddBoundary(pts, demir, ProjectGlobals.LAYS[LayName.AralikOk], false, true);
            // The id is read from axisSettings.LastId after AddBoundary and stored in both the
            // demir and s.IdCirH.
            s.IdCirH = demir.Id = axisSettings.LastId;

            //boyutlandır
            AssignEtrLinks(s.Name, demir, false, false, false);
        }

        //sırt
        private void FillDemirProperties(CKiris b, double Eb, double Eh, ref CDemir demir)
        {
            // Eb is the length and Eh the spacing; both are divided by Scale before the count is
            // made.
            double olcu = Eb / axisSettings.Scale;

            double cirdia = Eh / axisSettings.Scale;

            demir.SizeA.Multiplier = 1;
            // Legs A and C use the scaled bar diameter, and leg B is the beam width less cover on
            // both sides.
            demir.SizeA.Max = demir.SizeA.Min = b.cirDia * axisSettings.Scale;
            demir.LabelA = GetTextValue(ref demir.SizeA, 482, 408);

            demir.SizeB.Multiplier = 1;
            demir.SizeB.Max = demir.SizeB.Min = b.b - 2 * axisSettings.Cover;
            demir.LabelB = GetTextValue(ref demir.SizeB, 404, 494);

            demir.SizeC.Multiplier = 1;
            demir.SizeC.Max = demir.SizeC.Min = b.cirDia * axisSettings.Scale;
            demir.LabelC = GetTextValue(ref demir.SizeC, 423, 477);

            demir.Dia = b.cirDia;
            demir.DTip = DemirTipi.Ciroz;

            demir.Formula = FormulaType.OmitD;
            demir.GapEx.Multiplier = 1;
            demir.GapEx.Max = demir.GapEx.Min = Eh;
            demir.IncludeBOM = true;
            demir.Mult = 1;
            demir.GrpAdet = b.BenzerAdet;
            demir.Note = LookupCachedString(26551016, typeof(fEtriye), 1);
            demir.PozType = cmdKiris.DecodeString(null, ':', 660537970, 0);
            demir.QtyRep = b.govNOR;
            // The count is whole spacings plus one: length 300 and spacing 15 at Scale 1 give 21.
            BeamPrompts.SetQuantity(demir, (int)(olcu / cirdia) + 1, 542, 610);

            // With more than one row, the label combines the row count with the per-row quantity;
            // otherwise it shows Qty alone.
            if (b.govNOR > 1)
                demir.QtyLabel = DicHelpers.FormatText(LookupCachedString(26553060, typeof(Section.BlockHost), 4), b.govNOR, BeamPrompts.GetQuantity(demir, 749, 650), 800, 884);
            else
                demir.QtyLabel = demir.Qty.ToString();

            demir.ShowTotal = false;
        }

        //takviye
        private void DrawBottomRow(double p1Ofx, double p2Ofx, double LastIntv, CKiris s, int dinx, int nod = 0)
        {
            #region Define Variables

            Point3d p1;
            Point3d p2;

            double Ofy;

            Point2dCollection pts;
            CDemir demir;
            #endregion

            #region CAD Coordinate
            // Placed 65 scaled units below the reference, lower than DrawSectionLabel's 40.
            Ofy = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 881, 773) - baseOffset2 - 65 * axisSettings.Scale;
            #endregion

            #region Points
            pts = new Point2dCollection();
            p1 = new Point3d(p1Ofx, Ofy, 0.0);
            p2 = new Point3d(p2Ofx, Ofy, 0.0);
            #endregion

            #region Row Definition
            pts.Add(new Point2d(BeamPrompts.GetPointCoordinate(ref p1, 454, 437), BeamPrompts.GetPointCoordinate(ref p1, 678, 722)));
            pts.Add(new Point2d(BeamPrompts.GetPointCoordinate(ref p2, 150, 229), BeamPrompts.GetPointCoordinate(ref p2, 39, 83)));
            #endregion
            #region TakviyePass
            #region Takviye_Cubuk
            demir = new CDemir();
            // The distance between the x ends is passed as the length, and LastIntv as the
            // spacing.
            FillVerticalDemir(s, p2Ofx - p1Ofx, LastIntv, ref demir);
            #endregion
            #region Properties ff
            demir.Pozs = EtiketTipi.Gorunus;
            // Label level is 3 for beams at least DblEtrWd wide, else 2.
            demir.PozLblLev = s.b >= s.DblEtrWd ? 3u : 2u;
            demir.Sistem = axisSettings.KirGroup.Sistem;
            demir.QtyDec = nod;
            demir.IsGap = true;
            #endregion
            #region coldil
            HasValidLength(ref demir, 'å', 138);
            AddBoundary(pts, demir, ProjectGlobals.LAYS[LayName.AralikOk], false, false);
            s.IdCirV[dinx] = demir.Id = axisSettings.LastId;
            #endregion
            #endregion
            // The last flag is true here, where DrawSectionLabel passes false.
            AssignEtrLinks(s.Name, demir, false, false, true);
        }

        /// <summary>
        /// Follows FillDemirProperties, but p1Ofx is the length and p2Ofx the spacing. Leg B is the
        /// beam height less twice the cover, and no row repeat is set.
        /// </summary>
        private void FillVerticalDemir(CKiris b, double p1Ofx, double p2Ofx, ref CDemir demir)
        {
            double olcu;

            double cirdia;

            olcu = p1Ofx / axisSettings.Scale;
            cirdia = p2Ofx / axisSettings.Scale;

            demir.SizeA.Multiplier = 1;
            demir.SizeA.Max = demir.SizeA.Min = b.cirDia * axisSettings.Scale;
            demir.LabelA = GetTextValue(ref demir.SizeA, 552, 594);

            demir.SizeB.Multiplier = 1;
            demir.SizeB.Max = demir.SizeB.Min = b.h - 2 * axisSettings.Cover;
            demir.LabelB = GetTextValue(ref demir.SizeB, 44, 86);

            demir.SizeC.Multiplier = 1;
            demir.SizeC.Max = demir.SizeC.Min = b.cirDia * axisSettings.Scale;
            // LabelC is the raw number, not passed through GetTextValue as A and B are.
            demir.LabelC = demir.SizeC.Max.ToString();

            demir.Dia = b.cirDia;

            demir.DTip = DemirTipi.Ciroz;

            demir.Formula = FormulaType.OmitD;
            demir.GapEx.Multiplier = 1;
            demir.GapEx.Max = demir.GapEx.Min = p2Ofx;
            demir.IncludeBOM = true;
            demir.Mult = 1;
            demir.GrpAdet = b.BenzerAdet;

            demir.Note = LookupCachedString(26551018, typeof(KirisMessages), 3);
            demir.PozType = cmdKiris.DecodeString(null, 'Ý', 660537968, 2);

            // Same count rule as the horizontal bar: length over spacing, truncated, plus one; the
            // label is that quantity alone.
            BeamPrompts.SetQuantity(demir, (int)(olcu / cirdia) + 1, 353, 285);
            demir.QtyLabel = BeamPrompts.GetQuantity(demir, 238, 137).ToString();
            demir.ShowTotal = false;
        }
        #endregion
    }

}
