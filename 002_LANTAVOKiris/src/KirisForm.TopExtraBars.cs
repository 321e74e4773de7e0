/*
 * Builds the point paths of extra top (body) bars in a beam elevation drawing and draws their
 * dimension lines, section lines, outline and leader. Each collector fills a shared
 * Point2dCollection passed by ref, working from the support data of one or two CKiris beams. At a
 * console side a bar end sits at a base-point coordinate. Elsewhere it reaches past the axis by a
 * diameter-based length ad.Dia * Ad1 when that length fits inside the support width.
 * TryBuildDimensions picks the governing beam, calls one path builder, then turns the finished
 * points into the bar's dimensions, outline and leader.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using LANTAVO.Main;


namespace LANTAVO.Kiris
{
	public partial class KirisForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sets one straight bar at height h1, taking its left end from b and its right end from h.
		/// Only the left end gets a dimension.
		/// </summary>
		private void CollectDimensionPoints(CKiris b, CKiris h, ref CDemir ad, double h1, ref Point2dCollection ps)
		{
			double px, py, lim;
			double Ad1;
			Point3d p1, p2;
			string adet;
			string lyı;

			// Ad1 is the project value times 0.1 and the drawing scale, so a value of 40 at scale
			// 1 with a 16 diameter gives a length of 64.
			Ad1 = ControlHelpers.GetAderCode(ProjectGlobals.CurrentProject, 804, '\u030B') * 0.1 * axisSettings.Scale;
			adet = cmdKiris.DecodeString(null, '\u0019', 660539869, 7);
			lyı = ProjectGlobals.LAYS[LayName.Dim];

			// TryAssignSystem runs first so that ad.Dia is set before any length uses it.
			TryAssignSystem(h, DemirTipi.Govde, ref ad, Dir.Left);
			py = h1;

			if (b.MesnL == OturmaTipi.Console)
			{
				px = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 431, 476) + axisSettings.Cover;
			}
			else
			{
				lim = b.S1BL + b.S2BL - axisSettings.Cover;
				// The length is used only when it is smaller than the support width minus cover;
				// otherwise the end falls back to the base-point coordinate plus cover.
				if (ad.Dia * Ad1 < lim)
				{
					// The bar starts that length before the far face of the left support, and the
					// dimension spans from there to the face.
					px = axisSettings.AxisPositions[b.AksL] + b.S2BL - ad.Dia * Ad1;
					p1 = new Point3d(px, py, 0);
					p2 = new Point3d(px + ad.Dia * Ad1, py, 0);
					addDim(adet, lyı, null, p1, p2, 7.5 * axisSettings.Scale, true, false);
				}
				else
				{
					px = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 613, 534) + axisSettings.Cover;
				}
			}

			PointListHelper.AddPoint(ps, new Point2d(px, py), 223, 153);

			if (h.MesnR == OturmaTipi.Console)
			{
				px = axisSettings.AxisPositions[h.AksL] + h.L + h.S2BR - axisSettings.Cover;
			}
			else
			{
				// The right end mirrors the left one, except that an oversized length ends at the
				// far support face minus cover.
				lim = h.S1BR + h.S2BR - axisSettings.Cover;
				if (ad.Dia * Ad1 < lim)
				{
					px = axisSettings.AxisPositions[h.AksR] - h.S1BR + ad.Dia * Ad1;
				}
				else
				{
					px = axisSettings.AxisPositions[h.AksR] + h.S2BR - axisSettings.Cover;
				}
			}

			ps.Add(new Point2d(px, py));
		}


		/// <summary>
		/// Places both ends at height h1, each reaching ad.Dia * Ad1 past a support, then lets
		/// Poz.roundBarLength round the length with Dir.Right.
		/// </summary>
		private void CollectRoundedPoints(CKiris b, CKiris h, ref CDemir ad, double h1, ref Point2dCollection ps)
		{
			double px, py;
			double Ad1;

			Ad1 = ControlHelpers.GetAderCode(ProjectGlobals.CurrentProject, 239, '\u00C0') * 0.1 * axisSettings.Scale;

			TryAssignSystem(h, DemirTipi.Govde, ref ad, Dir.Left);

			py = h1;
			px = axisSettings.AxisPositions[b.AksR] - ad.Dia * Ad1 + h.S2BL;
			PointListHelper.AddPoint(ps, new Point2d(px, py), 523, 589);

			px = axisSettings.AxisPositions[h.AksR] + ad.Dia * Ad1 - h.S1BR;
			PointListHelper.AddPoint(ps, new Point2d(px, py), 31, 89);

			Poz.roundBarLength(ref ps, axisSettings.Scale, false, Dir.Right);
		}

		/// <summary>
		/// Always returns true. ul is written only on the Lmnn path: 1 when CollectSidePoints was
		/// used and 2 when BuildBarPath was used.
		/// </summary>
		private bool TryBuildDimensions(CAks b, CKiris h, CKiris s, bool Lmnn, bool Rmnn, ref int ul)
		{
			double yy, br;
			double elev, ustElev, altElev;
			Point2dCollection ps;
			CDemir d;
			CKiris k;
			double dBandan;
			double yBandan;

			d = new CDemir();
			dBandan = 0;
			ps = new Point2dCollection();
			// yy is the y of the bars. yBandan is the leader height, lowered later by the
			// governing beam's depth below TopElevation; with TopElevation 3.0, Elev 2.8 and scale
			// 1 it drops by 20.
			yy = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 689, 709) - axisSettings.UstAdvSabit + 10 * axisSettings.Scale;
			yBandan = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 210, 166) - baseOffset3 - axisSettings.KsLsm / 2;

			FillKirisData(ref h);
			FillKirisData(ref s);

			// Elevations are scaled by 100 and the drawing scale, and a missing beam counts as 0.
			if (h != null)
			{
				ustElev = h.Elev * 100 * axisSettings.Scale;
			}
			else
			{
				ustElev = 0;
			}

			if (s != null)
			{
				altElev = s.Elev * 100 * axisSettings.Scale;
			}
			else
			{
				altElev = 0;
			}

			if (Lmnn)
			{
				if (s.uiLQty > 0)
				{
					if (h != null)
					{
						k = h;
					}
					else
					{
						k = s;
					}
					elev = k.Elev * 100 * axisSettings.Scale;
					yBandan -= (axisSettings.TopElevation - k.Elev) * 100 * axisSettings.Scale;

					// When the governing beam is higher than s, a console left support gets the
					// U-shaped side path; otherwise BuildBarPath is used.
					if (elev > altElev)
					{
						if (k.MesnL == OturmaTipi.Console)
						{
							CollectSidePoints(k, ref d, yy, ref ps);
							ul = 1;
						}
						else
						{
							BuildBarPath(s, ref d, yy, ref ps, false, false);
							ul = 2;
						}
					}
					else
					{
						BuildBarPath(s, ref d, yy, ref ps, elev < altElev, k.MesnL == OturmaTipi.Console);
						ul = 2;
					}

					if (ul == 1)
					{
						if (k.MesnL == OturmaTipi.Console)
						{
							dBandan = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 420, 471) + k.L - k.S1UR - 50 * axisSettings.Scale;
						}
						else
						{
							dBandan = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 419, 464) + k.X + k.S2UL + 55 * axisSettings.Scale;
						}
						DrawSectionLines(k, ps, DemirTipi.Govde, 0);
					}
					else
					{
						if (k.MesnL == OturmaTipi.Console)
						{
							dBandan = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 32, 83) + k.L - k.S1UR - 50 * axisSettings.Scale;
						}
						else
						{
							dBandan = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 216, 171) + k.X + k.S2UL + 55 * axisSettings.Scale;
						}
						DrawSectionLines(k, ps, DemirTipi.Govde, axisSettings.KsLsm);
					}
				}
			}
			else if (Rmnn)
			{
				if (h.uiRQty > 0)
				{
					if (s != null)
					{
						k = s;
					}
					else
					{
						k = h;
					}
					yBandan -= (axisSettings.TopElevation - k.Elev) * 100 * axisSettings.Scale;

					BuildUpperPath(h, s, ref d, yy, ref ps);

					if (k.MesnR != OturmaTipi.Console)
					{
						dBandan = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 624, 515) + k.X + k.S2UL + 55 * axisSettings.Scale;
					}
					else
					{
						dBandan = axisSettings.AxisPositions[h.AksR] - h.S1UR - 50 * axisSettings.Scale;
					}

					// The offset is doubled when baseOffset2 is larger than LayerSpacing, and it
					// is passed as a negative value.
					if (baseOffset2 > axisSettings.LayerSpacing)
					{
						br = axisSettings.KsLsm * 2;
					}
					else
					{
						br = axisSettings.KsLsm;
					}
					DrawSectionLines(k, ps, DemirTipi.Govde, -br);
				}
			}
			else if (s.uiLQty > 0)
			{
				elev = s.Elev * 100 * axisSettings.Scale;
				// When s is higher than h, the upper beam h governs the leader.
				if (elev > ustElev)
				{
					k = h;
				}
				else
				{
					k = s;
				}
				yBandan -= (axisSettings.TopElevation - k.Elev) * 100 * axisSettings.Scale;

				BuildLowerPath(h, s, ref d, yy, ref ps, elev < ustElev, elev > ustElev);
				dBandan = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 183, 196) + k.X + k.S2UL + 55 * axisSettings.Scale;
				DrawSectionLines(k, ps, DemirTipi.Govde, 0);
			}

			// d starts as a fresh CDemir, so its dimensions come only from the collected points.
			Poz.FillDimensionsFromPoints(ps, ref d);
			d.Pozs = EtiketTipi.Normal;
			d.DemIsmi = cmdKiris.DecodeString(null, '\u00ED', 660537921, 3);

			AddBoundary(ps, d, ProjectGlobals.LAYS[LayName.Donati], KirisHelper.ReadProjectFlags(ProjectGlobals.CurrentProject, 788, '\u02B9'), axisSettings.showText);

			// The leader is drawn only when dBandan is more than 0.1 * Scale away from zero, so it
			// is skipped when no branch set it.
			if (dBandan > 0.1 * axisSettings.Scale || dBandan < -0.1 * axisSettings.Scale)
			{
				DrawLeaderAnnotation(dBandan, yBandan, Dir.Right, Dir.Down, d, true);
			}
			return true;
		}

		/// <summary>
		/// Builds a U shape: up from the bottom leg, across the top, then down again. It drops a
		/// vertical leg at any end where the anchorage length fits in the support.
		/// </summary>
		private void CollectSidePoints(CKiris b, ref CDemir h, double s, ref Point2dCollection @as)
		{
			double px, py, p;
			double d1, d2;
			double Ad1;
			int gV;
			string lyı;
			string adet;
			string aks;
			Point3d p1, p2;

			d1 = axisSettings.KsLsm;
			Ad1 = ControlHelpers.GetAderCode(ProjectGlobals.CurrentProject, 98, 'L') * 0.1 * axisSettings.Scale;
			gV = 3;
			adet = cmdKiris.DecodeString(null, '\u00D1', 660539865, 3);
			lyı = ProjectGlobals.LAYS[LayName.Dim];

			TryAssignSystem(b, DemirTipi.Govde, ref h, Dir.Left);
			py = s - (b.h - axisSettings.Cover);

			if (b.MesnL == OturmaTipi.Console)
			{
				px = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 227, 144);
			}
			else
			{
				px = axisSettings.AxisPositions[b.AksL] - b.S1BL;
			}

			if (b.MesnL == OturmaTipi.Console)
			{
				d2 = axisSettings.Cover;
			}
			else
			{
				d2 = gap;
			}

			// The start moves right by d2 - d1; for example, a cover of 2.5 and a KsLsm of 1 shift
			// it by 1.5.
			px += d2 - d1;
			PointListHelper.AddPoint(@as, new Point2d(px, py), 961, 903);
			py += b.h - axisSettings.Cover * 2;
			PointListHelper.AddPoint(@as, new Point2d(px, py), 290, 356);

			if (b.MesnL != OturmaTipi.Console)
			{
				p = b.S1BL + b.S2BL - axisSettings.Cover;
				if (h.Dia * Ad1 < p)
				{
					// When the left anchorage fits, the bottom point is removed and the top point
					// is moved to the anchored start. This turns the left end horizontal and
					// dimensions it, and d1 becomes 0 so the right end is no longer inset.
					fBar.RemovePointAt(@as, 0, 963, 955);
					px = axisSettings.AxisPositions[b.AksL] + b.S2BL - h.Dia * Ad1;
					ControlHelpers.UpdatePoint2dCollection(@as, 0, new Point2d(px, py), 555, 540);
					p1 = new Point3d(px, py, 0);
					p2 = new Point3d(px + h.Dia * Ad1, py, 0);
					addDim(adet, lyı, null, p1, p2, 7.5 * axisSettings.Scale, true, false);
					d1 = 0;
				}
			}

			if (b.MesnR == OturmaTipi.Console)
			{
				aks = b.AksL;
				p = b.L;
			}
			else
			{
				aks = b.AksR;
				p = b.S2BR;
			}

			// At a console right end, the end is measured from the left axis plus the beam length.
			px = axisSettings.AxisPositions[aks] + p - d2 - d1;

			if (b.MesnR != OturmaTipi.Console)
			{
				p = b.S1BR + b.S2BR - d2;
				if (h.Dia * Ad1 < p)
				{
					// Lowering gV marks that the right anchorage fits, so the closing vertical leg
					// is not added.
					gV--;
					px = axisSettings.AxisPositions[b.AksR] - b.S1BR + h.Dia * Ad1;
				}
			}

			PointListHelper.AddPoint(@as, new Point2d(px, py), 461, 395);
			py = s - (b.h - axisSettings.Cover);

			if (gV == 3)
			{
				@as.Add(new Point2d(px, py));
			}
		}
	}
}
