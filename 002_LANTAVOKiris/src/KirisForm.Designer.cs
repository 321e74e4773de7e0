using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        private void DrawKirisLayout(CKiris yd_)
        {
            double posEL = (this.axisSettings.TopElevation - yd_.Elev) * 100.0 * this.axisSettings.Scale;
            double topY = BeamPrompts.GetPointCoordinate(ref this.axisSettings.BasePoint, 522, 638) - this.baseOffset3 / 2.0 - posEL;
            double bottomY = BeamPrompts.GetPointCoordinate(ref this.axisSettings.BasePoint, 894, 778) - yd_.h + this.baseOffset3 / 2.0 - posEL;
            double height = this.ComputeSectionHeight(yd_);
            double usable = height - 10.0 * this.axisSettings.Scale;
            bool hasRemainder = usable / yd_.EtrAra1 > (int)(usable / yd_.EtrAra1);
            double width = 5.0 * this.axisSettings.Scale;
            double leftX = this.axisSettings.AxisPositions[yd_.AksL] + yd_.S2BL + width;
            double rightX = this.axisSettings.AxisPositions[yd_.AksR] - yd_.S1BR - width;
            this.DrawDimensionLine(leftX - width, leftX, 5.0 * this.axisSettings.Scale * fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 402, 'Ǯ'));
            this.DrawDimensionLine(rightX, rightX + width, 5.0 * this.axisSettings.Scale * fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 948, 'ψ'));
            double offset = 0.0;
            for (int i = 0; i < 4; i++)
            {
                Point3d p = new Point3d(leftX + offset, topY, 0.0);
                Point3d p2 = new Point3d(leftX + offset, bottomY, 0.0);
                this.DrawLine(p, p2, ProjectGlobals.LAYS[LayName.DonatiInce]);
                p = new Point3d(rightX - offset, topY, 0.0);
                p2 = new Point3d(rightX - offset, bottomY, 0.0);
                this.DrawLine(p, p2, ProjectGlobals.LAYS[LayName.DonatiInce]);
                offset += yd_.EtrAra1;
            }
            bool bash = yd_.govNOR < 2;
            this.DrawLinearDimension(leftX + yd_.EtrAra1, bottomY, yd_.EtrAra1, bash);
            this.DrawLinearDimension(rightX - 2.0 * yd_.EtrAra1, bottomY, yd_.EtrAra1, bash);
            int shift = hasRemainder ? -1 : 0;
            this.DrawLabelBlocks(leftX, rightX, yd_.EtrAra1, yd_, 0, shift);
            if (yd_.useCirV)
            {
                this.DrawBottomRow(leftX, rightX, yd_.EtrAra1, yd_, 0, shift);
            }
        }

        private void DrawSpacedSegments(double margin, double startX, CAks aks1, CAks aks2, CKiris yd_)
        {
            double posX = startX;
            double posEL = (this.axisSettings.TopElevation - yd_.Elev) * 100.0 * this.axisSettings.Scale;
            double topY = BeamPrompts.GetPointCoordinate(ref this.axisSettings.BasePoint, 90, 46) - this.baseOffset3 / 2.0 - posEL;
            double bottomY = BeamPrompts.GetPointCoordinate(ref this.axisSettings.BasePoint, 191, 203) - yd_.h + this.baseOffset3 / 2.0 - posEL;
            double height = this.ComputeSectionHeight(yd_);
            double usable = height - 2.0 * margin;
            double scaledUsable = usable / this.axisSettings.Scale;
            double scaledStep = yd_.EtrAra2 / this.axisSettings.Scale;
            int count = (int)(scaledUsable / scaledStep) + 1;
            double span = (count - 1) * yd_.EtrAra2;
            double remainder = usable - span;
            double edge;
            if (remainder > 0.1 * this.axisSettings.Scale)
            {
                span = (count - 2) * yd_.EtrAra2;
                double rest = usable - span;
                edge = rest / 2.0;
            }
            else
            {
                edge = yd_.EtrAra2;
                span -= 2.0 * yd_.EtrAra2;
            }
            double firstX = posX + edge;
            double lastX = firstX + span;
            this.DrawLabelBlocks(firstX, lastX, yd_.EtrAra2, yd_, 1, 0);
            if (yd_.useCirV)
            {
                this.DrawBottomRow(firstX, lastX, yd_.EtrAra2, yd_, 1, 0);
            }
            bool bash = yd_.govNOR < 2;
            this.DrawDimensionLine(posX, posX + edge, -1.0);
            posX += edge;
            this.DrawLinearDimension(posX, bottomY, yd_.EtrAra2, bash);
            Point3d p = new Point3d(posX, topY, 0.0);
            Point3d p2 = new Point3d(posX, bottomY, 0.0);
            this.DrawLine(p, p2, ProjectGlobals.LAYS[LayName.DonatiInce]);
            p = new Point3d(posX + yd_.EtrAra2, topY, 0.0);
            p2 = new Point3d(posX + yd_.EtrAra2, bottomY, 0.0);
            this.DrawLine(p, p2, ProjectGlobals.LAYS[LayName.DonatiInce]);
            this.DrawDimensionLine(lastX, lastX + edge, -1.0);
            lastX -= yd_.EtrAra2;
            this.DrawLinearDimension(lastX, bottomY, yd_.EtrAra2, bash);
            p = new Point3d(lastX, topY, 0.0);
            p2 = new Point3d(lastX, bottomY, 0.0);
            this.DrawLine(p, p2, ProjectGlobals.LAYS[LayName.DonatiInce]);
            p = new Point3d(lastX + yd_.EtrAra2, topY, 0.0);
            p2 = new Point3d(lastX + yd_.EtrAra2, bottomY, 0.0);
            this.DrawLine(p, p2, ProjectGlobals.LAYS[LayName.DonatiInce]);
        }

        private bool BuildAxisGroups()
        {
            double axisOffset = 0.0;
            double gap = 0.1 / this.ElevationFactor;
            string layer = ProjectGlobals.LAYS[LayName.Kesik];
            Point3d center;
            Point3d endPt;
            center = endPt = App.Icons.BlockPlacementJig.OriginPoint(360, 340);
            List<CAks> list = null;
            if (!Utils.getGrupAkses(this.aksList, this.selectedKirises.First(), this.selectedKirises.Last(), ref list))
            {
                return false;
            }
            foreach (KeyValuePair<string, double> entry in this.axisSettings.AxisPositions)
            {
                KeyNameMatcher matcher = new KeyNameMatcher();
                matcher.NameEntry = entry;
                if (list.Count(matcher.MatchesEntryName) == 0)
                {
                    break;
                }
                CAks item = list.First(matcher.MatchesEntryNameChecked);
                axisOffset = matcher.NameEntry.Value - BeamPrompts.GetPointCoordinate(ref this.axisSettings.BasePoint, 463, 444);
                if (item.S1U + item.S2U >= 0.1 * this.axisSettings.Scale)
                {
                    center = App.Icons.FlagState.PolarPoint(this.axisSettings.BasePoint, axisOffset - gap - item.S1U, 0.0, 990, 999);
                    center = App.Icons.FlagState.PolarPoint(center, 0.2 / this.ElevationFactor, 1.5707963267948966, 193, 248);
                    endPt = App.Icons.FlagState.PolarPoint(center, item.S1U + item.S2U + 2.0 * gap, 0.0, 868, 861);
                    this.DrawLine(center, endPt, layer);
                }
                else
                {
                    center = App.Icons.FlagState.PolarPoint(this.axisSettings.BasePoint, axisOffset - gap - item.S1A, 0.0, 77, 116);
                    center = App.Icons.FlagState.PolarPoint(center, 1.4 / this.ElevationFactor + this.baseOffset2, 4.71238898038469, 639, 582);
                    endPt = Braviro.Acad.Ge.acutPolar(center, item.S1A + item.S2A + 2.0 * gap, 0.0);
                    this.DrawLine(center, endPt, layer);
                }
            }
            return true;
        }

        private bool ProcessKirisList()
        {
            this.endPoints.Clear();
            this.startPoints.Clear();
            bool mixed = false;
            double h = this.selectedKirises[0].h;
            double elev = this.selectedKirises[0].Elev;
            foreach (CKiris kiris in this.selectedKirises)
            {
                if (kiris.h != h || kiris.Elev != elev)
                {
                    mixed = true;
                }
            }
            if (mixed || this.totalLength + 2.0 * this.baseOffset2 < fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 347, 'ġ'))
            {
                this.TryBuildAxes();
            }
            else
            {
                this.TryBuildAxisGroups();
                this.RunDrawingSequence();
            }
            this.AddPointDimensions();
            this.AddPairedDimensions();
            return true;
        }

        private bool RunDrawingSequence()
        {
            if (this.hasRightItems)
            {
                this.BuildPlacementPoints();
            }
            this.GenerateOutline();
            return true;
        }
    }
}
