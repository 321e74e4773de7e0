/*
 * Rounds the corners of a polyline with a given radius and rebuilds the result as vertices. The
 * polyline is turned into a 2D composite curve, then offset four times with fillet extension.
 * Those offsets are +Rad, −Rad, −Rad and +Rad, so the distances cancel while each out-and-back
 * pair rounds corners. The first curve of the last offset is written back vertex by vertex into
 * either a Polyline or a Donati. A separate helper reads the start and end points of a Donati
 * inside its own transaction.
 */
using System.Collections.Generic;
using System.Linq;
using App.Icons;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using LANTAVO.Main;
using Braviro.Rebar;

public partial class Utils
{
	/// <summary>
	/// Writes one vertex per segment of the composite curve into the caller's polyline, at the
	/// segment's position, then adds the curve's end point after them.
	/// </summary>
	private static void BuildPolylineFromComposite(CompositeCurve2d curve, ref Polyline polyline)
	{
		Curve2d[] segments = fProject.GetCompositeCurves(curve, 'Ƒ', 'ǋ') as Curve2d[];
		// The index is declared outside the loop so that afterwards it equals the segment count,
		// which is the slot for the closing end vertex.
		int index = 0;
		for (; index < segments.Length; index++)
		{
			Curve2d segment = segments[index];
			if (fProject.AreSameType(BlockPlacementJig.GetObjectType<object>(segment, '\u0095', 229), typeof(LineSegment2d), 799, '͗'))
			{
				// A straight segment adds its start point with zero bulge and zero start and end
				// widths.
				TableTemplate.AppendVertex(polyline, index, RebarMessages.GetStartPoint((LineSegment2d)segment, '̗', '̦'), 0.0, 0.0, 0.0, 'ķ', 'Ť');
			}
			else if (fProject.AreSameType(BlockPlacementJig.GetObjectType<object>(segment, '\u009B', 235), typeof(CircularArc2d), 832, '̈'))
			{
				CircularArc2d arc = (CircularArc2d)segment;
				// The arc's angular span (second angle minus first) is quartered before the math
				// helper. AutoCAD takes a vertex bulge as the tangent of a quarter of the included
				// angle. For example, a span of π/2 passes π/8.
				double bulge = IconResources.ApplyMathOperation(0.25 * (DocReac.GetArcAngle(arc, 234, 196) - DocReac.GetArcAngle(arc, 152, 183)), 188, 'å');
				// AutoCAD treats a positive bulge as counterclockwise, so clockwise arcs get the
				// sign flipped.
				if (IconResources.IsClockwiseArc(arc, 'Ő', 306))
				{
					bulge *= -1.0;
				}
				polyline.AddVertexAt(index, arc.StartPoint, bulge, 0.0, 0.0);
			}
		}
		// Segment start points alone omit the final point, so it is added only when the curve has
		// an end point.
		if (curve.HasEndPoint)
		{
			polyline.AddVertexAt(index, curve.EndPoint, 0.0, 0.0, 0.0);
		}
	}

	/// <summary>
	/// Same vertex building as for a Polyline, but the target is a Donati, which is written to
	/// through a Polyline cast.
	/// </summary>
	private static void BuildRebarFromComposite(CompositeCurve2d curve, ref Donati rebar)
	{
		Curve2d[] segments = fProject.GetCompositeCurves(curve, 'Î', '\u0094') as Curve2d[];
		int index = 0;
		for (; index < segments.Length; index++)
		{
			Curve2d segment = segments[index];
			if (fProject.AreSameType(BlockPlacementJig.GetObjectType<object>(segment, '˥', 661), typeof(LineSegment2d), 346, 'Ē'))
			{
				LineSegment2d line = (LineSegment2d)segment;
				TableTemplate.AppendVertex<Polyline>(rebar, index, RebarMessages.GetStartPoint(line, '̑', '̠'), 0.0, 0.0, 0.0, 'Ǭ', 'ƿ');
			}
			else if (fProject.AreSameType(BlockPlacementJig.GetObjectType<object>(segment, 'π', 944), typeof(CircularArc2d), 909, 'υ'))
			{
				CircularArc2d arc = (CircularArc2d)segment;
				double bulge = IconResources.ApplyMathOperation(0.25 * (DocReac.GetArcAngle(arc, 64, 110) - DocReac.GetArcAngle(arc, 451, 492)), 89, '\0');
				if (IconResources.IsClockwiseArc(arc, 'ɩ', 523))
				{
					bulge *= -1.0;
				}
				((Polyline)rebar).AddVertexAt(index, arc.StartPoint, bulge, 0.0, 0.0);
			}
		}
		if (curve.HasEndPoint)
		{
			((Polyline)rebar).AddVertexAt(index, curve.EndPoint, 0.0, 0.0, 0.0);
		}
	}

