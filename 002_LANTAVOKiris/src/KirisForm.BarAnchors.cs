/*
 * Builds the polyline for a beam's montage bar in the caller's point list, anchored on the beam's
 * axis position and cover. When there is no neighbouring beam, it may also move or replace the
 * first point so the bar's anchorage fits. It then either records a label end point in endPoints
 * or draws a dimension through addDim. The helpers pick the bar diameter by comparing against
 * currentKiris, set the bar system, and turn lengths into offsets rounded to whole scale units.
 */
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using System.Windows.Forms;

namespace LANTAVO.Kiris
{
  public partial class KirisForm : Form
  {
    private void PlaceDimensions(CKiris neighbor, CKiris kiris, ref CDemir demir, double baseY, ref Point2dCollection points, bool drawDimension = false)
    {
      double x,
        y,
        dimStartX,
        unitA,
        unitB,
        widthA,
        widthB,
        offsetB;
      int index,
        diameter;
      Point3d dimStart,
        dimEnd;
      Point2d anchor,
        point;
      object dimText;
      object layer;
      dimStartX = 0;
      // Both unit lengths are multiplied by the diameter, so widthA and widthB grow linearly with
      // bar size.
      unitA = ControlHelpers.GetAderCode<CProject>(ProjectGlobals.CurrentProject, 522, 'Ȥ') * 0.1 * axisSettings.Scale;
      unitB = ProjectGlobals.CurrentProject.AderU_1 * 0.1 * axisSettings.Scale;
      index = 2;
      anchor = GetOriginPoint(877, 804);
      dimText = cmdKiris.DecodeString(null, '\f', 660539858, 8);
      layer = ProjectGlobals.LAYS[LayName.Dim];
      // The returned flag is not checked, so demir keeps whatever the fill left when filling
      // fails.
      TryAssignSystem(kiris, DemirTipi.Montaj, ref demir, Dir.None);
      diameter = ChooseDiameter(kiris, DemirTipi.Montaj);
      widthA = unitA * diameter;
      widthB = unitB * diameter;
      offsetB = widthB;
      if (neighbor != null && neighbor.MesnL == OturmaTipi.Console)
      {
        x = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 270, 381) + axisSettings.Cover;
      }
      else
      {
        x = axisSettings.AxisPositions[kiris.AksL] - kiris.S1BL + gap;
      }
      // The first point sits at the bar bottom and the second rises by h minus two covers. For
      // example, with h=50 and cover=3 the points are at baseY-47 and baseY-3.
      y = baseY - (kiris.h - axisSettings.Cover);
      points.Add(new Point2d(x, y));
      y += kiris.h - axisSettings.Cover * 2;
      points.Add(new Point2d(x, y));
      if (neighbor == null)
      {
        double span = kiris.S1BL + kiris.S2BL - gap;
        double limit = span + kiris.h - 2 * axisSettings.Cover;
        // widthB exceeds what fits in span plus the height. The first point is shifted
        // horizontally by the excess. If the excess is smaller than 1.2·Dia·scale, the shift is
        // raised to exactly that amount.
        if (widthB > limit)
        {
          point = fBar.GetPoint(points, 0, 840, 851);
          double firstY = KirisMessages.GetPointCoordinate(ref point, 'Σ', 'Μ');
          if (widthB - limit < 1.2 * demir.Dia * axisSettings.Scale)
          {
            offsetB = limit + 1.2 * demir.Dia * axisSettings.Scale;
          }
          index = 3;
          point = fBar.GetPoint(points, 0, 985, 962);
          double shiftedX = KirisMessages.GetPointCoordinate(ref point, 'Α', 'ί') + offsetB - limit;
          ControlHelpers.UpdatePoint2dCollection(points, 0, new Point2d(shiftedX, firstY), 24, 46);
        }
        // This branch is for a short bar that fits inside the span. The list is cleared and
        // restarted at a single point Dia·unitA before the S2BL face, and that short length gets
        // its own dimension. index 1 then refers to the end point appended later.
        if (widthA < span)
        {
          PointListHelper.ClearPoints(points, 914, 'ψ');
          x = axisSettings.AxisPositions[kiris.AksL] + kiris.S2BL - demir.Dia * unitA;
          points.Add(new Point2d(x, y));
          index = 1;
          dimStart = new Point3d(x, y, 0);
          dimEnd = new Point3d(x + demir.Dia * unitA, y, 0);
          addDim(dimText as string, layer as string, null, dimStart, dimEnd, 7.5 * axisSettings.Scale, false, false);
        }
        else if (TryComputeAnchor(demir.Dia, unitB, -1, span, kiris.h, fBar.GetPoint(points, 1, 991, 964), ref anchor))
        {
          ControlHelpers.UpdatePoint2dCollection(points, 0, anchor, 370, 325);
        }
      }
      // No dimension is wanted here, so the bar end runs past the S2BL face by half the section
      // height plus half the anchorage width.
      if (drawDimension == false)
      {
        double sectionHeight = ComputeSectionHeight(kiris);
        x = axisSettings.AxisPositions[kiris.AksL] + kiris.S2BL + sectionHeight / 2 + widthB / 2;
        if (neighbor == null)
        {
          selectedBeams.Add(kiris);
        }
        else
        {
          selectedBeams.Add(neighbor);
          selectedBeams.Add(kiris);
        }
      }
      else if (neighbor != null)
      {
        x = axisSettings.AxisPositions[kiris.AksL] + demir.Dia * unitA - kiris.S1BL;
        dimStartX = axisSettings.AxisPositions[kiris.AksL] - kiris.S1BL;
        selectedBeams.Add(neighbor);
      }
      else
      {
        double sectionHeight = ComputeSectionHeight(kiris);
        x = axisSettings.AxisPositions[kiris.AksL] + kiris.S2BL + sectionHeight / 2 + widthA / 2;
        // Clearing the flag makes this case record an end point instead of drawing a dimension.
        drawDimension = false;
        selectedBeams.Add(kiris);
      }
      points.Add(new Point2d(x, y));
      KirisHelper.TryRoundBarLength(ref points, axisSettings.Scale, true, Dir.Right, 707, 710);
      point = fBar.GetPoint(points, index, 268, 279);
      // The label line sits 12.5·scale above the indexed point. It gets a further 5·scale when
      // LabelOffset is not positive.
      y = KirisMessages.GetPointCoordinate(ref point, '\u0015', '*') + 12.5 * axisSettings.Scale;
      y += axisSettings.LabelOffset > 0 ? 0 : 5 * axisSettings.Scale;
      if (drawDimension == false)
      {
        endPoints.Add(new Point3d(points[index].X, y, 0));
        return;
      }
      dimStart = new Point3d(dimStartX, y, 0);
      dimEnd = new Point3d(points[index].X, y, 0);
      addDim(dimText as string, layer as string, null, dimStart, dimEnd, 7.5 * axisSettings.Scale, true, false);
    }

