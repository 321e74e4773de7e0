/*
 * Draws a beam cross-section as AutoCAD polylines on the Donati layer. It draws an outer closed
 * stirrup, then one or two inner closed stirrups depending on the width, then optional open hook
 * shapes for the Ciroz and Govde bars. Each shape is a Point2dCollection of corner points handed
 * to CreatePolyline, which adds the polyline to the current space and then fillets it when it has
 * more than two points. Other methods draw the section-name leader, two dimensions and single
 * lines, and ask the user to pick an entity. All positions are measured from context.Location, and
 * context.Offset multiplies most fixed lengths.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
	public partial class Section
	{
		/// <summary>
		/// Traces the outer stirrup from its top-left corner: right by width, down by height, then
		/// left by width. The closed flag supplies the fourth side.
		/// </summary>
		private void DrawSectionOutline()
		{
			Point2dCollection points = new Point2dCollection();
			// Stirrup diameter in drawing units: EtrDia1 divided by 10 and multiplied by Offset.
			// For example, 8 with Offset 1 gives 0.8.
			double stirrup = this.kiris.EtrDia1 * this.context.Offset / 10.0;
			// Sizes run between stirrup centrelines: the full size minus cover on both sides
			// (context.Angle) minus half a stirrup on each side. For example, b = 30, Angle = 2.5
			// and stirrup = 0.8 give width = 24.2.
			double width = this.kiris.b - 2.0 * this.context.Angle - stirrup;
			double height = this.kiris.h - 2.0 * this.context.Angle - stirrup;
			double filletRadius;
			// Sections at least 25·Offset wide get a fillet radius of twice the stirrup diameter;
			// narrower ones get one diameter.
			if (this.kiris.b >= 25.0 * this.context.Offset)
			{
				filletRadius = this.kiris.EtrDia1 * this.context.Offset / 5.0;
			}
			else
			{
				filletRadius = this.kiris.EtrDia1 * this.context.Offset / 10.0;
			}
			string name = ProjectGlobals.LAYS[LayName.Donati];
			// Top-left centreline corner: 10·Offset to the right of the location plus cover plus
			// half a stirrup, and down from the location's Y by cover plus half a stirrup.
			double x = BeamPrompts.GetPointCoordinate(ref this.context.Location, 310, 325) + 10.0 * this.context.Offset + this.context.Angle + stirrup / 2.0;
			double y = BeamPrompts.GetPointCoordinate(ref this.context.Location, 204, 184) - this.context.Angle - stirrup / 2.0;
			Point2d point2d = new Point2d(x, y);
			// Angles are radians from +X: 0 is right, 3π/2 is down, π is left and π/2 is up.
			Point2d item = KirisForm.ComputePolarPoint(point2d, width, 0.0, '\u033A', 777);
			PointListHelper.AddPoint(points, point2d, 25, 95);
			PointListHelper.AddPoint(points, item, 335, 265);
			point2d = KirisForm.ComputePolarPoint(item, height, 4.71238898038469, '\u0308', 827);
			PointListHelper.AddPoint(points, point2d, 478, 408);
			item = KirisForm.ComputePolarPoint(point2d, width, 3.141592653589793, '\u0330', 771);
			PointListHelper.AddPoint(points, item, 573, 635);
			this.CreatePolyline(points, name, true, filletRadius);
			// Below DblEtrWd there is no inner stirrup. Below TrpEtrWd there is one centred inner
			// stirrup. From TrpEtrWd up to 150·Offset there are two, and wider sections get none.
			if (this.kiris.b >= this.kiris.DblEtrWd)
			{
				if (this.kiris.b < this.kiris.TrpEtrWd)
				{
					PointListHelper.ClearPoints(points, 834, '\u0318');
					double memberWidth;
					// When the project's DblEtrType is 1, the inner width is half of the start
					// member's largest SizeB; otherwise it is the end member's largest SizeB.
					if (ProjectGlobals.CurrentProject.DblEtrType != 1)
					{
						memberWidth = this.context.EndMember.SizeB.Max;
					}
					else
					{
						memberWidth = this.context.StartMember.SizeB.Max / 2.0;
					}
					double innerWidth = memberWidth;
					// Centres the inner stirrup: shift by half the difference between the outer
					// and inner widths. Example: width = 40 and innerWidth = 20 gives a shift of 10.
					x += (width - innerWidth) / 2.0;
					point2d = new Point2d(x, y);
					PointListHelper.AddPoint(points, point2d, 498, 436);
					item = KirisForm.ComputePolarPoint(point2d, height, 4.71238898038469, '\u03D8', 1003);
					PointListHelper.AddPoint(points, item, 833, 775);
					// The inner stirrup is traced down, right, then up from its top-left corner,
					// and closed like the outer one.
					point2d = KirisForm.ComputePolarPoint(item, innerWidth, 0.0, 'h', 91);
					PointListHelper.AddPoint(points, point2d, 243, 181);
					item = KirisForm.ComputePolarPoint(point2d, height, 1.5707963267948966, '\u01AC', 415);
					PointListHelper.AddPoint(points, item, 145, 215);
					this.CreatePolyline(points, name, true, filletRadius);
				}
				else if (this.kiris.b <= 150.0 * this.context.Offset)
				{
					// Each inner stirrup is width/2.5 wide, with left legs at width/5 and
					// 2·width/5. For example, width = 50 gives spans 10–30 and 20–40, leaving 10
					// clear on each outer side.
					double innerWidth = width / 2.5;
					PointListHelper.ClearPoints(points, 291, '\u0179');
					x += width / 5.0;
					point2d = new Point2d(x, y);
					PointListHelper.AddPoint(points, point2d, 119, 49);
					item = KirisForm.ComputePolarPoint(point2d, height, 4.71238898038469, '\u01BF', 396);
					PointListHelper.AddPoint(points, item, 434, 500);
					point2d = KirisForm.ComputePolarPoint(item, innerWidth, 0.0, 'Q', 98);
					PointListHelper.AddPoint(points, point2d, 883, 821);
					item = KirisForm.ComputePolarPoint(point2d, height, 1.5707963267948966, '\u02A5', 662);
					points.Add(item);
					this.CreatePolyline(points, name, true, filletRadius);
					// The collection is emptied before the second stirrup because CreatePolyline
					// uses every point it holds.
					points.Clear();
					x += width / 5.0;
					point2d = new Point2d(x, y);
					points.Add(point2d);
					item = Braviro.Acad.Ge.acutPolar(point2d, height, 4.71238898038469);
					points.Add(item);
					point2d = Braviro.Acad.Ge.acutPolar(item, innerWidth, 0.0);
					points.Add(point2d);
					item = Braviro.Acad.Ge.acutPolar(point2d, height, 1.5707963267948966);
					points.Add(item);
					this.CreatePolyline(points, name, true, filletRadius);
				}
			}
			// The Ciroz hook and Govde rows are drawn after the stirrups, only when their flags
			// are set.
			if (this.kiris.useCirV)
			{
				this.DrawCircleOutline();
			}
			if (this.kiris.useCirH)
			{
				this.DrawGovernorPoints();
			}
		}

		/// <summary>
		/// Draws govNOR open hooks, one per row, spaced h/(govNOR+1) down from the location. For
		/// example, govNOR = 2 with h = 60 gives rows 20 and 40 below the top. Each hook rises 5·r,
		/// runs across the width plus legExtra, then turns back down-left at 45°.
		/// </summary>
		private void DrawGovernorPoints()
		{
			Point2dCollection points = new Point2dCollection();
			double stirrup = this.kiris.EtrDia1 * this.context.Offset / 10.0;
			double radius;
			if (this.kiris.b >= 25.0)
			{
				radius = this.kiris.cirDia * this.context.Offset / 5.0;
			}
			else
			{
				radius = this.kiris.EtrDia1 * this.context.Offset / 10.0;
			}
			// One radius serves both as the fillet radius and as the unit for the hook lengths (5
			// times it).
			double filletRadius = radius;
			double rowStep = this.kiris.h / (this.kiris.govNOR + 1);
			double width = this.kiris.b - 2.0 * this.context.Angle - stirrup;
			double legExtra = filletRadius / fCopyMainAxis.ApplyMathFunction(0.39269908169872414, '\u0318', 887) - filletRadius;
			string name = ProjectGlobals.LAYS[LayName.Donati];
			CDemir d;
			// The resolved Govde bar's scaled diameter lifts each row by one bar diameter.
			this.TryResolveDemir(DemirTipi.Govde, out d);
			double barDia = d.Dia * this.context.Offset / 10.0;
			for (int i = 1; i <= this.kiris.govNOR; i++)
			{
				PointListHelper.ClearPoints(points, 763, '\u02A1');
				double x = BeamPrompts.GetPointCoordinate(ref this.context.Location, 27, 104) + 10.0 * this.context.Offset + this.context.Angle + stirrup / 2.0;
				// Starts 5·r below the row, so after the next step the horizontal run sits at top
				// − i·rowStep + barDia.
				double y = BeamPrompts.GetPointCoordinate(ref this.context.Location, 749, 665) - i * rowStep - filletRadius * 5.0 + barDia;
				PointListHelper.AddPoint(points, new Point2d(x, y), 490, 428);
				y += filletRadius * 5.0;
				PointListHelper.AddPoint(points, new Point2d(x, y), 74, 12);
				x += width + legExtra;
				PointListHelper.AddPoint(points, new Point2d(x, y), 36, 98);
				// 0.707 is cos 45°, so the tail runs about 5·r diagonally down-left.
				x -= filletRadius * 5.0 * 0.707;
				y -= filletRadius * 5.0 * 0.707;
				points.Add(new Point2d(x, y));
				// The polyline is left open, yet it still gets filleted because it has four
				// points.
				this.CreatePolyline(points, name, false, filletRadius);
			}
		}

		/// <summary>
		/// Draws the single Ciroz hook. A top leg cirDia·Offset long ends at legX, which lies at
		/// the section centre shifted right by half the bar diameter. The hook then drops to
		/// 2.5·Offset below the bottom stirrup centreline and ends with a 3π/4 (up-left) leg of
		/// cirDia·Offset.
		/// </summary>
		private void DrawCircleOutline()
		{
			Point2dCollection points = new Point2dCollection();
			string name = ProjectGlobals.LAYS[LayName.Donati];
			CDemir cDemir;
			this.TryResolveDemir(DemirTipi.Ciroz, out cDemir);
			double halfBarDia = cDemir.Dia * this.context.Offset / 10.0 / 2.0;
			double stirrup = this.kiris.EtrDia1 * this.context.Offset / 10.0;
			double height = this.kiris.h - 2.0 * this.context.Angle - stirrup;
			double radius;
			if (this.kiris.b >= 25.0 * this.context.Offset)
			{
				radius = this.kiris.cirDia * this.context.Offset / 5.0;
			}
			else
			{
				radius = this.kiris.EtrDia1 * this.context.Offset / 10.0;
			}
			double filletRadius = radius;
			double legX = BeamPrompts.GetPointCoordinate(ref this.context.Location, 892, 783) + 10.0 * this.context.Offset + this.kiris.b / 2.0 + halfBarDia;
			double y = BeamPrompts.GetPointCoordinate(ref this.context.Location, 113, 5) - this.context.Angle - stirrup / 2.0;
			double x = legX - this.kiris.cirDia * this.context.Offset;
			PointListHelper.AddPoint(points, new Point2d(x, y), 516, 578);
			PointListHelper.AddPoint(points, new Point2d(legX, y), 412, 474);
			Point2d item = new Point2d(legX, y - height - 2.5 * this.context.Offset);
			PointListHelper.AddPoint(points, item, 919, 977);
			Point2d point2d = Braviro.Acad.Ge.acutPolar(item, this.kiris.cirDia * this.context.Offset, 2.356194490192345);
			points.Add(point2d);
			this.CreatePolyline(points, name, false, filletRadius);
		}

		/// <summary>
		/// Vertices are appended in collection order. The closed flag is applied only with more
		/// than two points. Filleting works on the ObjectId, so it runs only after the polyline is
		/// in the current space. The method always returns true.
		/// </summary>
		private bool CreatePolyline(Point2dCollection points, string layer, bool closed = false, double filletRadius = 0.0)
		{
			Polyline polyline = new Polyline();
			fCopyMainAxis.SetEntityLayer<string, Entity>(polyline, layer, '\u015A', '\u016C');
			for (int i = 0; i < GetPointCount<Point2dCollection>(points, '\u0118', 317); i++)
			{
				TableTemplate.AppendVertex<Polyline>(polyline, i, fBar.GetPoint<Point2dCollection>(points, i, 365, 374), 0.0, 0.0, 0.0, 850, '\u0327');
			}
			if (GetPointCount<Point2dCollection>(points, '\u029A', 703) > 2)
			{
				cmdKiris.SetPolylineClosed<Polyline>(polyline, closed, 462, '\u01BD');
			}
			ObjectId id = Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(polyline, Braviro.Acad.Dbase.Database);
			if (points.Count > 2)
			{
				Utils.filletDonati(id, filletRadius);
			}
			return true;
		}

		/// <summary>
		/// Draws a horizontal line b + 20·Offset long from the location and puts the section name
		/// 30·Offset above its midpoint. It then draws a bracket starting 12·Offset below:
		/// 10·Offset right, down, b right, up, and 10·Offset right. Both verticals are h −
		/// 0.12/Length long.
		/// </summary>
		private void DrawLabels()
		{
			double height = ProjectGlobals.CurrentProject.KirNameTxtHt;
			string layer = ProjectGlobals.LAYS[LayName.Kiris];
			Point3d point3d = new Point3d(BeamPrompts.GetPointCoordinate(ref this.context.Location, 345, 298), BeamPrompts.GetPointCoordinate(ref this.context.Location, 463, 443), BeamPrompts.GetPointZ(ref this.context.Location, 830, '\u030A'));
			Point3d point3d2 = App.Icons.FlagState.PolarPoint(point3d, this.kiris.b + 20.0 * this.context.Offset, 0.0, 569, 512);
			this.CreateLine(point3d, point3d2, layer);
			point3d = fBar.GetMidpoint(point3d, point3d2, '\u01B1', '\u01E1');
			Vector3d vector3d = KirisForm.GetXAxisVector(372, '\u0112');
			// Rotating the X axis by π/2 about Z gives +Y, so the scaled vector lifts the text
			// straight up.
			vector3d = KirisForm.RotateVector(ref vector3d, 1.5707963267948966, KirisForm.GetZAxisVector('\u01CC', 469), 678, 756);
			vector3d = BeamPrompts.ScaleVector(vector3d, 30.0 * this.context.Offset, 166, '\u00D6');
			point3d = PointListHelper.Displace(point3d, vector3d, 804, 808);
			// The text is built by formatting a decoded pattern with the section's SectionName.
			object text = fCopyMainAxis.FormatText<string, object>(cmdKiris.DecodeString(null, '7', 660539853, 4), this.kiris.SectionName, 1022, '\u03FC');
			this.AddValueText(point3d, AttachmentPoint.BottomCenter, height, text as string);
			point3d = App.Icons.FlagState.PolarPoint(this.context.Location, 12.0 * this.context.Offset, 4.71238898038469, 414, 423);
			point3d2 = App.Icons.FlagState.PolarPoint(point3d, 10.0 * this.context.Offset, 0.0, 62, 7);
			this.CreateLine(point3d, point3d2, layer);
			point3d = App.Icons.FlagState.PolarPoint(point3d2, this.kiris.h - 0.12 / this.context.Length, 4.71238898038469, 334, 375);
			this.CreateLine(point3d2, point3d, layer);
			point3d2 = App.Icons.FlagState.PolarPoint(point3d, this.kiris.b, 0.0, 388, 445);
			this.CreateLine(point3d, point3d2, layer);
			point3d = Braviro.Acad.Ge.acutPolar(point3d2, this.kiris.h - 0.12 / this.context.Length, 1.5707963267948966);
			this.CreateLine(point3d2, point3d, layer);
			point3d2 = Braviro.Acad.Ge.acutPolar(point3d, 10.0 * this.context.Offset, 0.0);
			this.CreateLine(point3d, point3d2, layer);
		}

		/// <summary>
		/// Adds a horizontal dimension of length b, placed h + 5·Offset below the location with a
		/// 25·Offset spacing. It also adds a vertical dimension of height h, rising from the
		/// location's Y minus h with a 15·Offset spacing.
		/// </summary>
		private void DrawDimensions2()
		{
			double x = BeamPrompts.GetPointCoordinate(ref this.context.Location, 97, 18) + 0.1 / this.context.Length;
			double y = BeamPrompts.GetPointCoordinate(ref this.context.Location, 41, 93) - this.kiris.h - 5.0 * this.context.Offset;
			Point3d point3d = new Point3d(x, y, 0.0);
			Point3d item = App.Icons.FlagState.PolarPoint(point3d, this.kiris.b, 0.0, 335, 374);
			KirisForm.addDim(cmdKiris.DecodeString(null, '\u00BD', 660539865, 3), ProjectGlobals.LAYS[LayName.Dim], null, point3d, item, 25.0 * this.context.Offset, false, false);
			x = BeamPrompts.GetPointCoordinate(ref this.context.Location, 361, 282);
			y = BeamPrompts.GetPointCoordinate(ref this.context.Location, 819, 839) - this.kiris.h;
			point3d = new Point3d(x, y, 0.0);
			item = App.Icons.FlagState.PolarPoint(point3d, this.kiris.h, 1.5707963267948966, 1010, 971);
			KirisForm.addDim(cmdKiris.DecodeString(null, '\u00FA', 660539858, 8), ProjectGlobals.LAYS[LayName.Dim], null, point3d, item, 15.0 * this.context.Offset, true, false);
		}

		/// <summary>
		/// The database from GetCurrentDatabase is cast to Database before the line is added to the
		/// current space. The method always returns true.
		/// </summary>
		private bool CreateLine(Point3d start, Point3d end, string layer)
		{
			RXObject database = KirisMessages.GetCurrentDatabase('\u016E', 351);
			Line line = new Line(start, end);
			fCopyMainAxis.SetEntityLayer<string, Entity>(line, layer, '\u01CE', '\u01F8');
			Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(line, (Database)database);
			return true;
		}

		/// <summary>
		/// Asks the user to pick one entity. It returns false when the pick fails; on success the
		/// picked entity's id is written into the ref parameter.
		/// </summary>
		private bool TryGetBlockId(ref ObjectId id)
		{
			if (!KirisMessages.PickSingleEntity<string, string>(KirisForm.LookupCachedString(26551033, typeof(Section), 8), cmdKiris.DecodeString(null, '\u00B0', 660539814, 0), ref id, 300, '\u0140'))
			{
				return false;
			}
			return true;
		}
	}
}
