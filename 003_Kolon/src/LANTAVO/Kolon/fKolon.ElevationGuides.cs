/*
 * Draws the elevation view of a column in AutoCAD: level symbols, chained vertical dimensions, and
 * the outline and guide lines around the column body. DrawGuides computes the column's left and
 * right X and its base Y, then passes them to the line-drawing helpers. Every method reads the
 * shared model.ProjectIndex and AnchorPoint. When the bottom seating is Temel, the drawing rises
 * by TemelYuk above the anchor, and KirL/KirR add extra heights or levels when their flags are
 * set.
 */
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using LANTAVO.Main;
using Braviro.Acad;
using Properties;

namespace LANTAVO.Kolon
{
	public partial class fKolon : Form
	{
		/// <summary>
		/// Places elevation symbols upward from the anchor, offset along the X axis by MaxValue,
		/// moving the insertion point up as each level is passed.
		/// </summary>
		private void DrawElevationSymbols()
		{
			Autodesk.AutoCAD.Geometry.Vector3d xAxis = cmdKolon.GetAxisVector(731, 694);
			Autodesk.AutoCAD.Geometry.Vector3d yAxis = cmdKolon.GetAxisVector(996, 906);
			Autodesk.AutoCAD.Geometry.Point3d symbolPoint = Resources2.OffsetPoint(AnchorPoint, AssemblyResolver.AssemblyResolver2.ScaleVector(xAxis, MaxValue, 876, 772), 541, 'ȳ');
			string elevationText;
			// With a foundation, an extra symbol marks the foundation bottom. For example, Elev
			// 0.00, TemelYuk 50 and Rotation 1 give (0 - 50) / 100 = -0.50. The point then moves
			// up by TemelYuk so the next symbol sits at Elev.
			if (model.ProjectIndex.Alt == KolonOturma.Temel)
			{
				elevationText = AssemblyResolver.AssemblyResolver2.FormatElevation((model.ProjectIndex.Elev * 100.0 - model.ProjectIndex.TemelYuk / model.Rotation) / 100.0, 'π', 959);
				AssemblyResolver.AssemblyResolver2.ApplyElevationSymbol<string>(symbolPoint, elevationText, 22, 73);
				symbolPoint = Resources2.OffsetPoint(symbolPoint, Resources2.ScaleVector(model.ProjectIndex.TemelYuk, yAxis, 778, '\u0358'), 395, 'ƥ');
			}
			elevationText = AssemblyResolver.AssemblyResolver2.FormatElevation(model.ProjectIndex.Elev, 'ʕ', 746);
			AssemblyResolver.AssemblyResolver2.ApplyElevationSymbol<string>(symbolPoint, elevationText, 194, 157);
			// The beam symbol is raised by LnL plus the beam depth above the Elev symbol and shows
			// KirL.Elev.
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 626, 'ȴ'))
			{
				double beamRise = model.ProjectIndex.LnL + model.ProjectIndex.KirL.H;
				symbolPoint += beamRise * yAxis;
				elevationText = Braviro.Acad.XStr.formatElevation(model.ProjectIndex.KirL.Elev);
				Utils.addElevationSymbol(symbolPoint, elevationText);
			}
		}

		/// <summary>
		/// Builds a chain of vertical dimensions on the side opposite the X axis (side = -1). Each
		/// segment starts where the previous one ended, followed by one overall dimension placed
		/// further out.
		/// </summary>
		private void DrawDimensions()
		{
			Autodesk.AutoCAD.Geometry.Vector3d xAxis = cmdKolon.GetAxisVector(409, 500);
			Autodesk.AutoCAD.Geometry.Vector3d yAxis = cmdKolon.GetAxisVector(585, 551);
			double side = -1.0;
			string dimStyle = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 5, 219060126);
			Autodesk.AutoCAD.Geometry.Point3d start = Resources2.OffsetPoint(AnchorPoint, AssemblyResolver.AssemblyResolver2.ScaleVector(AssemblyResolver.AssemblyResolver2.ScaleVector(xAxis, model.Left, 487, 399), side, 416, 456), 673, 'ʏ');
			Autodesk.AutoCAD.Geometry.Point3d end;
			// The foundation segment comes first, so later segments start at the top of the
			// foundation.
			if (model.ProjectIndex.Alt == KolonOturma.Temel)
			{
				end = Resources2.OffsetPoint(start, AssemblyResolver.AssemblyResolver2.ScaleVector(yAxis, model.ProjectIndex.TemelYuk, 711, 687), 122, 'T');
				AssemblyResolver.AddDimension<string, string>(dimStyle, start, end, MaxValue, null, true, false, 998, 923);
				start = end;
			}
			// With a beam, the height is split into three chained segments: a layout value, the
			// beam depth KirL.H, and BarLength. Without a beam, a single segment spans H +
			// BarLength.
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 746, 'ʬ'))
			{
				end = Resources2.OffsetPoint(start, AssemblyResolver.AssemblyResolver2.ScaleVector(yAxis, AssemblyResolver.AssemblyResolver2.GetLayoutValue<CKolon>(model.ProjectIndex, 70, 113), 209, 185), 925, 'γ');
				AssemblyResolver.AddDimension<string, string>(dimStyle, start, end, MaxValue, null, true, false, 183, 202);
				start = end;
				end = Resources2.OffsetPoint(start, AssemblyResolver.AssemblyResolver2.ScaleVector(yAxis, model.ProjectIndex.KirL.H, 351, 311), 345, 'ŷ');
				AssemblyResolver.AddDimension<string, string>(dimStyle, start, end, MaxValue, null, true, false, 111, 18);
				start = end;
				end = Resources2.OffsetPoint(start, AssemblyResolver.AssemblyResolver2.ScaleVector(yAxis, BarLength, 95, 55), 278, 'ĸ');
				AssemblyResolver.AddDimension<string, string>(dimStyle, start, end, MaxValue, null, true, false, 467, 430);
			}
			else
			{
				end = Resources2.OffsetPoint(start, AssemblyResolver.AssemblyResolver2.ScaleVector(yAxis, model.ProjectIndex.H + BarLength, 376, 272), 938, '΄');
				Utils.addDim(dimStyle, start, end, MaxValue, (string)null, true, false);
			}
			// The overall dimension is pushed out by CoverOffset past the chain. It spans H +
			// BarLength plus TemelYuk only when the column sits on a foundation.
			start = AnchorPoint + xAxis * side * (model.Left + CoverOffset);
			double foundationHeight;
			if (model.ProjectIndex.Alt == KolonOturma.Temel)
			{
				foundationHeight = model.ProjectIndex.TemelYuk;
			}
			else
			{
				foundationHeight = 0.0;
			}
			end = start + yAxis * (model.ProjectIndex.H + BarLength + foundationHeight);
			Utils.addDim(dimStyle, start, end, MaxValue, (string)null, true, false);
		}

		/// <summary>
		/// Computes the column's side X values and base Y, then draws floor lines, edge lines, bars
		/// and upper side lines, all on the Kolon layer from LAYS.
		/// </summary>
		private void DrawGuides()
		{
			string label = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Kolon];
			// The left face sits Gap past the anchor coordinate, and the right face sits A further
			// along. The base is raised by TemelYuk.
			double left = Resources2.GetCoordinate(ref AnchorPoint, 202, 167) + model.Gap;
			double right = left + model.ProjectIndex.A;
			double baseY = Resources2.GetCoordinate(ref AnchorPoint, 634, 532) + model.ProjectIndex.TemelYuk;
			DrawHorizontalLines(baseY, left, right, label);
			DrawRightLines(baseY, left, right, label);
			DrawKolonBars(baseY, left, right, label);
			DrawSideLines(baseY, left, right, label);
		}

		/// <summary>
		/// Receives the base Y as x, the left face X as y, and the right face X as oturmaSonra. It
		/// draws the lines that continue above the column up to topY.
		/// </summary>
		private void DrawSideLines(double x, double y, double oturmaSonra, string label)
		{
			double leftStartY;
			double rightStartY;
			// Both lines start at the column top, x + H, unless a beam on that side moves the
			// start. For example, beam level 3.20, Elev 0.00 and Rotation 1 give a start 320 units
			// above x.
			leftStartY = rightStartY = x + model.ProjectIndex.H;
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 34, 'd'))
			{
				leftStartY = x + (model.ProjectIndex.KirL.Elev - model.ProjectIndex.Elev) * 100.0 * model.Rotation;
			}
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 247, '°'))
			{
				rightStartY = x + (model.ProjectIndex.KirR.Elev - model.ProjectIndex.Elev) * 100.0 * model.Rotation;
			}
			double topY = x + model.ProjectIndex.H + BarLength;
			// For Arakat, lines rise along both faces and the method returns. For Sonkat, nothing
			// is drawn.
			if (model.ProjectIndex.Ust == KolonOturma.Arakat)
			{
				Point3d p = new Point3d(y, leftStartY, 0.0);
				Point3d p2 = new Point3d(y, topY, 0.0);
				AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(p, p2, label, '\u0330', 885);
				Point3d p3 = new Point3d(oturmaSonra, rightStartY, 0.0);
				Point3d p4 = new Point3d(oturmaSonra, topY, 0.0);
				AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(p3, p4, label, 'ĭ', 360);
				return;
			}
			if (model.ProjectIndex.Ust == KolonOturma.Sonkat)
			{
				return;
			}
			// The next column is centred, so each face steps in by half the width difference. For
			// example, A 40 and NextA 30 give an inset of 5, and the lines are then shifted by
			// NextXDif.
			double inset = (model.ProjectIndex.A - model.ProjectIndex.NextA) / 2.0;
			double upperX;
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 556, 'ɪ'))
			{
				upperX = y + inset + model.ProjectIndex.NextXDif;
				Point3d p5 = new Point3d(upperX, leftStartY, 0.0);
				Point3d p6 = new Point3d(upperX, topY, 0.0);
				AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(p5, p6, label, 'Ģ', 359);
			}
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 458, 'ƍ'))
			{
				upperX = oturmaSonra - inset + model.ProjectIndex.NextXDif;
				Point3d p7 = new Point3d(upperX, rightStartY, 0.0);
				Point3d p8 = new Point3d(upperX, topY, 0.0);
				Utils.addLine(p7, p8, label);
			}
		}

		/// <summary>
		/// Draws the left and right face lines from the base up to the column top. When a beam is
		/// present, each line stops at that beam's underside: its level converted to a height,
		/// minus its depth.
		/// </summary>
		private void DrawRightLines(double x, double y, double oturmaSonra, string label)
		{
			Autodesk.AutoCAD.Geometry.Point3d edgeBottom = new Autodesk.AutoCAD.Geometry.Point3d(y, x, 0.0);
			double edgeY = x + model.ProjectIndex.H;
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 404, 'ǒ'))
			{
				edgeY = x + (model.ProjectIndex.KirL.Elev - model.ProjectIndex.Elev) * 100.0 * model.Rotation;
				edgeY -= model.ProjectIndex.KirL.H;
			}
			Autodesk.AutoCAD.Geometry.Point3d p = new Autodesk.AutoCAD.Geometry.Point3d(y, edgeY, 0.0);
			AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(edgeBottom, p, label, 'K', 14);
			// The right line starts from a coordinate of the left line's base point and ends H
			// above it, unless KirR replaces the end height.
			edgeY = Resources2.GetCoordinate(ref edgeBottom, 134, 232);
			edgeBottom = new Autodesk.AutoCAD.Geometry.Point3d(oturmaSonra, edgeY, 0.0);
			edgeY += model.ProjectIndex.H;
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 868, '\u0323'))
			{
				edgeY = x + (model.ProjectIndex.KirR.Elev - model.ProjectIndex.Elev) * 100.0 * model.Rotation;
				edgeY -= model.ProjectIndex.KirR.H;
			}
			Autodesk.AutoCAD.Geometry.Point3d p2 = new Autodesk.AutoCAD.Geometry.Point3d(oturmaSonra, edgeY, 0.0);
			Utils.addLine(edgeBottom, p2, label);
		}

		/// <summary>
		/// Draws the floor line at the base on each side of the column, plus a bottom line. Dashed
		/// lines then link each end of the bottom line to the outer end of the floor line above it.
		/// </summary>
		private void DrawHorizontalLines(double x, double y, double oturmaSonra, string label)
		{
			double lineX = Resources2.GetCoordinate(ref AnchorPoint, 590, 547);
			Autodesk.AutoCAD.Geometry.Point3d p = new Autodesk.AutoCAD.Geometry.Point3d(lineX, x, 0.0);
			Autodesk.AutoCAD.Geometry.Point3d p2 = new Autodesk.AutoCAD.Geometry.Point3d(y, x, 0.0);
			AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(p, p2, label, 'ͳ', 822);
			Autodesk.AutoCAD.Geometry.Point3d rightPoint = new Autodesk.AutoCAD.Geometry.Point3d(oturmaSonra, x, 0.0);
			lineX = oturmaSonra + model.Gap;
			Autodesk.AutoCAD.Geometry.Point3d p3 = new Autodesk.AutoCAD.Geometry.Point3d(lineX, x, 0.0);
			AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(rightPoint, p3, label, 'ϑ', 916);
			// With a foundation, the bottom line starts from another anchor coordinate instead of
			// the left floor line's start.
			if (model.ProjectIndex.Alt == KolonOturma.Temel)
			{
				lineX = Resources2.GetCoordinate(ref AnchorPoint, 637, 528);
			}
			double bottomY = Resources2.GetCoordinate(ref AnchorPoint, 853, 827);
			Autodesk.AutoCAD.Geometry.Point3d bottomStart = new Autodesk.AutoCAD.Geometry.Point3d(lineX, bottomY, 0.0);
			// The bottom line is the column width plus a Gap on each side. For example, Gap 10 and
			// A 40 give 60.
			lineX += 2.0 * model.Gap + model.ProjectIndex.A;
			Autodesk.AutoCAD.Geometry.Point3d bottomEnd = new Autodesk.AutoCAD.Geometry.Point3d(lineX, bottomY, 0.0);
			AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(bottomStart, bottomEnd, label, 'λ', 1022);
			// The dashed links go on the Kesik layer rather than the label layer. The current
			// database is passed cast to Database.
			string layer = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Kesik];
			RXObject db = Braviro.Acad.Dbase.Database;
			Utils.addLineDashense(bottomStart, p, layer, db as Database);
			Utils.addLineDashense(bottomEnd, p3, layer, db as Database);
		}
	}
}
