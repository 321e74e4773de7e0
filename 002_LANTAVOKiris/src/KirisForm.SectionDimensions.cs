/*
 * Draws section annotation into the current AutoCAD drawing for each configured axis: outline
 * lines on the beam layer, extension lines on a second layer, and a chained row of aligned
 * dimensions. DrawSectionDimensions walks axisSettings.AxisPositions and finds the matching CAks
 * through a shared AksRightLeftFilter. It takes one beam on each side from selectedKirises,
 * computes the points from elevations, heights and the axis's S1U/S1A/S2U/S2A values, and emits
 * geometry only through DrawLine and AddDimensionRow. InsertBlock separately places a named block
 * from the style drawing at a point on a given layer.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// Writes the new block's ObjectId into id only after both prepareExt and insert succeed;
        /// on either failure it returns false and id keeps the caller's value.
        /// </summary>
        internal bool InsertBlock(string stildBlockName, Autodesk.AutoCAD.Geometry.Point3d position, string layerName, ref Autodesk.AutoCAD.DatabaseServices.ObjectId id)
        {
            System.IO.FileInfo styleFile = new System.IO.FileInfo(LANTAVO.Main.ProjectGlobals.STILDWG);
            // Trim strips every character of the decoded string from both ends of the file name,
            // not a whole substring.
            string styleFileName = styleFile.Name.Trim(cmdKiris.DecodeString(null, 'H', 660537985, 2).ToCharArray());

            Braviro.Acad.Block myBlock = new Braviro.Acad.Block(cmdKiris.GetDatabase(317, 'ĵ') as Autodesk.AutoCAD.DatabaseServices.Database,
                styleFile,
                stildBlockName,
                styleFileName);

            cmdKiris.SetInsertPoint(myBlock, position, 230, 'ì');

            myBlock.UVAL = Autodesk.AutoCAD.DatabaseServices.UnitsValue.Undefined;
            // The scale is uniform on all three axes and equals axisSettings.Scale, the same
            // factor applied to every offset in DrawSectionDimensions.
            myBlock.setScale(new Autodesk.AutoCAD.Geometry.Scale3d(axisSettings.Scale));
            myBlock.InsLayer = layerName;

            // prepareExt has to succeed before insert is attempted; the insertion point, units,
            // scale and layer are all set beforehand.
            if (myBlock.prepareExt() == false)
                return false;

            if (myBlock.insert() == false)
                return false;

            id = myBlock.IdRef;

            return true;
        }

        #region [ Secidar Annotation ciziminin yapildigi fonksiyon ]
        private bool DrawSectionDimensions()
        {
            // One filter serves every iteration; its Reference is reassigned per axis, so the side
            // predicates below always test against the current axis.
            AksRightLeftFilter filter = new AksRightLeftFilter();
            filter.Owner = this;

            double offsetX = 0;

            string Laylar = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Kiris];
            string TempSecidAnoLayer = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Kesik];

            Autodesk.AutoCAD.Geometry.Point3d temlPosSag;
            Autodesk.AutoCAD.Geometry.Point3d temlPosSol = temlPosSag = Autodesk.AutoCAD.Geometry.Point3d.Origin;

            CKiris kirs = new CKiris();
            CKiris krs = new CKiris();

            foreach (KeyValuePair<string, double> entry in axisSettings.AxisPositions)
            {
                FileKey key = new FileKey();
                key.RightFilter = filter;
                key.NameEntry = entry;

                try
                {
                    // First throws when no CAks matches; the catch turns that into skipping this
                    // axis rather than ending the method.
                    filter.Reference = aksList.First(key.MatchesMainAxisOrEntry);
                }
                catch
                {
                    continue;
                }

                CAks aks = filter.Reference;
                double scaler = axisSettings.Scale;

                // A side counts as present only when at least one selected beam matches; the beam
                // drawn is then the first one accepted by the stricter predicate.
                bool hasRight = selectedKirises.Count(filter.MatchesAksRight) > 0;
                if (hasRight)
                    kirs = selectedKirises.First(filter.MatchesAksRightChecked);

                bool hasLeft = selectedKirises.Count(filter.MatchesAksLeft) > 0;
                if (hasLeft)
                    krs = selectedKirises.First(filter.MatchesAksLeftOnly);

                // An axis with no beam on either side ends the whole method with false; lines
                // already drawn for earlier axes stay in the drawing.
                if (!hasRight && !hasLeft)
                    return false;

                // ---------- SAG ----------

                double kot = hasRight ? kirs.Elev : krs.Elev;
                double yukseklik = hasRight ? kirs.h : krs.h;
                double toplam = aks.S1U + aks.S2U;
                // Elevation difference is scaled by 100 and by the drawing scale, plus a 20-unit
                // margin; e.g. TopElevation 3.0, kot 2.5, scale 1 gives 50 + 20 = 70.
                double kotFark = (axisSettings.TopElevation - kot) * 100 * scaler + 20 * scaler;

                if (toplam > 0)
                    offsetX = entry.Value - aks.S1U - axisSettings.BasePoint.X;
                else
                    offsetX = entry.Value - aks.S1A - axisSettings.BasePoint.X;

                // With toplam > 0 the X offset subtracts S1U, otherwise S1A; e.g. entry.Value 500
                // and S1U 15 put the line at X 485.
                temlPosSol = axisSettings.BasePoint + Autodesk.AutoCAD.Geometry.Vector3d.XAxis * offsetX;
                temlPosSag = temlPosSol + Autodesk.AutoCAD.Geometry.Vector3d.YAxis * (20 * scaler);
                // The start point sits 20 units above the base line, and the end drops kotFark
                // from there; with kotFark 70 it ends 50 units below the base line.
                temlPosSol = temlPosSag - Autodesk.AutoCAD.Geometry.Vector3d.YAxis * kotFark;

                if (toplam > 0)
                {
                    DrawLine(temlPosSol, temlPosSag, Laylar);
                }
                else if (hasRight && hasLeft)
                {
                    // Only when the other side's beam is higher is a connecting step drawn; e.g.
                    // krs.Elev 3.0 and kirs.Elev 2.8 give a 20-unit rise at scale 1.
                    double yukFarki = (krs.Elev - kirs.Elev) * 100 * scaler;
                    if (yukFarki > 0)
                    {
                        temlPosSag = temlPosSol + Autodesk.AutoCAD.Geometry.Vector3d.YAxis * yukFarki;
                        DrawLine(temlPosSol, temlPosSag, Laylar);
                    }
                }

                // moddif shifts the point horizontally by the gap between S1U and S1A, and only
                // when toplam > 0.
                double moddif = aks.S1U - aks.S1A;
                if (hasRight)
                {
                    if (moddif != 0 && toplam > 0)
                        temlPosSol = temlPosSol + Autodesk.AutoCAD.Geometry.Vector3d.XAxis * moddif;

                    temlPosSag = temlPosSol - Autodesk.AutoCAD.Geometry.Vector3d.YAxis * kirs.h;
                }
                else
                {
                    // Without a beam on this side, the horizontal shift and the drop by the other
                    // beam's height are drawn as lines instead of just moving the point.
                    if (moddif != 0 && toplam > 0)
                    {
                        temlPosSag = temlPosSol + Autodesk.AutoCAD.Geometry.Vector3d.XAxis * moddif;
                        DrawLine(temlPosSol, temlPosSag, Laylar);
                        temlPosSol = temlPosSag;
                    }

                    temlPosSag = temlPosSol - Autodesk.AutoCAD.Geometry.Vector3d.YAxis * krs.h;
                    DrawLine(temlPosSol, temlPosSag, Laylar);
                }

                // This drop runs from the bottom of the beam to the annotation band: baseOffset2
                // minus the beam height plus 140 units, less the scaled elevation difference.
                kotFark = baseOffset2 - yukseklik + 140 * scaler - (axisSettings.TopElevation - kot) * 100 * scaler;
                temlPosSol = temlPosSag - Autodesk.AutoCAD.Geometry.Vector3d.YAxis * kotFark;
                DrawLine(temlPosSol, temlPosSag, Laylar);

                // The X where this side's outline ends becomes the starting X of the dimension
                // chain.
                double sagToplam = temlPosSol.X;
                // The extension line starts 25 units below the outline end and runs to 80 units
                // above BasePoint.Y - BottomOffset.
                Autodesk.AutoCAD.Geometry.Point3d dimAyak = new Autodesk.AutoCAD.Geometry.Point3d(temlPosSol.X, temlPosSol.Y - 25 * scaler, 0);
                Autodesk.AutoCAD.Geometry.Point3d dimPos = new Autodesk.AutoCAD.Geometry.Point3d(temlPosSol.X, axisSettings.BasePoint.Y - axisSettings.BottomOffset + 80 * scaler, 0);
                DrawLine(dimAyak, dimPos, TempSecidAnoLayer);

                // ---------- SOL ----------

                kot = hasLeft ? krs.Elev : kirs.Elev;
                yukseklik = hasLeft ? krs.h : kirs.h;

                if (toplam > 0)
                    offsetX = entry.Value + aks.S2U - axisSettings.BasePoint.X;
                else
                    offsetX = entry.Value + aks.S2A - axisSettings.BasePoint.X;

                // Mirrors the first side, but S2U/S2A are added to the axis position and each beam
                // takes the other's role.
                kotFark = (axisSettings.TopElevation - kot) * 100 * scaler + 20 * scaler;

                temlPosSol = axisSettings.BasePoint + Autodesk.AutoCAD.Geometry.Vector3d.XAxis * offsetX;
                temlPosSag = temlPosSol + Autodesk.AutoCAD.Geometry.Vector3d.YAxis * (20 * scaler);
                temlPosSol = temlPosSag - Autodesk.AutoCAD.Geometry.Vector3d.YAxis * kotFark;

                if (toplam > 0)
                {
                    DrawLine(temlPosSol, temlPosSag, Laylar);
                }
                else if (hasRight && hasLeft)
                {
                    // The elevation difference is reversed compared with the first side, so at
                    // most one of the two steps is drawn for the same pair.
                    double yukFarki = (kirs.Elev - krs.Elev) * 100 * scaler;
                    if (yukFarki > 0)
                    {
                        temlPosSag = temlPosSol + Autodesk.AutoCAD.Geometry.Vector3d.YAxis * yukFarki;
                        DrawLine(temlPosSol, temlPosSag, Laylar);
                    }
                }

                // The operand order is reversed compared with the first side's moddif.
                moddif = aks.S2A - aks.S2U;
                if (hasLeft)
                {
                    if (moddif != 0 && toplam > 0)
                        temlPosSol = temlPosSol + Autodesk.AutoCAD.Geometry.Vector3d.XAxis * moddif;

                    temlPosSag = temlPosSol - Autodesk.AutoCAD.Geometry.Vector3d.YAxis * krs.h;
                }
                else
                {
                    if (moddif != 0 && toplam > 0)
                    {
                        temlPosSag = temlPosSol + Autodesk.AutoCAD.Geometry.Vector3d.XAxis * moddif;
                        DrawLine(temlPosSol, temlPosSag, Laylar);
                        temlPosSol = temlPosSag;
                    }

                    temlPosSag = temlPosSol - Autodesk.AutoCAD.Geometry.Vector3d.YAxis * kirs.h;
                    DrawLine(temlPosSol, temlPosSag, Laylar);
                }

                kotFark = baseOffset2 - yukseklik + 140 * scaler - (axisSettings.TopElevation - kot) * 100 * scaler;
                temlPosSol = temlPosSag - Autodesk.AutoCAD.Geometry.Vector3d.YAxis * kotFark;
                DrawLine(temlPosSol, temlPosSag, Laylar);

                dimAyak = new Autodesk.AutoCAD.Geometry.Point3d(temlPosSol.X, temlPosSol.Y - 25 * scaler, 0);
                dimPos = new Autodesk.AutoCAD.Geometry.Point3d(temlPosSol.X, axisSettings.BasePoint.Y - axisSettings.BottomOffset + 80 * scaler, 0);
                DrawLine(dimAyak, dimPos, TempSecidAnoLayer);

                // Dimensions chain from the first side's outline X; e.g. sagToplam 485, S1A 30,
                // S2A 30 give rows 485–515 and 515–545, and a width of 0.1*scaler or less is
                // skipped.
                double solToplam = sagToplam + aks.S1A;
                if (aks.S1A > 0.1 * scaler)
                    AddDimensionRow(sagToplam, solToplam);

                sagToplam = solToplam;
                solToplam = sagToplam + aks.S2A;
                if (aks.S2A > 0.1 * scaler)
                    AddDimensionRow(sagToplam, solToplam);
            }

            return true;
        }

        /// <summary>
        /// Adds a single Line on the given layer to the current space of the working database and
        /// reports true.
        /// </summary>
        private bool DrawLine(Autodesk.AutoCAD.Geometry.Point3d baslanic, Autodesk.AutoCAD.Geometry.Point3d bitic, string layerName)
        {
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;
            Autodesk.AutoCAD.DatabaseServices.Curve crv = new Autodesk.AutoCAD.DatabaseServices.Line(baslanic, bitic);
            crv.Layer = layerName;
            Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(crv, acCurDb);

            return true;
        }

        private void AddDimensionRow(double baslangicX, double bitisX)
        {
            // All rows share one Y, placed baseOffset2 plus 80 scaled units below the base point,
            // so chained dimensions line up.
            double dimY = axisSettings.BasePoint.Y - baseOffset2 - 80 * axisSettings.Scale;
            Autodesk.AutoCAD.Geometry.Point3d dimStart = new Autodesk.AutoCAD.Geometry.Point3d(baslangicX, dimY, 0);
            Autodesk.AutoCAD.Geometry.Point3d dimEnd = new Autodesk.AutoCAD.Geometry.Point3d(bitisX, dimY, 0);

            // The dimension goes on the Dim layer with a 15-unit scaled offset; its first argument
            // is the decoded string passed unchanged.
            addDim(cmdKiris.DecodeString(null, '¼', 660539858, 8), LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Dim], null, dimStart, dimEnd, 15 * axisSettings.Scale, false, false);
        }
        #endregion
    }
}
