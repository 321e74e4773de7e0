using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using System.Windows.Forms;
using LANTAVO.Main;
using Braviro.Acad;

namespace LANTAVO.Kiris {
  public partial class KirisForm : Form {

    /// <summary>
    /// Places the beam block below the top elevation by (TopElevation - Elev) * 100 * Scale, then
    /// lowers it by the beam height b.h; with TopElevation 3.0, Elev 2.5 and Scale 1 the drop is
    /// 50, plus b.h. X starts from the left axis position and adds S2BL.
    /// </summary>
    private bool TryInsertKirisBlock(CKiris b) {
      double h = (axisSettings.TopElevation - b.Elev) * 100d * axisSettings.Scale;
      double y = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 673, 725) - h - b.h;
      double x = axisSettings.AxisPositions[b.AksL] + b.S2BL;
      Point3d pos = new Point3d(x, y, 0d);

      Block blk = new Block(cmdKiris.GetDatabase(473, 'Ǒ') as Database, ProjectGlobals.SUPTPATH,
        cmdKiris.DecodeString(null, 'Ô', 660538013, 7), LookupCachedString(26550989, typeof(ElevationFontKey), 2));
      // The block scale is UnitScale times the drawing scale, the same factor used for the
      // vertical drop.
      KirisHelper.SetBlockScale(blk, new Scale3d(ProjectGlobals.UnitScale * axisSettings.Scale), 126, 90);
      cmdKiris.SetInsertPoint(blk, pos, 535, 'ȝ');
      // When prepareExt fails, the method returns false before insert, so nothing is added to the
      // drawing.
      if (!blk.prepareExt())
        return false;
      blk.insert();
      return true;
    }

    /// <summary>
    /// Puts an elevation label block 25 * Scale to the right of point b, at the same Y, scaled by
    /// UnitScale * 0.4 * baseOffset and placed on the KotBlok layer.
    /// </summary>
    private bool InsertKirisLabel(Point3d b, CKiris h) {
      Block blk = new Block((Database)cmdKiris.GetDatabase(883, 'ͻ'), ProjectGlobals.SUPTPATH,
        cmdKiris.DecodeString(null, 'I', 660537965, 2), LookupCachedString(26550983, typeof(DimStyleSourceB), 8));
      KirisHelper.SetBlockScale(blk, new Scale3d(ProjectGlobals.UnitScale * 0.4 * baseOffset), 645, 673);
      cmdKiris.SetInsertPoint(blk, new Point3d(BeamPrompts.GetPointCoordinate(ref b, 655, 764) + 25d * axisSettings.Scale,
        BeamPrompts.GetPointCoordinate(ref b, 208, 164), 0d), 645, 'ʏ');
      TableTemplate.SetInsertLayer(blk, ProjectGlobals.LAYS[LayName.KotBlok], 'ǫ', 414);
      // When preparation fails, false comes back and neither the insert nor the attribute update
      // runs.
      if (!Section.PrepareAndInsertBlock(blk, '̡', 815))
        return false;
      blk.insert();
      string elev = XStr.formatElevation(h.Elev);
      // The attribute is set only after insert, through the block's IdRef, with the beam elevation
      // formatted by formatElevation.
      Block.modifyAttrib(blk.IdRef, cmdKiris.DecodeString(null, '¸', 660537979, 6), elev, false);
      return true;
    }

    /// <summary>
    /// Writes text centred on the segment P1–P2 and pushes it sideways by 0.05 / UF. Ang is the
    /// angle from P1 to P2 plus a quarter turn, so the push is perpendicular to the segment. The
    /// rotation, Ang - π/2, lines the text up with the segment. It always returns true.
    /// </summary>
    public static bool addTxt(string Txt, string Lay, string Style, double Ht, Point3d P1, Point3d P2)
    {
      Point3d P0 = fBar.GetMidpoint(P1, P2, '\u0085', 'Õ'); // side
      double Ang = KirisHelper.GetAngleBetweenPoints(P1, P2, 'Ñ', 213) + Math.PI / 2; // txt angle for side
      P0 = App.Icons.FlagState.PolarPoint(P0, 0.05 / ProjectGlobals.CurrentProject.UF, Ang, 719, 758); // txt pos
      DBText t = new DBText();
      App.Icons.BlockPlacementJig.SetTextJustify(t, AttachmentPoint.BaseCenter, 31, '}');
      KirisMessages.SetPosition(t, P0, 963, 935);
      BeamPrompts.SetTextAlignmentPoint(t, P0, 'α', 941);
      BeamPrompts.SetTextHeight(t, Ht, 945, 934);
      t.Layer = Lay; t.Rotation = Ang - Math.PI / 2.0;
      t.TextString = Txt;
      t.TextStyleId = SymTbl.GetTextStyleId(Dbase.Database, Style);
      SymTbl.AddToCurrentSpaceAndClose(t, Dbase.Database);
      return true;
    }

