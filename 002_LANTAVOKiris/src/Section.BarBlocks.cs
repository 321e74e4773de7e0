/*
 * Draws the bar symbols of a beam cross-section: for one bar group it works out insert points,
 * places a scaled block at each, draws a leader from each, and finishes with a balloon label
 * through PlaceBalloon. The layout of the points is chosen by comparing the beam width b with
 * TrpEtrWd and then DblEtrWd. TryResolveDemir supplies the bar record for two of the drawing
 * methods and tags it with its type, which PlaceBalloon then reads. All methods share the context,
 * kiris and cmdKiris fields of the partial class.
 */
using Microsoft.Win32;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using LANTAVO.Main;
namespace LANTAVO.Kiris
{
    public partial class Section
    {
        #region Methods: Private
        /// <summary>
        /// Looks up the first entry of context.Members whose predicate matches the requested type
        /// group. It returns false, with demir left null, when FindIndex reports no match (-1). On
        /// a match it hands back that list entry and stamps its DTip with tip.
        /// </summary>
        private bool TryResolveDemir(DemirTipi tip, out CDemir demir)
        {
            int index = default;
            demir = null;
            index = 0;
            switch (tip)
            {
                case DemirTipi.Montaj:
                    index = context.Members.FindIndex(DemirPredicates.Instance.MatchesTypes0to3);
                    break;
                case DemirTipi.Aciklik:
                    index = context.Members.FindIndex(DemirPredicates.Instance.MatchesTypes4to7);
                    break;
                case DemirTipi.Govde:
                    index = context.Members.FindIndex(DemirPredicates.Instance.MatchesType8);
                    break;
                case DemirTipi.UstIlave:
                    index = context.Members.FindIndex(DemirPredicates.Instance.MatchesTypes10to12);
                    break;
                case DemirTipi.AltIlave:
                    index = context.Members.FindIndex(DemirPredicates.Instance.MatchesTypes13to15);
                    break;
                case DemirTipi.Etriye:
                    index = context.Members.FindIndex(DemirPredicates.Instance.MatchesType16);
                    break;
            }
            if (index < 0)
            {
                return false;
            }
            demir = context.Members[index];
            // This changes the shared list entry itself, so the type tag stays on that member.
            // PlaceBalloon relies on DTip to decide whether the label line goes above or below.
            demir.DTip = tip;
            return true;
        }
        /// <summary>
        /// The bar here is read from the entity kiris.IdMon rather than from context.Members, so
        /// its DTip comes from that read and not from TryResolveDemir.
        /// </summary>
        private void DrawBlockLayout()
        {
            Database database = cmdKiris.GetDatabase(916, 'Μ');
            Point3dCollection points = new Point3dCollection();
            string supportPath = ProjectGlobals.SUPTPATH;
            string blockName = KirisForm.LookupCachedString(26551001, typeof(DemirPredicates), 3);
            CDemir demir = new CDemir();
            KirisHelper.ReadDemirFromEntity(kiris.IdMon, ref demir, 738, '˄');
            // Block scale is bar diameter times Offset over 10. For example, Dia 16 and Offset 1
            // give 1.6; the stirrup diameter below is scaled the same way.
            double scale = demir.Dia * context.Offset / 10d;
            double stirrupDia = kiris.EtrDia1 * context.Offset / 10d;
            // Reference height for the labels, taken from the section location coordinate minus
            // Angle, half the stirrup diameter and one scaled bar diameter.
            double baseY = BeamPrompts.GetPointCoordinate(ref context.Location, 376, 268) - context.Angle - stirrupDia / 2d - scale;
            // The width tests run in this order and the first one met wins. With TrpEtrWd 35,
            // DblEtrWd 25 and b 40, CollectTopPoints fills the points; with b 30
            // CollectBottomPoints does; with b 20 AddSpacedPoints does.
            if (kiris.b >= kiris.TrpEtrWd)
            {
                CollectTopPoints(demir, scale, ref points);
            }
            else if (kiris.b >= kiris.DblEtrWd)
            {
                CollectBottomPoints(demir, scale, ref points);
            }
            else
            {
                AddSpacedPoints(demir, scale, ref points);
            }
            for (int i = 0; i < points.Count; i++)
            {
                // A new Block object is built for each point, so the scale and insert point set
                // below apply only to this bar.
                Block block = new Block(database, supportPath, blockName, KirisForm.LookupCachedString(26550985, typeof(Section), 6));
                KirisHelper.SetBlockScale<Block>(block, new Scale3d(scale, scale, 1d), 954, 926);
                cmdKiris.SetInsertPoint<Block>(block, KirisHelper.GetPointAt<Point3dCollection>(points, i, '\u009F', 'ñ'), 273, 'ě');
                // If the first insert step reports failure, the method returns at once and skips
                // the remaining points and the balloon. The second call's result is not checked.
                if (!PrepareAndInsertBlock<Block>(block, 'ɢ', 620))
                {
                    return;
                }
                PrepareAndInsertBlock<Block>(block, 'ə', 598);
                Point3d point = KirisHelper.GetPointAt<Point3dCollection>(points, i, 'ſ', 'đ');
                // The leader ends 15 × Offset above baseY. That is the same height offset
                // PlaceBalloon later uses for a Montaj bar.
                Point3d labelPoint = new Point3d(BeamPrompts.GetPointCoordinate(ref point, 273, 354), baseY + 15d * context.Offset, 0d);
                CreateLine(points[i], labelPoint, ProjectGlobals.LAYS[LayName.DonatiTnm]);
            }
            demir.Pozs = EtiketTipi.EtrKesit;
            // Indexing points[0] requires at least one point to have been collected by the branch
            // above.
            Point3d firstPoint = points[0];
            PlaceBalloon(firstPoint.X, baseY, ref demir);
        }
        private void DrawTerminalBlock()
        {
            Database database = cmdKiris.GetDatabase(93, 'U');
            Point3dCollection points = new Point3dCollection();
            string supportPath = ProjectGlobals.SUPTPATH;
            string blockName = KirisForm.LookupCachedString(26551007, typeof(fEtriye), 5);
            CDemir demir;
            // With no Aciklik member in context.Members nothing is drawn.
            if (!TryResolveDemir(DemirTipi.Aciklik, out demir))
            {
                return;
            }
            demir.Id = kiris.IdAck;
            double scale = demir.Dia * context.Offset / 10d;
            double stirrupDia = kiris.EtrDia1 * context.Offset / 10d;
            if (kiris.b >= kiris.TrpEtrWd)
            {
                AddSectionPoints(demir, scale, ref points);
            }
            else if (kiris.b >= kiris.DblEtrWd)
            {
                GeneratePoints(demir, scale, ref points);
            }
            else
            {
                AddAlternatePoints(demir, scale, ref points);
            }
            // Unlike DrawBlockLayout, this reference height lies h below the location coordinate,
            // raised by Angle, the scaled bar diameter and half the stirrup diameter.
            double baseY = BeamPrompts.GetPointCoordinate(ref context.Location, 813, 857) - kiris.h + context.Angle + scale + stirrupDia / 2d;
            for (int i = 0; i < points.Count; i++)
            {
                Point3d point = KirisHelper.GetPointAt<Point3dCollection>(points, i, 'Ͳ', '\u031C');
                Block block = new Block(database, supportPath, blockName, KirisForm.LookupCachedString(26550989, typeof(KirisForm.DimStyleSourceA), 2));
                KirisHelper.SetBlockScale<Block>(block, new Scale3d(scale, scale, 1d), 691, 663);
                cmdKiris.SetInsertPoint<Block>(block, point, 819, '\u0339');
                if (!PrepareAndInsertBlock<Block>(block, '΅', 907))
                {
                    return;
                }
                PrepareAndInsertBlock<Block>(block, 'Ȃ', 525);
                // The leader is drawn toward a point 0.15 / Length below baseY. The balloon then
                // sits a further 15 × Offset lower, because this bar's DTip is Aciklik.
                Point3d labelPoint = new Point3d(BeamPrompts.GetPointCoordinate(ref point, 608, 531), baseY - 0.15 / context.Length, 0d);
                CreateLine(point, labelPoint, ProjectGlobals.LAYS[LayName.DonatiTnm]);
            }
            demir.Pozs = EtiketTipi.EtrKesit;
            Point3d firstPoint = points[0];
            PlaceBalloon(firstPoint.X, baseY, ref demir);
        }
        private void DrawGovernorBlock()
        {
            Point3d point = App.Icons.BlockPlacementJig.OriginPoint(579, 639);
            double firstRowY = 0d;
            Database database = cmdKiris.GetDatabase(308, 'ļ');
            string supportPath = ProjectGlobals.SUPTPATH;
            string blockName = KirisForm.LookupCachedString(26551004, typeof(KirisForm.AksFinder), 6);
            CDemir demir;
            if (!TryResolveDemir(DemirTipi.Govde, out demir))
            {
                return;
            }
            demir.Id = kiris.IdGov;
            double scale = demir.Dia * context.Offset / 10d;
            double stirrupDia = kiris.EtrDia1 * context.Offset / 10d;
            double startX = BeamPrompts.GetPointCoordinate(ref context.Location, 191, 204) + 0.1 / context.Length + context.Angle + scale / 2d + stirrupDia;
            // Rows are spread evenly over the height. For example, h 60 and govNOR 2 give a
            // spacing of 20, with rows 20 and 40 below the location coordinate.
            double rowSpacing = kiris.h / (kiris.govNOR + 1);
            // Clear distance between the left and right bar centres: the width less cover on both
            // sides, one bar diameter and two stirrup diameters.
            double width = kiris.b - 2d * context.Angle - scale - 2d * stirrupDia;
            Point3d endPoint;
            for (int i = 0; i < kiris.govNOR; i++)
            {
                double rowY = BeamPrompts.GetPointCoordinate(ref context.Location, 543, 619) - (i + 1) * rowSpacing;
                point = new Point3d(startX, rowY, 0d);
                if (i == 0)
                {
                    firstRowY = rowY;
                }
                Block block = new Block(database, supportPath, blockName, KirisForm.LookupCachedString(26550985, typeof(BlockHost), 6));
                KirisHelper.SetBlockScale<Block>(block, new Scale3d(scale, scale, 1d), 472, 508);
                cmdKiris.SetInsertPoint<Block>(block, point, 306, 'ĸ');
                if (!PrepareAndInsertBlock<Block>(block, 'ɫ', 613))
                {
                    return;
                }
                // The same block object is inserted twice at the left point, then moved to the
                // right end of the row and inserted once more.
                PrepareAndInsertBlock<Block>(block, 'Ȇ', 521);
                cmdKiris.SetInsertPoint<Block>(block, new Point3d(startX + width, rowY, 0d), 223, 'Õ');
                PrepareAndInsertBlock<Block>(block, '˶', 761);
                // The last row breaks out before its horizontal leader is drawn, so only rows
                // above it get one.
                if (i == kiris.govNOR - 1)
                {
                    break;
                }
                endPoint = new Point3d(startX + width + 7d * context.Offset, rowY, 0d);
                CreateLine(point, endPoint, ProjectGlobals.LAYS[LayName.DonatiTnm]);
            }
            // With two or more rows, a vertical line at startX + width + 7 × Offset joins the last
            // row's height to the first row's. It links the ends of the horizontal leaders.
            if (kiris.govNOR > 1)
            {
                endPoint = new Point3d(startX + width + 7d * context.Offset, firstRowY, 0d);
                point = new Point3d(endPoint.X, point.Y, 0d);
                CreateLine(point, endPoint, ProjectGlobals.LAYS[LayName.DonatiTnm]);
            }
            demir.Pozs = EtiketTipi.EtrKesit;
            // Because Govde is not Montaj, PlaceBalloon subtracts 15 × Offset again, which puts
            // the label line at point.Y. If govNOR is 0, point is still the jig origin.
            PlaceBalloon(startX, point.Y + 15d * context.Offset, ref demir);
        }
        private void PlaceBalloon(double x, double y, ref CDemir demir)
        {
            // The gap between the bar reference and the label line, and between the section edge
            // and the line end, in units scaled by Offset.
            const double BalloonGap = 15D;
            double lineY;
            // Only Montaj bars take their label line above y; every other type goes below.
            if (demir.DTip == DemirTipi.Montaj)
            {
                lineY = y + BalloonGap * context.Offset;
            }
            else
            {
                lineY = y - BalloonGap * context.Offset;
            }
            Point3d start = new Point3d(x, lineY, 0);
            // The line runs from x to 15 × Offset past the far edge of the section, found by
            // adding b to the location coordinate.
            double endX = BeamPrompts.GetPointCoordinate(ref context.Location, 388, 503) + kiris.b + BalloonGap * context.Offset;
            Point3d end = new Point3d(endX, lineY, 0);
            CreateLine(start, end, ProjectGlobals.LAYS[LayName.DonatiTnm]);
            double balloonRadius = ProjectGlobals.CurrentProject.BalonScale / 2d;
            // The balloon is placed 1.25 balloon radii beyond the line end. For example,
            // BalonScale 10 gives radius 5 and an offset of 6.25.
            start = new Point3d(BeamPrompts.GetPointCoordinate(ref end, 632, 523) + balloonRadius * 1.25, BeamPrompts.GetPointCoordinate(ref end, 696, 716), 0d);
            Utils.InsertBalloonForEntity(start, demir.Id);
        }
        #endregion
    }
}