    /// <summary>
    /// Returns false without touching Sistem when Utils.TryFillBar fails. On success it stamps the
    /// bar with the current beam group's system.
    /// </summary>
    private bool TryAssignSystem(
      CKiris kiris,
      DemirTipi type,
      ref CDemir demir,
      Dir direction = Dir.None
    )
    {
      if (Utils.TryFillBar(kiris, type, ref demir, direction) == false)
      {
        return false;
      }
      demir.Sistem = axisSettings.KirGroup.Sistem;
      return true;
    }

    /// <summary>
    /// The first call only remembers kiris as currentKiris and returns 0. Later calls return the
    /// smaller montage or span diameter of the two beams when the project flag is set, and the
    /// larger otherwise. Ties resolve to currentKiris, and any other bar type yields 0.
    /// </summary>
    private int ChooseDiameter(
      CKiris kiris,
      DemirTipi type
    )
    {
      int s = 0;
      if (currentKiris == null)
      {
        currentKiris = kiris;
      }
      else
      {
        if (KirisHelper.ReadProjectFlags<CProject>(ProjectGlobals.CurrentProject, 232, '¶') == true)
        {
          if (type == DemirTipi.Montaj)
          {
            if (kiris.monDia < currentKiris.monDia)
            {
              s = kiris.monDia;
            }
            else
            {
              s = currentKiris.monDia;
            }
          }
          else if (type == DemirTipi.Aciklik)
          {
            if (kiris.ackDia < currentKiris.ackDia)
            {
              s = kiris.ackDia;
            }
            else
            {
              s = currentKiris.ackDia;
            }
          }
        }
        else
        {
          if (type == DemirTipi.Montaj)
          {
            if (kiris.monDia > currentKiris.monDia)
            {
              s = kiris.monDia;
            }
            else
            {
              s = currentKiris.monDia;
            }
          }
          else if (type == DemirTipi.Aciklik)
          {
            if (kiris.ackDia > currentKiris.ackDia)
            {
              s = kiris.ackDia;
            }
            else
            {
              s = currentKiris.ackDia;
            }
          }
        }
      }
      return s;
    }

