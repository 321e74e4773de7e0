/*
 * Lays out rebar runs of type DemirTipi.Govde along the selected beams and labels a drawn bar
 * shape. BuildPlacementPoints walks selectedKirises with a running bar start, bas. At each beam
 * end it decides whether the bar runs on into the next beam, anchors into the support, or is split
 * at axisSettings.MaxLength. Each finished piece goes to BuildBeamLayout, and point pairs are
 * appended to startPoints. ApplyRebarPattern fills one bar shape from its points, draws it, tags
 * the selected beams it overlaps and places its leader label.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LANTAVO.Main;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// Returns true on every path. The loop stops early at the first beam whose FindKirisByName
        /// result is not a CKiris. startPoints is only appended to here, never cleared.
        /// </summary>
        bool BuildPlacementPoints()
        {
            double boy = 0;
            // Multiplied by a bar diameter, katsayi gives the anchorage length ankraj. For
            // example, a project value of 40 at scale 1 gives katsayi 4, so a bar with Dia 2 gets
            // ankraj 8.
            double katsayi = ControlHelpers.GetAderCode<CProject>(ProjectGlobals.CurrentProject, 712, '˧') * 0.1 * axisSettings.Scale;
            double kirisSonu = 0;
            double ankraj;
            double sagMesnet;
            double gerekliMesnet;
            double son;
            double kancaX;
            bool demirFarkli;
            bool kesitFarkli;
            CDemir demir = new CDemir();
            CDemir sonrakiDemir = new CDemir();
            // Every point placed by this method uses this y, except the pair raised by MinOffset
            // when axisSettings.kaydirma is positive.
            double y = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 370, 262) - (axisSettings.UstAdvSabit + baseOffset2) - 2 * axisSettings.MinOffset;
            // Default start of the first bar; it is replaced below when the first beam qualifies
            // for a left anchorage.
            double bas = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 859, 808) + axisSettings.Cover;

            // selectedBeams is rebuilt on each call, and a beam is added once more for every piece
            // its bar is split into.
            selectedBeams.Clear();

            foreach (CKiris eleman in selectedKirises)
            {
                CKiris kiris = eleman;
                var sonraki = FindKirisByName(kiris);
                kirisSonu = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 947, 960) + kiris.X + kiris.L;

                TryAssignSystem(kiris, DemirTipi.Govde, ref demir, Dir.Left);
                // A beam with no govRows is skipped without moving bas, so the open bar carries on
                // into the next beam.
                if (demir.govRows == 0)
                {
                    continue;
                }

                FillKirisData(ref kiris);
                ankraj = demir.Dia * katsayi;

                double solMesnet = kiris.S1BL + kiris.S2BL;
                // Only the first beam gets a left anchorage: on a Yari_Rijit_Dar support, or a
                // left support wider than ankraj, the bar starts ankraj before X + S2BL and the
                // pair marks the hook.
                if (ReferenceEquals(kiris, axisSettings.FirstBeam) && (kiris.MesnL == OturmaTipi.Yari_Rijit_Dar || solMesnet > ankraj))
                {
                    bas = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 687, 732) + kiris.X + kiris.S2BL - ankraj;
                    kancaX = bas + ankraj;
                    startPoints.Add(new Point3d(bas, y, 0));
                    startPoints.Add(new Point3d(kancaX, y, 0));
                }

                // No following CKiris means this is the last beam handled: the bar is closed at
                // the right support and the method returns.
                if (!(sonraki is CKiris))
                {
                    // Cover is taken off the support width before comparing with ankraj. On a wide
                    // support the bar ends ankraj past kirisSonu - S1BR; on a narrow one it ends
                    // at the far face less cover.
                    sagMesnet = kiris.S1BR + kiris.S2BR - axisSettings.Cover;
                    son = sagMesnet > ankraj
                        ? kirisSonu - kiris.S1BR + ankraj
                        : kirisSonu + kiris.S2BR - axisSettings.Cover;
                    boy = son - bas;
                    if (sagMesnet > ankraj)
                    {
                        boy = KirisHelper.RoundLengthValue(son - bas, 7, 87) * axisSettings.Scale;
                        kancaX = son - ankraj;
                        startPoints.Add(new Point3d(kancaX, y, 0));
                        startPoints.Add(new Point3d(bas + boy, y, 0));
                    }

                    // An over-long bar is cut: the first piece is exactly MaxLength and the next
                    // starts ankraj before its end, so the two overlap by one ankraj. With bas 0,
                    // MaxLength 1200 and ankraj 60, the pieces run 0 to 1200 and 1140 to son.
                    if (boy > axisSettings.MaxLength)
                    {
                        selectedBeams.Add(kiris);
                        BuildBeamLayout(bas, axisSettings.MaxLength, kiris, ref demir);
                        bas = bas + axisSettings.MaxLength - ankraj;
                        startPoints.Add(new Point3d(bas, y, 0));
                        startPoints.Add(new Point3d(bas + ankraj, y, 0));
                        if (sagMesnet > ankraj)
                        {
                            boy = KirisHelper.RoundLengthValue(son - bas, 494, 446) * axisSettings.Scale;
                            kancaX = son - ankraj;
                            startPoints.Add(new Point3d(kancaX, y, 0));
                            startPoints.Add(new Point3d(bas + boy, y, 0));
                        }
                        else
                        {
                            boy = son - bas;
                        }
                    }

                    selectedBeams.Add(kiris);
                    BuildBeamLayout(bas, boy, kiris, ref demir);
                    return true;
                }

                // At an inner support wider than two ankraj, each side anchors on its own: this
                // bar ends ankraj past kirisSonu - S1BR, and the next starts ankraj before
                // kirisSonu + S2BR.
                sagMesnet = kiris.S1BR + kiris.S2BR;
                if (sagMesnet > 2 * ankraj)
                {
                    son = kirisSonu - kiris.S1BR + ankraj;
                    boy = KirisHelper.RoundLengthValue(son - bas, 27, 75) * axisSettings.Scale;
                    if (boy > axisSettings.MaxLength)
                    {
                        selectedBeams.Add(kiris);
                        BuildBeamLayout(bas, axisSettings.MaxLength, kiris, ref demir);
                        bas = bas + axisSettings.MaxLength - ankraj;
                        boy = KirisHelper.RoundLengthValue(son - bas, 735, 655) * axisSettings.Scale;
                        startPoints.Add(new Point3d(bas, y, 0));
                        startPoints.Add(new Point3d(bas + ankraj, y, 0));
                    }

                    selectedBeams.Add(kiris);
                    BuildBeamLayout(bas, boy, kiris, ref demir);
                    bas = kirisSonu + kiris.S2BR - ankraj;
                    startPoints.Add(new Point3d(bas, y, 0));
                    startPoints.Add(new Point3d(bas + ankraj, y, 0));
                    continue;
                }

                CKiris sonrakiKiris = sonraki as CKiris;
                TryAssignSystem(sonrakiKiris, DemirTipi.Govde, ref sonrakiDemir, Dir.Left);
                // Diameter, row count or quantity differing from the next beam sets demirFarkli;
                // h, b or Elev differing sets kesitFarkli. Differing rebar needs a support wider
                // than twice ankraj before anchoring.
                demirFarkli = demir.Dia != sonrakiDemir.Dia
                    || demir.govRows != sonrakiDemir.govRows
                    || BeamPrompts.GetQuantity(demir, 494, 393) != BeamPrompts.GetQuantity(sonrakiDemir, 442, 477);
                kesitFarkli = kiris.h != sonrakiKiris.h
                    || kiris.b != sonrakiKiris.b
                    || kiris.Elev != sonrakiKiris.Elev;
                gerekliMesnet = demirFarkli ? 2 * ankraj : ankraj;

                // Either difference ends the bar at this support, using the same son rule as the
                // last beam but compared with gerekliMesnet and without rounding.
                if (demirFarkli || kesitFarkli)
                {
                    son = sagMesnet > gerekliMesnet
                        ? kirisSonu - kiris.S1BR + ankraj
                        : kirisSonu + kiris.S2BR - axisSettings.Cover;
                    boy = son - bas;
                    if (sagMesnet > gerekliMesnet)
                    {
                        kancaX = son - ankraj;
                        // With kaydirma positive the end pair is raised by MinOffset and listed
                        // son first, and the next start pair is listed bas first; otherwise both
                        // orders are reversed and y is kept.
                        if (axisSettings.kaydirma > 0)
                        {
                            startPoints.Add(new Point3d(son, y + axisSettings.MinOffset, 0));
                            startPoints.Add(new Point3d(kancaX, y + axisSettings.MinOffset, 0));
                        }
                        else
                        {
                            startPoints.Add(new Point3d(kancaX, y, 0));
                            startPoints.Add(new Point3d(son, y, 0));
                        }
                    }

                    if (boy > axisSettings.MaxLength)
                    {
                        selectedBeams.Add(kiris);
                        BuildBeamLayout(bas, axisSettings.MaxLength, kiris, ref demir);
                        bas = bas + axisSettings.MaxLength - ankraj;
                        boy = son - bas;
                        startPoints.Add(new Point3d(bas, y, 0));
                        startPoints.Add(new Point3d(bas + ankraj, y, 0));
                    }

                    selectedBeams.Add(kiris);
                    BuildBeamLayout(bas, boy, kiris, ref demir);

                    // The next bar starts ankraj before the far face of a wide support, or at the
                    // near face plus cover otherwise.
                    bas = sagMesnet > gerekliMesnet
                        ? kirisSonu + kiris.S2BR - ankraj
                        : kirisSonu - kiris.S1BR + axisSettings.Cover;
                    if (sagMesnet > gerekliMesnet)
                    {
                        if (axisSettings.kaydirma > 0)
                        {
                            startPoints.Add(new Point3d(bas, y, 0));
                            startPoints.Add(new Point3d(bas + ankraj, y, 0));
                        }
                        else
                        {
                            startPoints.Add(new Point3d(bas + ankraj, y, 0));
                            startPoints.Add(new Point3d(bas, y, 0));
                        }
                    }
                    continue;
                }

                // Same rebar and section: the bar runs on. Below MaxLength the beam only joins
                // selectedBeams and bas stays put.
                boy = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 179, 192) + sonrakiKiris.X - bas;
                if (boy < axisSettings.MaxLength)
                {
                    selectedBeams.Add(kiris);
                    continue;
                }

                // Otherwise a MaxLength piece is emitted here, and the next one starts ankraj back
                // so the pieces overlap.
                boy = axisSettings.MaxLength;
                selectedBeams.Add(kiris);
                BuildBeamLayout(bas, boy, kiris, ref demir);
                bas = bas + boy - ankraj;
                startPoints.Add(new Point3d(bas, y, 0));
                startPoints.Add(new Point3d(bas + ankraj, y, 0));
            }

            return true;
        }

        /// <summary>
        /// Fills shp from the points P1 and draws it on the Donati layer, then tags the selected
        /// beams whose middle it overlaps and places its leader label.
        /// </summary>
        void ApplyRebarPattern(Point2dCollection P1, CKiris item, ref CDemir shp)
        {
            double demArasi = ControlHelpers.GetAderCode<CProject>(ProjectGlobals.CurrentProject, 55, '\u0019') * 0.1 * axisSettings.Scale * shp.Dia;

            object katman = ProjectGlobals.LAYS[LayName.Donati];
            Poz.FillDimensionsFromPoints(P1, ref shp);
            shp.Pozs = EtiketTipi.Normal;

            shp.DemIsmi = cmdKiris.DecodeString(null, 'l', 660537932, 3);
            int adet = BeamPrompts.GetQuantity(shp, 6, 97);
            shp.QtyLabel = adet.ToString();

            AddBoundary(P1, shp, katman as string, GetProjectFlag(ProjectGlobals.CurrentProject, 49, '>'), axisSettings.showText);

            DrawSectionLines(item, P1, DemirTipi.Montaj, 0);
            // The shape's extent is the minimum PointScoreA and the maximum PointScoreB over P1's
            // points.
            double minX = ((IEnumerable<Point2d>)cmdKiris.ToPointArray(P1, 387, 'Ɣ')).Min(p => Selectors.Instance.PointScoreA(p));
            double maxX = ((IEnumerable<Point2d>)cmdKiris.ToPointArray(P1, 1009, 'Ϧ')).Max(p => Selectors.Instance.PointScoreB(p));

            foreach (CKiris kiris in selectedKirises)
            {
                // Each beam's test window is centred on its midpoint with half-width kesit/4. With
                // base 0, X 500, L 400 and kesit 60, the window is 685 to 715, so a shape spanning
                // 600 to 700 overlaps it and the beam gets IdMon = LastId.
                double kesit = ComputeSectionHeight(kiris);
                double sag = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 759, 644) + kiris.X + kiris.L / 2 + kesit / 4;
                double sol = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 485, 406) + kiris.X + kiris.L / 2 - kesit / 4;
                if (minX < sag && maxX > sol)
                {
                    kiris.IdMon = axisSettings.LastId;
                }
            }

            // The label sits 40 scaled units right of item.X + S2UL.
            double yaziX = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 51, 64) + item.X + item.S2UL + 40 * axisSettings.Scale;
            double yaziY = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 282, 366) - baseOffset3;
            // A beam below TopElevation lowers the label by 100 scaled units per unit of
            // difference: TopElevation 3.0, Elev 2.5 and scale 1 lower it by 50.
            yaziY -= (axisSettings.TopElevation - item.Elev) * 100 * axisSettings.Scale;

            DrawLeaderAnnotation(yaziX, yaziY, Dir.Left, Dir.Down, shp, false);
            // kancaKot is clamped only after the annotation has been placed.
            ClampToMinimum(ref axisSettings.kancaKot);
        }
    }
}
