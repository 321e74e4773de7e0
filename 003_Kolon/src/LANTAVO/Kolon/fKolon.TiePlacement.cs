/*
 * Builds reinforcement-bar records (CDemir) for a column, draws them as polylines in AutoCAD,
 * places a column block with a drag jig, and draws vertical guide lines. The three bar builders
 * share one pattern: they measure the distance between two picked points and pin each size by
 * setting Min equal to Max. They then set the quantity to the truncated distance over gap plus
 * one, and add a polyline on the layer from ProjectGlobals.LAYS[LayName.AralikOk]. PlaceBarColumn
 * and PlaceSideRow use model.Flags for the label level and then increment it, and PlaceSideRow
 * also grows Offset on each call. TryInsertBlock sets AnchorPoint, which DrawGridLines reads, so
 * the block must be placed before UpdateLayout draws grid lines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANTAVO.Main;
using Braviro.Acad;
using Properties;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;

using acApp = Autodesk.AutoCAD.ApplicationServices.Application;
using acDoc = Autodesk.AutoCAD.ApplicationServices.Document;
using acBlk = Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
using acDim = Autodesk.AutoCAD.DatabaseServices.DBObject;
using acDem = Autodesk.AutoCAD.DatabaseServices.DBText;
using acEnt = Autodesk.AutoCAD.DatabaseServices.Entity;
using System.Text.RegularExpressions;

namespace LANTAVO.Kolon
{
    public partial class fKolon : Form
    {
        /// <summary>
        /// Returns ObjectId.Null for a null or empty list. Only etrs[0] decides the dimensions,
        /// while the list's count becomes the repetition count in the quantity label.
        /// </summary>
        private ObjectId PlaceBarColumn(Point2d basePt, Point2d nextPt, List<CColEtr> etrs, double gap)
        {
            if (null == etrs) return ObjectId.Null;
            if (etrs.Count < 1) return ObjectId.Null;

            double xDif, xLen, yLen;
            #region boyutlandır

            // In the "k" branch the A side is split into BarXRep - 1 spaces. Example: A = 400,
            // Scale = 25, Rotation = 1, BarXRep = 4 gives xDif = (400 - 52) / 3 = 116; a repeat
            // count of 3 then gives xLen = 2 * 116 + 1 = 233, and yLen is B - 50.
            if (Resources2.GetLayoutText(etrs[0], 285, '\u0147') == "k")
            {
                xDif = (model.ProjectIndex.A - 2 * (model.Scale + model.Rotation)) / (model.ProjectIndex.BarXRep - 1);
                xLen = (Resources2.GetRepeatCount(etrs[0], 735, '\u02F8') - 1) * xDif + model.Rotation;
                yLen = model.ProjectIndex.B - 2 * model.Scale;
            }
            else
            {
                // The other branch mirrors the first: B and BarYRep set the spacing, the repeat
                // count sizes yLen, and xLen spans the full A less twice Scale.
                xDif = (model.ProjectIndex.B - 2 * (model.Scale + model.Rotation)) / (model.ProjectIndex.BarYRep - 1);
                xLen = model.ProjectIndex.A - 2 * model.Scale;
                yLen = (Resources2.GetRepeatCount(etrs[0], 511, '\u01D7') - 1) * xDif + model.Rotation;
            }
            #endregion

            CDemir pz = new CDemir();
            // basePt is passed by ref, so the value used for the polyline below is whatever
            // GetDistance leaves in it.
            double _len = cmdKolon.GetDistance(ref basePt, nextPt, 620, 573);
            int _etrDia = model.ProjectIndex.EtrDia;

            #region 'özellik girişi

            // Each size has equal Min and Max, so it holds one fixed value; A and B use Multiplier
            // 2 while C and D use 1, both C and D being EtrDia scaled by model.Rotation.
            pz.SizeA.Multiplier = 2;
            pz.SizeA.Min = xLen;
            pz.SizeA.Max = xLen;
            pz.LabelA = cmdKolon.GetBackgroundImage(ref pz.SizeA, '\u037D', 811);
            pz.SizeB.Multiplier = 2;
            pz.SizeB.Min = yLen;
            pz.SizeB.Max = yLen;
            pz.LabelB = cmdKolon.GetBackgroundImage(ref pz.SizeB, '\u00F9', 175);
            pz.SizeC.Multiplier = 1;
            pz.SizeC.Min = _etrDia * model.Rotation;
            pz.SizeC.Max = _etrDia * model.Rotation;
            pz.LabelC = cmdKolon.GetBackgroundImage(ref pz.SizeC, '9', 111);
            pz.SizeD.Multiplier = 1;
            pz.SizeD.Min = _etrDia * model.Rotation;
            pz.SizeD.Max = _etrDia * model.Rotation;
            pz.LabelD = cmdKolon.GetBackgroundImage(ref pz.SizeD, '\u029D', 715);
            pz.Dia = _etrDia;
            pz.DTip = DemirTipi.Etriye;
            pz.Formula = FormulaType.Normal;
            pz.GapEx.Multiplier = 1;
            pz.GapEx.Max = gap;
            pz.GapEx.Min = gap;
            pz.IncludeBOM = true;
            pz.Mult = 1;
            pz.GrpAdet = model.ProjectIndex.BenzerAdet;
            pz.Note = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 6, 219060834);
            pz.PozType = "MNTOLM";
            pz.IsGap = true;
            // The count truncates before adding one. Example: _len = 1000, gap = 150 gives
            // (int)6.67 = 6, plus 1 = 7.
            cmdKolon.ResourceResolver.SetQuantity(pz, (int)(_len / gap) + 1, 419, '\u01A4');
            pz.QtyRep = etrs.Count;
            // With three entries and quantity 7 the label reads "(3)x7"; with exactly one entry it
            // is just "7".
            pz.QtyLabel = (etrs.Count != 1 ? "(" + etrs.Count.ToString() + ")x" + cmdKolon.ResourceResolver.GetQuantity(pz, 540, 597).ToString() : cmdKolon.ResourceResolver.GetQuantity(pz, 220, 149).ToString());
            pz.Pozs = EtiketTipi.EtrKesitQty;
            // The label level is read as Flags + 1 before the increment below, so it equals Flags
            // after this call.
            pz.PozLblLev = model.Flags + 1;
            pz.Sistem = "MANÇON";
            // Runs only after every size, gap and quantity has been assigned to pz.
            Poz.calcLen(ref pz);
            model.Flags++;

            #endregion
            string _poly;
            _poly = (string)ProjectGlobals.LAYS[LayName.AralikOk];

            // Drawn on the layer in slot 15 of ProjectGlobals.LAYS.
            return Utils.addPlineEx(pz, basePt, nextPt, _poly, model.Rotation, true, StructuralRole.Kolon, true);
        }

        /// <summary>
        /// Unlike the list-based builders, the caller passes xLen and yLen directly. No QtyRep,
        /// label level or Flags change is set here, and the new polyline id is added to
        /// model.SelectedIds instead of being returned.
        /// </summary>
        private void PlaceBarRow(Point2d basePt, Point2d nextPt, double xLen, double yLen, double gap)
        {
            CDemir pz = new CDemir();
            double _len = cmdKolon.GetDistance(ref basePt, nextPt, 738, 691);
            int _etrDia = model.ProjectIndex.EtrDia;
            ObjectId _oly;

            pz.SizeA.Multiplier = 2;
            pz.SizeA.Min = xLen;
            pz.SizeA.Max = xLen;
            pz.LabelA = cmdKolon.GetBackgroundImage(ref pz.SizeA, '\u01BF', 489);
            pz.SizeB.Multiplier = 2;
            pz.SizeB.Min = yLen;
            pz.SizeB.Max = yLen;
            pz.LabelB = cmdKolon.GetBackgroundImage(ref pz.SizeB, '\u03A7', 1009);
            pz.SizeC.Multiplier = 1;
            pz.SizeC.Min = _etrDia * model.Rotation;
            pz.SizeC.Max = _etrDia * model.Rotation;
            pz.LabelC = cmdKolon.GetBackgroundImage(ref pz.SizeC, '\u010C', 346);
            pz.SizeD.Multiplier = 1;
            pz.SizeD.Min = _etrDia * model.Rotation;
            pz.SizeD.Max = _etrDia * model.Rotation;
            pz.LabelD = cmdKolon.GetBackgroundImage(ref pz.SizeD, '\u025E', 520);
            pz.Dia = _etrDia;
            pz.DTip = DemirTipi.Etriye;
            pz.Formula = FormulaType.Normal;
            pz.GapEx.Multiplier = 1;
            pz.GapEx.Max = gap;
            pz.GapEx.Min = gap;
            pz.IncludeBOM = true;
            pz.Mult = 1;
            pz.GrpAdet = model.ProjectIndex.BenzerAdet;
            pz.Note = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 6, 219060834);
            pz.PozType = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 5, 219060202);
            pz.IsGap = true;
            cmdKolon.ResourceResolver.SetQuantity(pz, (int)(_len / gap) + 1, 585, '\u024E');
            pz.QtyLabel = cmdKolon.ResourceResolver.GetQuantity(pz, 26, 83).ToString();
            pz.Pozs = EtiketTipi.EtrKesitQty;
            pz.Sistem = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 7, 219060835);
            // Called with pz by ref once all fields are set, taking the place of the Poz.calcLen
            // step used in PlaceBarColumn.
            AssemblyResolver.AssemblyResolver2.HasLength(ref pz, 546, '\u025F');

            _oly = Utils.addPlineEx(pz, basePt, nextPt, (string)ProjectGlobals.LAYS[LayName.AralikOk], model.Rotation, true
                                , StructuralRole.Kolon, true);
            model.SelectedIds.Add(_oly);
        }

        /// <summary>
        /// Builds a Ciroz-type bar with only sizes A, B and C. It returns ObjectId.Null for a null
        /// or empty list, and otherwise shifts Offset so later placements move further along.
        /// </summary>
        private ObjectId PlaceSideRow(Point2d basePt, Point2d nextPt, List<CColEtr> etrs, double gap)
        {
            if (null == etrs) return ObjectId.Null;
            if (etrs.Count < 1) return ObjectId.Null;

            double _len;
            string capText = Resources2.GetLayoutText(etrs[0], 712, '\u0291');
            CDemir pz = new CDemir();
            _len = cmdKolon.GetDistance(ref basePt, nextPt, 716, 669);
            int _etrDia = model.ProjectIndex.EtrDia;

            pz.SizeA.Multiplier = 1;
            pz.SizeA.Min = _etrDia * model.Rotation;
            pz.SizeA.Max = _etrDia * model.Rotation;
            pz.LabelA = cmdKolon.GetBackgroundImage(ref pz.SizeA, '\u0378', 814);
            pz.SizeB.Multiplier = 1;
            // The "k" case spans B, otherwise A, each less twice Scale. Example: B = 300, Scale =
            // 25 gives 250.
            pz.SizeB.Min = (capText == "k" ? model.ProjectIndex.B - 2 * model.Scale : model.ProjectIndex.A - 2 * model.Scale);
            pz.SizeB.Max = pz.SizeB.Min;
            pz.LabelB = cmdKolon.GetBackgroundImage(ref pz.SizeB, '\u02C9', 671);
            pz.SizeC.Multiplier = 1;
            pz.SizeC.Min = _etrDia * model.Rotation;
            pz.SizeC.Max = _etrDia * model.Rotation;
            pz.LabelC = cmdKolon.GetBackgroundImage(ref pz.SizeC, '\u02CD', 667);
            pz.Dia = _etrDia;
            pz.DTip = DemirTipi.Ciroz;
            pz.Formula = FormulaType.Normal;
            pz.GapEx.Multiplier = 1;
            pz.GapEx.Max = gap;
            pz.GapEx.Min = gap;
            pz.IncludeBOM = true;
            pz.Mult = 1;
            pz.GrpAdet = model.ProjectIndex.BenzerAdet;
            pz.Note = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 8, 219060844);
            pz.PozType = "ETRYLS";
            pz.IsGap = true;
            cmdKolon.ResourceResolver.SetQuantity(pz, (int)(_len / gap) + 1, 774, '\u0301');
            pz.QtyRep = etrs.Count;
            pz.QtyLabel = (etrs.Count != 1 ? "(" + etrs.Count.ToString() + ")x" + cmdKolon.ResourceResolver.GetQuantity(pz, 793, 848).ToString() : cmdKolon.ResourceResolver.GetQuantity(pz, 900, 973).ToString());
            pz.Pozs = EtiketTipi.EtrKesitQty;
            pz.PozLblLev = model.Flags + 1;
            pz.Sistem = "KOLON DEMİRLERİ";
            AssemblyResolver.AssemblyResolver2.HasLength(ref pz, 430, '\u01D3');

            // The polyline ends are rebuilt from coordinates read out of basePt and nextPt rather
            // than passing the picked points straight through.
            Point2d startPt = new Point2d(AssemblyResolver.AssemblyResolver2.GetPointLength(ref basePt, 303, '\u012C'), AssemblyResolver.AssemblyResolver2.GetPointLength(ref basePt, 878, '\u036A'));
            Point2d endPt = new Point2d(AssemblyResolver.AssemblyResolver2.GetPointLength(ref nextPt, 113, 'r'), AssemblyResolver.AssemblyResolver2.GetPointLength(ref nextPt, 324, '\u0140'));
            string _poly;
            _poly = (string)ProjectGlobals.LAYS[LayName.AralikOk];
            ObjectId _oly = AssemblyResolver.AssemblyResolver2.AddPolyline(pz, startPt, endPt, _poly, model.Rotation, true, StructuralRole.Kolon, true, 72, '2');
            model.Flags++;
            // Offset persists between calls: each call adds BaseHeight plus either EtrDia times
            // Rotation or A less twice Scale, depending on capText.
            Offset += BaseHeight;
            Offset += capText == AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 2, 219060816) ? _etrDia * model.Rotation : model.ProjectIndex.A - 2 * model.Scale;
            return _oly;
        }

        /// <summary>
        /// Returns false and leaves AnchorPoint unchanged if the block cannot be prepared or the
        /// jig ends with any status other than OK.
        /// </summary>
        private bool TryInsertBlock()
        {
            double x, y, _shift;

            // Example: Left = 0, CoverOffset = 0, Rotation = 1, Gap = 10, A = 400 gives x = 12.5 +
            // 20 + 400 + 100 = 532.5; _shift keeps only the left part, 12.5.
            x = model.Left + CoverOffset + 12.5 * model.Rotation + model.Gap * 2 +
                model.ProjectIndex.A + 100 * model.Rotation;
            _shift = model.Left + CoverOffset + 12.5 * model.Rotation;
            // model.Top records H plus BarLength, plus TemelYuk for a Temel seating, before Radius
            // and B are added to the block's height.
            y = model.ProjectIndex.H + BarLength;
            if (model.ProjectIndex.Alt == KolonOturma.Temel)
            {
                y += model.ProjectIndex.TemelYuk;
            }
            model.Top = y;
            y += model.Radius + model.ProjectIndex.B;

            Database db = cmdKolon.ResourceResolver.GetDatabase(752, '\u02EE');
            string _bPath = ProjectGlobals.SUPTPATH;
            Block _block = new Block(db, _bPath,
                                     "Tools", "Kolon");
            if (!AssemblyResolver.PrepareAndInsert(_block, 235, '\u00E0'))
            {
                return false;
            }
            ObjectId recId = AssemblyResolver.GetBlockTableRecordId(cmdKolon.ResourceResolver.GetDatabase(258, '\u011C'),
                    AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219060197), '\u03D6', 1008);

            BlockReference _br = new BlockReference(cmdKolon.GetOrigin(503, 449), recId);
            // The negated y scale flips the block vertically, so it extends downward from its
            // insertion point.
            Resources2.SetBlockScale(_br, new Scale3d(x, y * -1, 1), '\u0280', 760);

            App.Icons.BlockPlacementJig _btmove = new App.Icons.BlockPlacementJig(_br);
            if (cmdKolon.DragJig(AssemblyResolver.AssemblyResolver2.GetEditor(619, '\u0202'), _btmove, 81, 'Q').Status != PromptStatus.OK)
            {
                return false;
            }
            // AnchorPoint sits _shift to the right of where the jig left the block and is the
            // origin DrawGridLines measures from.
            AnchorPoint = new Point3d(_br.Position.X + _shift,
            _br.Position.Y, 0);

            return true;
        }

        /// <summary>
        /// Sets only the shared defaults (diameter, group count, BOM flag, multiplier, role);
        /// sizes, gaps and quantities are left to the caller.
        /// </summary>
        private void ApplyBarDefaults(ref CDemir pz)
        {

            pz.Dia = model.ProjectIndex.BarDia;
            pz.DTip = DemirTipi.Undefined;
            pz.GrpAdet = model.ProjectIndex.BenzerAdet;
            pz.IncludeBOM = true;
            pz.Mult = 1;
            pz.StrRole = StructuralRole.Kolon;
        }

        /// <summary>
        /// The two checks are independent, so both drawings, one, or neither may run.
        /// </summary>
        private void UpdateLayout()
        {

            if (model.ProjectIndex.Alt == KolonOturma.Temel)
            {
                DrawGridLines();
            }
            if (model.ProjectIndex.Ust == KolonOturma.Arakat)
            {
                DrawLabels();
            }

        }

        /// <summary>
        /// Draws BarXRep vertical lines spread across A less twice Scale, from y up to y2, and adds
        /// a horizontal stub of length ReinforcementArea outward from the first and last lines.
        /// </summary>
        private void DrawGridLines()
        {
            int _count = model.ProjectIndex.BarXRep;
            string _lay = (string)ProjectGlobals.LAYS[LayName.DonatiGorunus];
            // Example: A = 400, Scale = 25, BarXRep = 4 gives xDif = 350 / 3 ≈ 116.67, so the
            // lines sit at offsets 0, 116.67, 233.33 and 350 - 4 * Rotation.
            double xDif = (model.ProjectIndex.A - 2 * model.Scale) / (_count - 1);

            double x = Resources2.GetCoordinate(ref AnchorPoint, 132, 233) + model.Gap + model.Scale + 2 * model.Rotation;
            double y = Resources2.GetCoordinate(ref AnchorPoint, 853, 827) + model.Scale;
            // The top end also includes TemelYuk, matching the height TryInsertBlock uses when the
            // column sits on Temel.
            double y2 = Resources2.GetCoordinate(ref AnchorPoint, 12, 98) + model.ProjectIndex.TemelYuk + BarLength;

            for (int i = 0; i < _count; i++)
            {
                Point3d pt1, pt2;
                double dx;

                // The last line is pulled inward by 4 * Rotation; with a single line this also
                // applies at i = 0, giving dx = -4 * Rotation.
                if (i == _count - 1)
                {
                    dx = (i * xDif) - 4 * model.Rotation;
                }
                else
                {
                    dx = i * xDif;
                }
                pt1 = new Point3d(x + dx, y, 0);
                pt2 = new Point3d(x + dx, y2, 0);
                AssemblyResolver.AssemblyResolver2.AddLineBetween(pt1, pt2, _lay, '\u02F0', 693);

                if (i == 0)
                {
                    // The first stub runs left from the first line's base point.
                    pt2 = new Point3d(x - ReinforcementArea, y, 0);
                    AssemblyResolver.AssemblyResolver2.AddLineBetween(pt1, pt2, _lay, '\u02E4', 673);
                }
                if (i == _count - 1)
                {
                    // The last stub runs right from the last line's base point and is drawn
                    // through Utils.addLine instead of AddLineBetween.
                    pt2 = new Point3d(x + dx + ReinforcementArea, y, 0);
                    Utils.addLine(pt1, pt2, _lay);
                }
            }
        }
    }
}