    private double ComputeOffset(int
      count)
    {
      double offset = 0;
      // Truncation after scaling gives, for example, count 10 → 12.8 → 12 rows.
      int rows = (int)(1.2 * count + 0.8);
      offset = rows * axisSettings.Scale;
      return offset;
    }

    /// <summary>
    /// The beam's available height is span plus h minus one cover. If the project option is on and
    /// that height is within maxHeight, the result moves vertically by h minus cover. Otherwise it
    /// fails when height does not exceed limit. In the remaining case it moves by limit minus span,
    /// rounded to scale units and floored at minOffset.
    /// </summary>
    private bool TryComputePoint(
      double
      minOffset,
      double maxHeight,
      double limit,
      double direction,
      Point2d origin,
      CKiris kiris,
      ref Point2d result)
    {
      double span,
        height,
        offset;
      span = kiris.S1BL + kiris.S2BL - gap;
      height = span + kiris.h - axisSettings.Cover;
      if (ProjectGlobals.CurrentProject.useKirGonyeHx == true)
      {
        if (height <= maxHeight)
        {
          offset = height - span;
          result = new Point2d(KirisMessages.GetPointCoordinate(ref origin, 'ć', 'Ĺ'), KirisMessages.GetPointCoordinate(ref origin, '\u0092', '\u00AD') + offset * direction);
          return true;
        }
      }
      if (height <= limit)
      {
        return false;
      }
      offset = limit - span;
      offset = offset / axisSettings.Scale;
      // Adding 0.5 before the int cast rounds non-negative values to the nearest unit. For
      // example, 3.7 units becomes 4 and is then scaled back.
      offset = (int)(offset + 0.5);
      offset = offset * axisSettings.Scale;
      if (offset < minOffset)
      {
        offset = minOffset;
      }
      result = new Point2d(KirisMessages.GetPointCoordinate(ref origin, '̒', '̬'), KirisMessages.GetPointCoordinate(ref origin, 'Ⱦ', 'ȁ') + offset * direction);
      return true;
    }

    /// <summary>
    /// Fails when count·spacing already reaches start plus height minus two covers. Otherwise the
    /// vertical offset is the part of count·spacing beyond start, rounded to whole scale units. It
    /// is never less than (int)(1.2·count+0.8)·scale.
    /// </summary>
    private bool TryComputeAnchor(
      int
      count,
      double spacing,
      double direction,
      double start,
      double height,
      Point2d origin,
      ref Point2d result)
    {
      double offset,
        minOffset;
      int rows;
      rows = (int)(1.2 * count + 0.8);
      minOffset = rows * axisSettings.Scale;
      offset = start + height - 2 * axisSettings.Cover;
      if (count * spacing >= offset)
      {
        return false;
      }
      offset = count * spacing - start;
      offset = offset / axisSettings.Scale;
      offset = (int)(offset + 0.5);
      offset = offset * axisSettings.Scale;
      if (offset < minOffset)
      {
        offset = minOffset;
      }
      // The result keeps the coordinates read from origin, with the second one shifted by
      // offset·direction.
      result = new Point2d(KirisMessages.GetPointCoordinate(ref origin, '\u000E', '0'), KirisMessages.GetPointCoordinate(ref origin, 'f', 'Y') + offset * direction);
      return true;
    }
  }
}
