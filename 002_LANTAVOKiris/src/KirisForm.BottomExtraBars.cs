/*
 * Lays out and draws the bottom extra bars at the supports of one axis in an AutoCAD beam drawing.
 * CalculateRebarLayout works out the bar level, picks which neighbouring beam's bar to draw, and
 * has AddTopRebarPoints or AddBottomRebarPoints build the bar's polyline points. The bar is then
 * passed to section drawing, dimension filling, boundary drawing and an optional leader label. The
 * helpers share the form's axisSettings, gap, altitudeIl and baseOffset fields, and they add their
 * points to the caller's collection in drawing order.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
	public partial class KirisForm : Form
	{
		// Rebar layout at the supports of the given axis
		private bool CalculateRebarLayout(CAks axis, CKiris left, CKiris right, bool withRight, bool withLeft)
		{
			double offset = 0d;
			Point2d point;
			CDemir rebar = new CDemir();
			double level;
			double labelX = 0d;
			double labelY = 0d;
			Point2dCollection points = new Point2dCollection();

			// Level of the bar
			level = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 183, 195) - (axisSettings.UstAdvSabit + baseOffset2 + axisSettings.LayerSpacing + axisSettings.Cover);

			// A second layer lowers the bar by one more layer spacing; the drop below it is the
			// hook length when hasRightItems is set, otherwise 5 drawing units scaled.
			if (axisSettings.HasSecondLayer)
				level -= axisSettings.LayerSpacing;

			level -= hasRightItems ? axisSettings.HookLength : 5d * axisSettings.Scale;

			// Both beams are filled before the aiLQty and aiRQty checks below, which read these
			// counts from them.
			FillKirisData(ref left);
			FillKirisData(ref right);

			if (withRight && right.aiLQty > 0)
			{
				// Left end of the right kiris
				AddTopRebarPoints(left, right, ref rebar, level, ref points);
				point = points[points.Count - 1];
				// Distance from the bar's last point to the axis line less S2A; the label is then
				// pulled back by half of it so it sits midway.
				offset = KirisMessages.GetPointCoordinate(ref point, '\u01B3', '\u018D') - axisSettings.AxisPositions[axis.Name] - axis.S2A;
				point = points[points.Count - 1];
				labelX = KirisMessages.GetPointCoordinate(ref point, '\u0170', '\u014E') - offset / 2d;
				labelY = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 581, 561) - right.h + baseOffset3 + axisSettings.Cover / 2d;
				DrawSectionLines(right, points, DemirTipi.AltIlave, axisSettings.Cover);
			}
			else if (withLeft && (left.aiRQty > 0 || !withRight))
			{
				// The left beam's own right-end bar is used when it exists; otherwise
				// LayoutDimensions builds the points and the second point sets the label.
				if (left.aiRQty > 0)
				{
					// Right end of the left kiris
					AddBottomRebarPoints(left, right, ref rebar, level, ref points);
					point = points[0];
					offset = axisSettings.AxisPositions[axis.Name] - KirisMessages.GetPointCoordinate(ref point, '\u0331', '\u030F') - axis.S1A;
					point = points[0];
					labelX = KirisMessages.GetPointCoordinate(ref point, '\u01B9', '\u0187') + offset / 2d;
					labelY = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 766, 650) - left.h + baseOffset3 + axisSettings.Cover / 2d;
				}
				else
				{
					LayoutDimensions(left, right, ref rebar, level, ref points);
					point = points[1];
					offset = KirisMessages.GetPointCoordinate(ref point, '\u00CB', '\u00F5') - axisSettings.AxisPositions[axis.Name] - axis.S2A;
					point = points[1];
					labelX = KirisMessages.GetPointCoordinate(ref point, '\u01E9', '\u01D7') - offset / 2d;
					labelY = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 855, 803) - left.h + baseOffset3 + axisSettings.Cover / 2d;
				}

				// Here offset is reused as the section line shift: double cover when baseOffset2
				// exceeds the layer spacing, single cover otherwise, passed negated for the left
				// beam.
				offset = baseOffset2 > axisSettings.LayerSpacing ? axisSettings.Cover * 2d : axisSettings.Cover;
				DrawSectionLines(left, points, DemirTipi.AltIlave, -offset);
			}
			else if (!withRight && right.aiLQty > 0)
			{
				// This branch is reached only when neither withRight nor withLeft is set, so
				// points is still empty here.
				DrawSectionLines(right, points, DemirTipi.AltIlave, 0d);
			}

			// Every branch meets here, so dimensions, label type, name and boundary come from
			// whatever points the chosen branch built.
			Poz.FillDimensionsFromPoints(points, ref rebar);
			rebar.Pozs = EtiketTipi.Normal;
			rebar.DemIsmi = cmdKiris.DecodeString(null, 'o', 660537921, 3);

			AddBoundary(points, rebar, ProjectGlobals.LAYS[LayName.Donati], ProjectGlobals.CurrentProject.useAilDesc, axisSettings.showText);

			// Leader only when the label is shifted
			if (labelX > 0.1 * axisSettings.Scale || labelX < -0.1 * axisSettings.Scale)
				DrawLeaderAnnotation(labelX, labelY, Dir.Right, Dir.Down, rebar, true);

			// Returns true on every path shown.
			return true;
		}

		// Left layout
		private void AddTopRebarPoints(CKiris previous, CKiris beam, ref CDemir rebar, double level, ref Point2dCollection points)
		{
			double x, bottomY, topY, upperY, extension, anchorX, hook, anchorLength, bendLength, minHook;
			Point3d dimStart, dimEnd;
			Point2d computed = GetOriginPoint(894, 823);
			bool bent = false;
			bool anchored = false;
			bool continuous;
			int radiusSteps;
			string dimText = cmdKiris.DecodeString(null, '\u0017', 660539866, 0);
			string layer = ProjectGlobals.LAYS[LayName.Dim];

			TryAssignSystem(beam, DemirTipi.AltIlave, ref rebar, Dir.Left);

			// Straight anchorage length is diameter times a project factor, scaled; for example a
			// 12 mm bar with factor 40 gives 12 × 40 × 0.1 = 48 units times Scale.
			anchorLength = rebar.Dia * ControlHelpers.GetAderCode(ProjectGlobals.CurrentProject, 505, '\u01D7') * 0.1 * axisSettings.Scale;
			bendLength = rebar.Dia * ProjectGlobals.CurrentProject.AderU_1 * 0.1 * axisSettings.Scale;

			// Turning radius
			radiusSteps = (int)(1.2 * rebar.Dia + 0.8);
			// For a 12 mm bar, 1.2 × 12 + 0.8 = 15.2 truncates to 15, so the hook is never shorter
			// than 15 × Scale.
			minHook = radiusSteps * axisSettings.Scale;

			// A previous beam seated as a console lets the bar start at a fixed point instead of
			// being anchored in the support.
			continuous = previous != null && previous.MesnL == OturmaTipi.Console;

			x = continuous ? BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 801, 850) : axisSettings.AxisPositions[beam.AksL] - beam.S1BL;
			// Adds nothing when continuous; otherwise the start moves by gap minus cover.
			x += (continuous ? axisSettings.Cover : gap) - axisSettings.Cover;

			bottomY = level - beam.h + axisSettings.Cover;
			topY = bottomY + beam.h - axisSettings.Cover;
			upperY = bottomY + beam.h - axisSettings.Cover;

			if (continuous)
			{
				points.Add(new Point2d(x, bottomY));
				points.Add(new Point2d(x, topY));
			}
			else
			{
				// Length available inside the support; when it exceeds anchorLength the bar
				// anchors straight and a dimension of anchorLength is drawn 7.5 × Scale away.
				extension = beam.S1BL + beam.S2BL - gap;
				if (extension > anchorLength)
				{
					// Straight anchorage
					anchorX = axisSettings.AxisPositions[beam.AksL] + beam.S2BL - anchorLength;
					points.Add(new Point2d(anchorX, bottomY));

					dimStart = new Point3d(anchorX, bottomY, 0d);
					dimEnd = new Point3d(anchorX + anchorLength, bottomY, 0d);
					addDim(dimText, layer, null, dimStart, dimEnd, 7.5 * axisSettings.Scale, true, false);
					anchored = true;
				}

				hook = extension + beam.h - axisSettings.Cover;
				// When the support plus the beam height minus cover is shorter than the bent
				// length, the shortfall becomes a top hook of at least minHook, with points added
				// from the hook tip back to x and down.
				if (hook < bendLength)
				{
					// Bent anchorage
					hook = bendLength - extension - beam.h + axisSettings.Cover;
					if (hook < minHook)
						hook = minHook;

					anchorX = x + hook;
					points.Add(new Point2d(anchorX, upperY));
					points.Add(new Point2d(x, upperY));
					points.Add(new Point2d(x, bottomY));
					bent = true;
				}

				// With neither anchorage, a plain vertical leg is used, and TryComputePoint may
				// replace its top point.
				if (!bent && !anchored)
				{
					points.Add(new Point2d(x, topY));
					points.Add(new Point2d(x, bottomY));

					if (TryComputePoint(minHook, anchorLength, bendLength, 1d, points[1], beam, ref computed))
						points[0] = computed;
				}
			}

			// The free end lies past the axis by the section height divided by altitudeIl plus
			// S2BL, pulled back by cover unless the bar anchored straight.
			extension = ComputeSectionHeight(beam) / altitudeIl + beam.S2BL;
			x = axisSettings.AxisPositions[beam.AksL] + extension;

			if (!anchored)
				x -= axisSettings.Cover;

			points.Add(new Point2d(x, bottomY));

			Poz.roundBarLength(ref points, axisSettings.Scale, true, Dir.Left);
		}

		// Right layout
		private void AddBottomRebarPoints(CKiris beam, CKiris next, ref CDemir rebar, double level, ref Point2dCollection points)
		{
			double x, bottomY, topY, upperY, extension, anchorX, hook, cover, anchorLength, bendLength, minHook, shiftedX;
			Point3d dimStart, dimEnd;
			Point2d computed = GetOriginPoint(357, 300);
			Point2d first;
			bool bent = false;
			bool anchored = false;
			int radiusSteps;
			string dimText = cmdKiris.DecodeString(null, 'F', 660539865, 3);
			string layer = ProjectGlobals.LAYS[LayName.Dim];

			// Rebar cover adjustment value
			cover = baseOffset2 > axisSettings.LayerSpacing ? axisSettings.Cover * 2d : axisSettings.Cover;

			TryAssignSystem(beam, DemirTipi.AltIlave, ref rebar, Dir.Right);

			anchorLength = rebar.Dia * cmdKiris.GetAderA(ProjectGlobals.CurrentProject, 257, 337) * 0.1 * axisSettings.Scale;
			bendLength = rebar.Dia * ProjectGlobals.CurrentProject.AderA_1 * 0.1 * axisSettings.Scale;

			// Turning radius
			radiusSteps = (int)(1.2 * rebar.Dia + 0.8);
			minHook = radiusSteps * axisSettings.Scale;

			bottomY = level - beam.h + axisSettings.Cover;

			extension = ComputeSectionHeight(beam) / altitudeIl + beam.S1BR;
			// The bar starts left of the right axis by the section height over altitudeIl plus
			// S1BR, then moves right by the cover value.
			x = axisSettings.AxisPositions[beam.AksR] - extension + cover;
			points.Add(new Point2d(x, bottomY));

			// Only the last beam in the run, with no next beam, gets an end anchorage; otherwise
			// the bar keeps just its start point.
			if (next == null)
			{
				topY = bottomY + beam.h - axisSettings.Cover;
				upperY = bottomY + beam.h - axisSettings.Cover;

				extension = beam.S1BR + beam.S2BR - gap;
				if (extension > anchorLength)
				{
					// Straight anchorage
					anchorX = axisSettings.AxisPositions[beam.AksR] - beam.S1BR + anchorLength;

					first = points[0];
					// The first point is rebuilt from two coordinates read back through
					// GetPointCoordinate, the first of them reduced by cover.
					shiftedX = KirisMessages.GetPointCoordinate(ref first, '\u033F', '\u0301') - cover;
					first = points[0];
					points[0] = new Point2d(shiftedX, KirisMessages.GetPointCoordinate(ref first, '\u01BB', '\u0184'));

					points.Add(new Point2d(anchorX, bottomY));

					dimStart = new Point3d(anchorX - anchorLength, bottomY, 0d);
					dimEnd = new Point3d(anchorX, bottomY, 0d);
					addDim(dimText, layer, null, dimStart, dimEnd, 7.5 * axisSettings.Scale, true, false);
					anchored = true;
				}

				// The anchorage end sits past the axis by S2BR minus gap plus cover.
				x = axisSettings.AxisPositions[beam.AksR] + beam.S2BR - gap + cover;

				hook = extension + beam.h - axisSettings.Cover;
				if (hook < bendLength)
				{
					// Bent anchorage
					hook = bendLength - extension - beam.h + axisSettings.Cover;
					if (hook < minHook)
						hook = minHook;

					anchorX = x - hook;
					points.Add(new Point2d(x, bottomY));
					points.Add(new Point2d(x, upperY));
					points.Add(new Point2d(anchorX, upperY));
					bent = true;
				}

				if (!bent && !anchored)
				{
					points.Add(new Point2d(x, bottomY));
					points.Add(new Point2d(x, topY));

					// Points here are start, bottom corner and top; TryComputePoint may replace
					// the top using the bottom corner as its reference.
					if (TryComputePoint(minHook, anchorLength, bendLength, 1d, points[1], beam, ref computed))
						points[2] = computed;
				}
			}

			// Bar length rounding runs in the Up direction here, whereas the left layout uses
			// Left.
			Poz.roundBarLength(ref points, axisSettings.Scale, true, Dir.Up);
		}
	}
}
