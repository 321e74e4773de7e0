/*
 * Computes the centres of a single row of bars across a beam section and appends them to the
 * caller's point collection. After clearing the collection, it returns false when the quantity is
 * below six. Otherwise it places six base bars, three stepping in from each side face. A second
 * quantity then selects extra bars for counts of seven to twenty. These subdivide the two outer
 * bays on each side into halves, thirds or quarters, and the central gap into halves or thirds.
 * Every point shares one y value and has z of zero.
 */
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
	public partial class Section
	{
		private bool AddSectionPoints(CDemir demir, double diameter, ref Point3dCollection points)
		{
			// The clear comes before the quantity check, so a false return still leaves the
			// collection cleared rather than holding an earlier layout.
			KirisHelper.ClearPoints(points, 'Ƶ', 'Ǿ');
			// Six is the smallest count the base layout below can hold. Any smaller quantity ends
			// here with no points added.
			if (BeamPrompts.GetQuantity(demir, 243, 148) < 6)
			{
				return false;
			}

			// The stirrup term is scaled from EtrDia1 by context.Offset over 10, so it is in the same
			// unit as diameter.
			double stirrup = kiris.EtrDia1 * context.Offset / 10d;
			// span runs from the first bar centre to the last. Example: b=30, context.Angle=2.5,
			// diameter=1.6, stirrup=0.8 gives span = 30-5-1.6-1.6 = 21.8.
			double span = kiris.b - 2d * context.Angle - diameter - 2d * stirrup;
			// width differs from span: it keeps one bar diameter and one stirrup term instead of
			// removing the full bar diameter and both stirrup terms. With the example above, width
			// = 30-5-0.8 = 24.2.
			double width = kiris.b - 2d * context.Angle - stirrup;
			// step is one fifth of width and separates neighbouring base bars. Example: 24.2 / 5 =
			// 4.84.
			double step = width / 5d;
			// innerStep is exactly the gap between middle and right - 2*step, because span -
			// 4*step simplifies to width/5 - diameter - stirrup. Example: 4.84-1.6-0.8 = 2.44, and
			// 21.8 - 4*4.84 = 2.44.
			double innerStep = step - diameter - stirrup;
			// The row sits kiris.h below the returned coordinate, then is raised by context.Angle,
			// the stirrup term and half a bar diameter. This puts the bar centre, not its edge,
			// above that offset.
			double y = BeamPrompts.GetPointCoordinate(ref context.Location, 824, 844) - kiris.h + context.Angle + diameter / 2d + stirrup;
			// The left bar centre is the returned coordinate shifted by ten times context.Offset,
			// then context.Angle, the stirrup term and half a bar diameter.
			double left = BeamPrompts.GetPointCoordinate(ref context.Location, 390, 501) + 10d * context.Offset + context.Angle + stirrup + diameter / 2d;
			// right mirrors left, so the two outermost bars bound the whole row.
			double right = left + span;
			double middle;
			double offset;

			// The six base bars are left, left+step and left+2*step, then right, right-step and
			// right-2*step. In the example they fall at 0, 4.84 and 9.68, then 21.8, 16.96 and
			// 12.12, measured from left.
			ControlHelpers.AddPoint3d(points, new Point3d(left, y, 0d), 519, 'ȷ');
			double x = left + step;
			ControlHelpers.AddPoint3d(points, new Point3d(x, y, 0d), 189, '\u008D');
			x += step;
			// middle records the third bar from the left. The twelve, fourteen, sixteen, eighteen
			// and twenty cases measure their inner pair from it.
			ControlHelpers.AddPoint3d(points, new Point3d(middle = x, y, 0d), 68, 't');
			ControlHelpers.AddPoint3d(points, new Point3d(right, y, 0d), 675, 'ʓ');
			x = right - step;
			ControlHelpers.AddPoint3d(points, new Point3d(x, y, 0d), 680, 'ʘ');
			x -= step;
			ControlHelpers.AddPoint3d(points, new Point3d(x, y, 0d), 956, 'Ό');

			// This second quantity call, with its own arguments, picks how many extra bars to add.
			// A value of six, or one above twenty, matches no case and leaves only the six base
			// bars.
			int quantity = BeamPrompts.GetQuantity(demir, 550, 577);
			switch (quantity)
			{
			case 7:
				// left + span/2 is the midpoint of the central gap, since that gap runs from
				// middle to middle + innerStep. Example: 9.68 + 2.44/2 = 10.9 = 21.8/2.
				ControlHelpers.AddPoint3d(points, new Point3d(left + span / 2d, y, 0d), 372, 'ń');
				break;
			case 8:
				// Half a step puts one bar in the middle of the outermost bay on each side.
				// Example: left + 2.42 and right - 2.42.
				offset = step / 2d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 441, 'Ɖ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset, y, 0d), 920, 'Ψ');
				break;
			case 9:
				offset = step / 2d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 362, 'Ś');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset, y, 0d), 820, '̄');
				ControlHelpers.AddPoint3d(points, new Point3d(left + span / 2d, y, 0d), 366, 'Ş');
				break;
			case 10:
				offset = step / 2d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 997, 'ϕ');
				// Adding a step to the half offset centres a bar in the second bay from each side,
				// giving four extra bars for ten.
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset + step, y, 0d), 214, 'æ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset, y, 0d), 120, 'H');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset - step, y, 0d), 914, '\u03A2');
				break;
			case 11:
				offset = step / 2d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 631, 'ɇ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset + step, y, 0d), 867, '͓');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset, y, 0d), 625, 'Ɂ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset - step, y, 0d), 328, 'Ÿ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + span / 2d, y, 0d), 837, '͵');
				break;
			case 12:
				offset = step / 2d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 758, 'ˆ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset + step, y, 0d), 802, '̒');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset, y, 0d), 823, '̇');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset - step, y, 0d), 5, '5');
				// Thirds of innerStep split the central gap with two bars. Example: 9.68 + 0.813
				// and 9.68 + 1.627, both short of 12.12.
				offset = innerStep / 3d;
				ControlHelpers.AddPoint3d(points, new Point3d(middle + offset, y, 0d), 279, 'ħ');
				ControlHelpers.AddPoint3d(points, new Point3d(middle + 2d * offset, y, 0d), 120, 'H');
				break;
			case 13:
				// Thirds of a step place two bars in each outermost bay. Example: left + 1.613 and
				// left + 3.227.
				offset = step / 3d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 274, 'Ģ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset, y, 0d), 477, 'ǭ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset, y, 0d), 332, 'ż');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 2d * offset, y, 0d), 430, 'ƞ');
				// Both outer bays are handled at this point, so the half offset plus a step is
				// reused to centre one bar in each second bay.
				offset = step / 2d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset + step, y, 0d), 394, 'ƺ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset - step, y, 0d), 845, 'ͽ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + span / 2d, y, 0d), 792, '̨');
				break;
			case 14:
				offset = step / 3d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 256, 'İ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset, y, 0d), 117, 'E');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset, y, 0d), 815, '̟');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 2d * offset, y, 0d), 5, '5');
				offset = step / 2d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset + step, y, 0d), 988, 'Ϭ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset - step, y, 0d), 414, 'Ʈ');
				offset = innerStep / 3d;
				ControlHelpers.AddPoint3d(points, new Point3d(middle + offset, y, 0d), 776, '̸');
				ControlHelpers.AddPoint3d(points, new Point3d(middle + 2d * offset, y, 0d), 264, 'ĸ');
				break;
			case 15:
				offset = step / 3d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 991, 'ϯ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset, y, 0d), 432, 'ƀ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset + step, y, 0d), 353, 'ő');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset + step, y, 0d), 709, '˵');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset, y, 0d), 798, '̮');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 2d * offset, y, 0d), 756, '˄');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset - step, y, 0d), 962, 'ϲ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 2d * offset - step, y, 0d), 74, 'z');
				ControlHelpers.AddPoint3d(points, new Point3d(left + span / 2d, y, 0d), 903, 'η');
				break;
			case 16:
				offset = step / 3d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 400, 'Ơ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset, y, 0d), 219, 'ë');
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset + step, y, 0d), 172, '\u009C');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset + step, y, 0d), 705, '˱');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset, y, 0d), 455, 'Ƿ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 2d * offset, y, 0d), 290, 'Ē');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset - step, y, 0d), 876, '͜');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 2d * offset - step, y, 0d), 674, 'ʒ');
				offset = innerStep / 3d;
				ControlHelpers.AddPoint3d(points, new Point3d(middle + offset, y, 0d), 676, 'ʔ');
				ControlHelpers.AddPoint3d(points, new Point3d(middle + 2d * offset, y, 0d), 429, 'Ɲ');
				break;
			case 17:
				// Quarters of a step place three bars in each outermost bay. The second bay then
				// drops to thirds, so seventeen gets six plus six plus four extra bars and the
				// centre point.
				offset = step / 4d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 97, 'Q');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset, y, 0d), 988, 'Ϭ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 3d * offset, y, 0d), 587, 'ɻ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset, y, 0d), 956, 'Ό');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 2d * offset, y, 0d), 425, 'ƙ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 3d * offset, y, 0d), 545, 'ȑ');
				// offset is reassigned before each new subdivision, because it holds only the most
				// recent bay fraction.
				offset = step / 3d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset + step, y, 0d), 204, 'ü');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset + step, y, 0d), 982, 'Ϧ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset - step, y, 0d), 2, '2');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 2d * offset - step, y, 0d), 98, 'R');
				ControlHelpers.AddPoint3d(points, new Point3d(left + span / 2d, y, 0d), 625, 'Ɂ');
				break;
			case 18:
				offset = step / 4d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 902, 'ζ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset, y, 0d), 210, 'â');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 3d * offset, y, 0d), 576, 'ɰ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset, y, 0d), 573, 'ȍ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 2d * offset, y, 0d), 790, '̦');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 3d * offset, y, 0d), 370, 'ł');
				offset = step / 3d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset + step, y, 0d), 469, 'ǥ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset + step, y, 0d), 320, 'Ű');
				ControlHelpers.AddPoint3d(points, new Point3d(right - offset - step, y, 0d), 504, 'ǈ');
				ControlHelpers.AddPoint3d(points, new Point3d(right - 2d * offset - step, y, 0d), 388, 'ƴ');
				offset = innerStep / 3d;
				ControlHelpers.AddPoint3d(points, new Point3d(middle + offset, y, 0d), 336, 'Š');
				ControlHelpers.AddPoint3d(points, new Point3d(middle + 2d * offset, y, 0d), 402, 'Ƣ');
				break;
			case 19:
				offset = step / 4d;
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset, y, 0d), 452, 'Ǵ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset, y, 0d), 30, '.');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 3d * offset, y, 0d), 175, '\u009F');
				ControlHelpers.AddPoint3d(points, new Point3d(left + offset + step, y, 0d), 672, 'ʐ');
				ControlHelpers.AddPoint3d(points, new Point3d(left + 2d * offset + step, y, 0d), 86, 'f');
				// The right-hand quartered bars and the centre bar are appended directly to the
				// collection. Thirteen placements follow the six base bars, for nineteen.
				points.Add(new Point3d(left + 3d * offset + step, y, 0d));
				points.Add(new Point3d(right - offset, y, 0d));
				points.Add(new Point3d(right - 2d * offset, y, 0d));
				points.Add(new Point3d(right - 3d * offset, y, 0d));
				points.Add(new Point3d(right - offset - step, y, 0d));
				points.Add(new Point3d(right - 2d * offset - step, y, 0d));
				points.Add(new Point3d(right - 3d * offset - step, y, 0d));
				points.Add(new Point3d(left + span / 2d, y, 0d));
				break;
			case 20:
				offset = step / 4d;
				// Quarters fill both outer bays on each side with three bars each, giving twelve
				// extra bars. The central pair below brings the total to twenty.
				points.Add(new Point3d(left + offset, y, 0d));
				points.Add(new Point3d(left + 2d * offset, y, 0d));
				points.Add(new Point3d(left + 3d * offset, y, 0d));
				points.Add(new Point3d(left + offset + step, y, 0d));
				points.Add(new Point3d(left + 2d * offset + step, y, 0d));
				points.Add(new Point3d(left + 3d * offset + step, y, 0d));
				points.Add(new Point3d(right - offset, y, 0d));
				points.Add(new Point3d(right - 2d * offset, y, 0d));
				points.Add(new Point3d(right - 3d * offset, y, 0d));
				points.Add(new Point3d(right - offset - step, y, 0d));
				points.Add(new Point3d(right - 2d * offset - step, y, 0d));
				points.Add(new Point3d(right - 3d * offset - step, y, 0d));
				// As in the other even cases, the central gap takes two bars at thirds of
				// innerStep from middle.
				offset = innerStep / 3d;
				points.Add(new Point3d(middle + offset, y, 0d));
				points.Add(new Point3d(middle + 2d * offset, y, 0d));
				break;
			}
			// true is returned for every quantity that passes the first check, including one that
			// matched no case.
			return true;
		}
	}
}