    /// <summary>
    /// Writes an axis name at the inside left of the axis, 0.2 / ElevationFactor to the right of
    /// S2U and 0.5 / ElevationFactor above the bottom offset. With ElevationFactor 1 that is 0.2
    /// right and 0.5 up, bottom-left justified and unrotated.
    /// </summary>
    public bool addTxt(CAks Aks, string Txt, string Lay, string Style, double Ht) // pos of axis name is here
    {
      double x = axisSettings.AxisPositions[Aks.Name] + Aks.S2U + 0.2 / ElevationFactor; // inside left pos
      double y = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 522, 638) + axisSettings.BottomOffset + 0.5 / ElevationFactor; // bottom pos
      Point3d P = new Point3d(x, y, 0); // axis name pos

      // set text
      DBText t = new DBText();
      App.Icons.BlockPlacementJig.SetTextJustify(t, AttachmentPoint.BottomLeft, 506, 'Ƙ');
      KirisMessages.SetPosition(t, P, 419, 455);
      BeamPrompts.SetTextAlignmentPoint(t, P, '˸', 740);
      BeamPrompts.SetTextHeight(t, Ht, 837, 850);
      fCopyMainAxis.SetEntityLayer(t, Lay, 'ʪ', 'ʜ');
      t.Rotation = 0;
      t.TextString = Txt;
      t.TextStyleId = SymTbl.GetTextStyleId(Dbase.Database, Style);
      SymTbl.AddToCurrentSpaceAndClose(t, Dbase.Database);
      return true;
    }

    private bool AddDimension(CAks b, CAks h, double s) {
      Point3d P1, P2; double y1, y2;
      // The dimension line sits below the base point by baseOffset2 plus 100 * Scale.
      double y = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 1015, 899) - baseOffset2 - 100d * axisSettings.Scale;
      // There are three cases. With no b, the span runs from the base point coordinate to that
      // value plus s. With no h, it runs from axis b to axis b plus s. Otherwise it runs between
      // the two axes. y2 and y1 become the X coordinates of P1 and P2.
      if ((object)b == null) {
        y2 = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 464, 419);
        y1 = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 944, 963) + s;
      } else if ((object)h == null) {
        y2 = axisSettings.AxisPositions[b.Name];
        y1 = y2 + s;
      } else {
        y2 = axisSettings.AxisPositions[b.Name];
        y1 = axisSettings.AxisPositions[h.Name];
      }
      P1 = new Point3d(y2, y, 0);
      P2 = new Point3d(y1, y, 0);
      addDim(cmdKiris.DecodeString(null, 'O', 660539858, 8), ProjectGlobals.LAYS[LayName.Dim], null, P1, P2, 15d * axisSettings.Scale, false, false);
      return true;
    }

    private void BuildSection(CKiris b, Dir h) {
      // Beams without useSection get no section and no name.
      if (!b.useSection)
        return;
      CKesit yol_Kesit = new CKesit();
      double height = ComputeSectionHeight(b);
      // The offset is half of monDia * ader code * 0.1 * Scale, plus 5 * Scale. If that exceeds
      // half the section height it falls back to 5 * Scale; for example, an offset of 25 against a
      // height of 40 becomes 5 * Scale.
      double offset = b.monDia * ControlHelpers.GetAderCode(ProjectGlobals.CurrentProject, 619, 'Ʌ') * 0.1 * axisSettings.Scale / 2d + 5d * axisSettings.Scale;
      if (offset > height / 2d)
        offset = 5d * axisSettings.Scale;
      double dy;
      // Right-hand sections are measured inward from the right axis. Left-hand ones are measured
      // from the left axis and shifted back by the offset.
      if (h == Dir.Right)
        dy = axisSettings.AxisPositions[b.AksR] - b.S1UR - height / 2d;
      else
        dy = axisSettings.AxisPositions[b.AksL] + b.S2UL + height / 2d - offset;
      Point3d pos = new Point3d(dy, BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 235, 159), 0d);
      KirisHelper.SyncKirisToKesit(b, ref yol_Kesit, '̒', '̉');
      // selectedIndex grows after each use, so successive sections get successive code points
      // starting at 65. The name is also written back to the beam.
      yol_Kesit.Name = BeamPrompts.ConvertCodePointToString(65 + selectedIndex++, '\u0098', 'ÿ');
      b.SectionName = yol_Kesit.Name;
      DrawSection(pos, ref yol_Kesit);
      sections.Add(yol_Kesit);
    }

    private double ComputeSectionHeight(CKiris b) {
      // FillKirisData refreshes b before the clear span is taken as L - S2BL - S1BR; for example,
      // 500 - 25 - 25 gives 450.
      FillKirisData(ref b);
      return b.L - b.S2BL - b.S1BR;
    }
  }

}
