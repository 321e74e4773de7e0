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
		private void DrawElevationSymbols()
		{
			Autodesk.AutoCAD.Geometry.Vector3d value = cmdKolon.GetAxisVector(731, 694);
			Autodesk.AutoCAD.Geometry.Vector3d value2 = cmdKolon.GetAxisVector(996, 906);
			Autodesk.AutoCAD.Geometry.Point3d point3d = Resources2.OffsetPoint(AnchorPoint, AssemblyResolver.AssemblyResolver2.ScaleVector(value, MaxValue, 876, 772), 541, 'ȳ');
			string text;
			if (model.ProjectIndex.Alt == KolonOturma.Temel)
			{
				// The foundation marker sits below the column base: Elev is turned into
				// centimetres, TemelYuk / model.Rotation (drawing units back to centimetres) is
				// taken off, and the result goes back to metres.
				text = AssemblyResolver.AssemblyResolver2.FormatElevation((model.ProjectIndex.Elev * 100.0 - model.ProjectIndex.TemelYuk / model.Rotation) / 100.0, 'π', 959);
				AssemblyResolver.AssemblyResolver2.ApplyElevationSymbol<string>(point3d, text, 22, 73);
				// After the foundation marker, the point moves up by the foundation height so the
				// column-base marker is drawn above it.
				point3d = Resources2.OffsetPoint(point3d, Resources2.ScaleVector(model.ProjectIndex.TemelYuk, value2, 778, '\u0358'), 395, 'ƥ');
			}
			text = AssemblyResolver.AssemblyResolver2.FormatElevation(model.ProjectIndex.Elev, 'ʕ', 746);
			AssemblyResolver.AssemblyResolver2.ApplyElevationSymbol<string>(point3d, text, 194, 157);
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 626, 'ȴ'))
			{
				// The beam marker sits LnL plus the beam height above the current point along the
				// vertical axis.
				double num = model.ProjectIndex.LnL + model.ProjectIndex.KirL.H;
				point3d += num * value2;
				text = Braviro.Acad.XStr.formatElevation(model.ProjectIndex.KirL.Elev);
				Utils.addElevationSymbol(point3d, text);
			}
		}

		private void DrawDimensions()
		{
			Autodesk.AutoCAD.Geometry.Vector3d value = cmdKolon.GetAxisVector(409, 500);
			Autodesk.AutoCAD.Geometry.Vector3d value2 = cmdKolon.GetAxisVector(585, 551);
			// The value -1 makes the dimension offsets go to the negative side of the horizontal
			// axis, away from the column.
			double num = -1.0;
			string text = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 5, 219060126);
			Autodesk.AutoCAD.Geometry.Point3d point3d = Resources2.OffsetPoint(AnchorPoint, AssemblyResolver.AssemblyResolver2.ScaleVector(AssemblyResolver.AssemblyResolver2.ScaleVector(value, model.Left, 487, 399), num, 416, 456), 673, 'ʏ');
			Autodesk.AutoCAD.Geometry.Point3d point3d2;
			if (model.ProjectIndex.Alt == KolonOturma.Temel)
			{
				point3d2 = Resources2.OffsetPoint(point3d, AssemblyResolver.AssemblyResolver2.ScaleVector(value2, model.ProjectIndex.TemelYuk, 711, 687), 122, 'T');
				AssemblyResolver.AddDimension<string, string>(text, point3d, point3d2, MaxValue, null, true, false, 998, 923);
				// Each segment starts where the previous one ended, so the dimensions form one
				// continuous chain.
				point3d = point3d2;
			}
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 746, 'ʬ'))
			{
				point3d2 = Resources2.OffsetPoint(point3d, AssemblyResolver.AssemblyResolver2.ScaleVector(value2, AssemblyResolver.AssemblyResolver2.GetLayoutValue<CKolon>(model.ProjectIndex, 70, 113), 209, 185), 925, 'γ');
				AssemblyResolver.AddDimension<string, string>(text, point3d, point3d2, MaxValue, null, true, false, 183, 202);
				point3d = point3d2;
				point3d2 = Resources2.OffsetPoint(point3d, AssemblyResolver.AssemblyResolver2.ScaleVector(value2, model.ProjectIndex.KirL.H, 351, 311), 345, 'ŷ');
				AssemblyResolver.AddDimension<string, string>(text, point3d, point3d2, MaxValue, null, true, false, 111, 18);
				point3d = point3d2;
				point3d2 = Resources2.OffsetPoint(point3d, AssemblyResolver.AssemblyResolver2.ScaleVector(value2, BarLength, 95, 55), 278, 'ĸ');
				AssemblyResolver.AddDimension<string, string>(text, point3d, point3d2, MaxValue, null, true, false, 467, 430);
			}
			else
			{
				// With no beam, one dimension covers the column height and the bar extension
				// together.
				point3d2 = Resources2.OffsetPoint(point3d, AssemblyResolver.AssemblyResolver2.ScaleVector(value2, model.ProjectIndex.H + BarLength, 376, 272), 938, '΄');
				Utils.addDim(text, point3d, point3d2, MaxValue, (string)null, true, false);
			}
			// The overall dimension sits CoverOffset further out than the chain, so the two lines
			// do not overlap.
			point3d = AnchorPoint + value * num * (model.Left + CoverOffset);
			double num3;
			if (model.ProjectIndex.Alt == KolonOturma.Temel)
			{
				num3 = model.ProjectIndex.TemelYuk;
			}
			else
			{
				num3 = 0.0;
			}
			// Total bar height is the column height plus the extension, plus the foundation height
			// only when the column sits on a foundation; otherwise it adds zero.
			point3d2 = point3d + value2 * (model.ProjectIndex.H + BarLength + num3);
			Utils.addDim(text, point3d, point3d2, MaxValue, (string)null, true, false);
		}

		private void DrawGuides()
		{
			string label = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Kolon];
			// The column's left edge lies model.Gap to the right of the anchor, and its right edge
			// lies A further on.
			double num = Resources2.GetCoordinate(ref AnchorPoint, 202, 167) + model.Gap;
			double num2 = num + model.ProjectIndex.A;
			// The column base starts above the foundation, so its height is added to the anchor
			// coordinate.
			double num3 = Resources2.GetCoordinate(ref AnchorPoint, 634, 532) + model.ProjectIndex.TemelYuk;
			DrawHorizontalLines(num3, num, num2, label);
			DrawRightLines(num3, num, num2, label);
			DrawKolonBars(num3, num, num2, label);
			DrawSideLines(num3, num, num2, label);
		}

		private void DrawSideLines(double x, double y, double oturmaSonra, string label)
		{
			double num;
			double num2;
			num = num2 = x + model.ProjectIndex.H;
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 34, 'd'))
			{
				// The left beam line starts at the beam's own level: the elevation gap in metres
				// times 100 gives centimetres, then times model.Rotation gives drawing units. For
				// example, a beam 0.30 higher gives 30 * Rotation above x.
				num = x + (model.ProjectIndex.KirL.Elev - model.ProjectIndex.Elev) * 100.0 * model.Rotation;
			}
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 247, '°'))
			{
				num2 = x + (model.ProjectIndex.KirR.Elev - model.ProjectIndex.Elev) * 100.0 * model.Rotation;
			}
			// Every side line ends at the top of the bar extension, whatever level it starts from.
			double num3 = x + model.ProjectIndex.H + BarLength;
			if (model.ProjectIndex.Ust == KolonOturma.Arakat)
			{
				Point3d p = new Point3d(y, num, 0.0);
				Point3d p2 = new Point3d(y, num3, 0.0);
				AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(p, p2, label, '\u0330', 885);
				Point3d p3 = new Point3d(oturmaSonra, num2, 0.0);
				Point3d p4 = new Point3d(oturmaSonra, num3, 0.0);
				AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(p3, p4, label, 'ĭ', 360);
				// With a beam above, only the two column edges are carried up, so the steps for
				// the upper column are skipped.
				return;
			}
			// At ground level nothing is drawn above the column.
			if (model.ProjectIndex.Ust == KolonOturma.Sonkat)
			{
				return;
			}
			// The upper column is centred on this one: half the width difference, moved sideways
			// by NextXDif.
			double num4 = (model.ProjectIndex.A - model.ProjectIndex.NextA) / 2.0;
			double num5;
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 556, 'ɪ'))
			{
				num5 = y + num4 + model.ProjectIndex.NextXDif;
				Point3d p5 = new Point3d(num5, num, 0.0);
				Point3d p6 = new Point3d(num5, num3, 0.0);
				AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(p5, p6, label, 'Ģ', 359);
			}
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 458, 'ƍ'))
			{
				num5 = oturmaSonra - num4 + model.ProjectIndex.NextXDif;
				Point3d p7 = new Point3d(num5, num2, 0.0);
				Point3d p8 = new Point3d(num5, num3, 0.0);
				Utils.addLine(p7, p8, label);
			}
		}

		private void DrawRightLines(double x, double y, double oturmaSonra, string label)
		{
			Autodesk.AutoCAD.Geometry.Point3d point3d = new Autodesk.AutoCAD.Geometry.Point3d(y, x, 0.0);
			double num = x + model.ProjectIndex.H;
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 404, 'ǒ'))
			{
				num = x + (model.ProjectIndex.KirL.Elev - model.ProjectIndex.Elev) * 100.0 * model.Rotation;
				// Subtracting the beam height stops the column edge line at the beam's underside
				// instead of its top.
				num -= model.ProjectIndex.KirL.H;
			}
			Autodesk.AutoCAD.Geometry.Point3d p = new Autodesk.AutoCAD.Geometry.Point3d(y, num, 0.0);
			AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(point3d, p, label, 'K', 14);
			// The right edge starts from the same base level as the left edge.
			num = Resources2.GetCoordinate(ref point3d, 134, 232);
			point3d = new Autodesk.AutoCAD.Geometry.Point3d(oturmaSonra, num, 0.0);
			num += model.ProjectIndex.H;
			if (AssemblyResolver.AssemblyResolver2.GetKirFlag<CKolon>(model.ProjectIndex, 868, '\u0323'))
			{
				num = x + (model.ProjectIndex.KirR.Elev - model.ProjectIndex.Elev) * 100.0 * model.Rotation;
				num -= model.ProjectIndex.KirR.H;
			}
			Autodesk.AutoCAD.Geometry.Point3d p2 = new Autodesk.AutoCAD.Geometry.Point3d(oturmaSonra, num, 0.0);
			Utils.addLine(point3d, p2, label);
		}

		private void DrawHorizontalLines(double x, double y, double oturmaSonra, string label)
		{
			double num = Resources2.GetCoordinate(ref AnchorPoint, 590, 547);
			Autodesk.AutoCAD.Geometry.Point3d p = new Autodesk.AutoCAD.Geometry.Point3d(num, x, 0.0);
			Autodesk.AutoCAD.Geometry.Point3d p2 = new Autodesk.AutoCAD.Geometry.Point3d(y, x, 0.0);
			AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(p, p2, label, 'ͳ', 822);
			Autodesk.AutoCAD.Geometry.Point3d point3d = new Autodesk.AutoCAD.Geometry.Point3d(oturmaSonra, x, 0.0);
			num = oturmaSonra + model.Gap;
			Autodesk.AutoCAD.Geometry.Point3d p3 = new Autodesk.AutoCAD.Geometry.Point3d(num, x, 0.0);
			AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(point3d, p3, label, 'ϑ', 916);
			if (model.ProjectIndex.Alt == KolonOturma.Temel)
			{
				// With a foundation, the bottom line starts back at the anchor x-coordinate
				// instead of one gap past the column's right side.
				num = Resources2.GetCoordinate(ref AnchorPoint, 637, 528);
			}
			double num2 = Resources2.GetCoordinate(ref AnchorPoint, 853, 827);
			Autodesk.AutoCAD.Geometry.Point3d point3d2 = new Autodesk.AutoCAD.Geometry.Point3d(num, num2, 0.0);
			// The bottom line spans the column width plus a gap on each side.
			num += 2.0 * model.Gap + model.ProjectIndex.A;
			Autodesk.AutoCAD.Geometry.Point3d point3d3 = new Autodesk.AutoCAD.Geometry.Point3d(num, num2, 0.0);
			AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(point3d2, point3d3, label, 'λ', 1022);
			string layer = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Kesik];
			RXObject rxobject = Braviro.Acad.Dbase.Database;
			// The two connecting lines go on their own layer, separate from the guide lines.
			Utils.addLineDashense(point3d2, p, layer, rxobject as Database);
			Utils.addLineDashense(point3d3, p3, layer, rxobject as Database);
		}
	}
}