	/// <summary>
	/// Returns false and leaves Don untouched if conversion or any offset fails; a message goes to
	/// the editor first for offset failures.
	/// </summary>
	public static bool filletPline(Polyline Pl, ref Polyline Don, double Rad)
	{
		CompositeCurve2d curve;
		if (!TryConvertPolylineToCurve(Pl, out curve))
		{
			return false;
		}
		Editor editor = IconResources.GetEditor('Ė', 377) as Editor;
		// Only the first curve of each offset result feeds the next step; any other pieces are
		// dropped.
		List<Curve2d> offset1 = StringTables.GetOffsetCurves<Curve2d>(curve, Rad, OffsetCurveExtensionType.Fillet, 'ɇ', 'ȟ').ToList();
		if (offset1.Count == 0)
		{
			MarkerNames.WriteEditorMessage(editor, RebarNative.DecodeString(14, 7, 312219730, 19), 441, 'ƺ');
			return false;
		}
		// The second offset goes back by the same distance. Together with the first, it rounds
		// corners on one side of the path.
		List<Curve2d> offset2 = StringTables.GetOffsetCurves<Curve2d>(offset1[0], -Rad, OffsetCurveExtensionType.Fillet, 'L', '\u0014').ToList();
		if (offset2.Count == 0)
		{
			MarkerNames.WriteEditorMessage(editor, RebarNative.DecodeString(20, 8, 312219741, 6), 67, '@');
			return false;
		}
		// The third and fourth offsets go the other way and back, rounding the corners on the
		// opposite side while the net shift stays zero.
		List<Curve2d> offset3 = StringTables.GetOffsetCurves<Curve2d>(offset2[0], -Rad, OffsetCurveExtensionType.Fillet, 'Ŧ', 'ľ').ToList();
		if (offset3.Count == 0)
		{
			MarkerNames.WriteEditorMessage(editor, RebarNative.DecodeString(22, 0, 312219733, 31), 556, 'ȯ');
			return false;
		}
		List<Curve2d> offset4 = StringTables.GetOffsetCurves<Curve2d>(offset3[0], Rad, OffsetCurveExtensionType.Fillet, 'É', '\u0091').ToList();
		if (offset4.Count == 0)
		{
			editor.WriteMessage(RebarNative.DecodeString(0, 7, 312219730, 7));
			return false;
		}
		// The cast requires the final offset to come back as a composite curve, or it throws.
		curve = (CompositeCurve2d)offset4[0];
		BuildPolylineFromComposite(curve, ref Don);
		return true;
	}

	/// <summary>
	/// The fourth offset here calls GetTrimmedOffset directly rather than through the helper used
	/// for the other three.
	/// </summary>
	public static bool filletPline(Polyline Pl, ref Donati Don, double Rad)
	{
		CompositeCurve2d curve;
		if (!TryConvertPolylineToCurve(Pl, out curve))
		{
			return true;
		}
		fChangeProp.GetPolylineNormal(Pl, 228, 165);
		fLisans.GetElevation(Pl, 'Α', 974);
		Editor editor = IconResources.GetEditor('õ', 154) as Editor;
		List<Curve2d> offset1 = StringTables.GetOffsetCurves<Curve2d>(curve, Rad, OffsetCurveExtensionType.Fillet, 'Ϯ', 'ζ').ToList();
		if (offset1.Count == 0)
		{
			MarkerNames.WriteEditorMessage(editor, RebarNative.DecodeString(0, 7, 312219730, 30), 309, 'Ķ');
			return false;
		}
		List<Curve2d> offset2 = StringTables.GetOffsetCurves<Curve2d>(offset1[0], -Rad, OffsetCurveExtensionType.Fillet, 'Ǖ', 'ƍ').ToList();
		if (offset2.Count == 0)
		{
			MarkerNames.WriteEditorMessage(editor, RebarNative.DecodeString(15, 6, 312219731, 10), 455, 'Ǆ');
			return false;
		}
		List<Curve2d> offset3 = StringTables.GetOffsetCurves<Curve2d>(offset2[0], -Rad, OffsetCurveExtensionType.Fillet, '\u009D', 'Å').ToList();
		if (offset3.Count == 0)
		{
			MarkerNames.WriteEditorMessage(editor, RebarNative.DecodeString(7, 1, 312219732, 11), 852, '͗');
			return false;
		}
		List<Curve2d> offset4 = offset3[0].GetTrimmedOffset(Rad, OffsetCurveExtensionType.Fillet).ToList();
		if (offset4.Count == 0)
		{
			editor.WriteMessage(RebarNative.DecodeString(2, 4, 312219729, 30));
			return false;
		}
		curve = (CompositeCurve2d)offset4[0];
		BuildRebarFromComposite(curve, ref Don);
		return true;
	}

	/// <summary>
	/// Returns false when the object is not a Donati or when reading throws; the ref points are
	/// then set only if reading had reached them.
	/// </summary>
	public static bool dntGetStartEndPoints(ObjectId Id, ref Point3d PtStart, ref Point3d PtEnd)
	{
		Database database = DatabaseHelper.GetDatabase(ref Id, 800, 779);
		bool result = true;
		Transaction transaction = CStyle.BeginTransaction(LayProp.GetTransactionManager(database, 369, 382), 'ʂ', 753) as Transaction;
		try
		{
			Donati rebar = fProject.GetDbObject(transaction, Id, OpenMode.ForRead, 'ƕ', 494) as Donati;
			// A failed cast to Donati gives null, so the transaction is committed and the method
			// returns early.
			if (fProject.CompareReferences<DisposableWrapper, DisposableWrapper>(rebar, null, 'ϕ', 943))
			{
				fDemirTip.CommitTransaction(transaction, 659, 736);
				return false;
			}
			PtStart = fProject.GetStartPoint<Curve>(rebar, 'ϸ', 952);
			PtEnd = rebar.EndPoint;
			transaction.Commit();
		}
		catch
		{
			// Any exception aborts the transaction and is swallowed, so callers see only the false
			// result.
			result = false;
			transaction.Abort();
		}
		finally
		{
			if (transaction != null)
			{
				transaction.Dispose();
			}
		}
		return result;
	}
}
