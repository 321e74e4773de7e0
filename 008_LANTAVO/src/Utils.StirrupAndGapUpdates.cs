using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using Braviro.Acad;
using Braviro.Rebar;

public partial class Utils
{
	/// <summary>
	/// Opens the entity for write in its own transaction. If it is not a Donati, it returns false,
	/// and the finally block disposes the uncommitted transaction, which discards it. Otherwise it
	/// writes Kanca into four SetBlockBounds slots and, as text, into both B3T and B4T, then
	/// commits. An AutoCAD runtime error aborts the transaction, shows its message and yields
	/// false; other exception types propagate after disposal.
	/// </summary>
	public static bool dntUpdateEtrKanca(ObjectId Id, double Kanca)
	{
		Donati donati = null;
		bool result = false;
		bool succeeded = true;
		Transaction transaction = Id.Database.TransactionManager.StartTransaction();
		try
		{
			donati = (transaction.GetObject(Id, OpenMode.ForWrite) as Donati);
			if (donati == null)
			{
				result = false;
				return result;
			}
			fProject.SetBlockBounds(donati, Kanca, 293, 317);
			fProject.SetBlockBounds(donati, Kanca, 320, 343);
			fProject.SetBlockBounds(donati, Kanca, 613, 627);
			fProject.SetBlockBounds(donati, Kanca, 50, 39);
			// Both hook texts receive the same string; for example, Kanca 10 gives "10" in each.
			// double.ToString follows the current culture, so a fraction may print with a comma.
			donati.B3T = (donati.B4T = Kanca.ToString());
			transaction.Commit();
		}
		catch (Autodesk.AutoCAD.Runtime.Exception ex)
		{
			transaction.Abort();
			succeeded = false;
			MessageBox.Show(ex.Message);
		}
		finally
		{
			transaction.Dispose();
		}
		return succeeded;
	}

	/// <summary>
	/// Uses the same transaction pattern for a Balon: A and B go, as text, into GonTxt slots 0 and
	/// 1. An id that is not a Balon returns false without committing.
	/// </summary>
	public static bool balUpdateEtrBoyut(ObjectId Id, double A, double B)
	{
		Balon balon = null;
		bool result = false;
		bool succeeded = true;
		Transaction transaction = Id.Database.TransactionManager.StartTransaction();
		try
		{
			balon = (transaction.GetObject(Id, OpenMode.ForWrite) as Balon);
			if (balon == null)
			{
				result = false;
				return result;
			}
			balon.set_GonTxt(0, A.ToString());
			balon.set_GonTxt(1, B.ToString());
			transaction.Commit();
		}
		catch (Autodesk.AutoCAD.Runtime.Exception ex)
		{
			transaction.Abort();
			succeeded = false;
			MessageBox.Show(ex.Message);
		}
		finally
		{
			transaction.Dispose();
		}
		return succeeded;
	}

	/// <summary>
	/// Puts one hook value into both GonTxt slots 2 and 3, so slots 0–1, written by
	/// balUpdateEtrBoyut, hold the sizes and slots 2–3 hold the hooks.
	/// </summary>
	public static bool balUpdateEtrKanca(ObjectId Id, double Kanca)
	{
		Balon balon = null;
		bool result = false;
		bool succeeded = true;
		Transaction transaction = Id.Database.TransactionManager.StartTransaction();
		try
		{
			balon = (transaction.GetObject(Id, OpenMode.ForWrite) as Balon);
			if (balon == null)
			{
				result = false;
				return result;
			}
			balon.set_GonTxt(2, Kanca.ToString());
			balon.set_GonTxt(3, Kanca.ToString());
			transaction.Commit();
		}
		catch (Autodesk.AutoCAD.Runtime.Exception ex)
		{
			transaction.Abort();
			succeeded = false;
			MessageBox.Show(ex.Message);
		}
		finally
		{
			transaction.Dispose();
		}
		return succeeded;
	}

	/// <summary>
	/// Fills a fresh CDemir from the entity, and any id not recognised as a Donati is read as a
	/// Balon. If reading fails, it prints a message to the active document's command line and
	/// returns false; otherwise it returns the filled CDemir's IncludeBOM flag.
	/// </summary>
	internal static bool ReadIncludeBom(ObjectId O)
	{
		CDemir cDemir = new CDemir();
		Editor editor = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
		bool result;
		bool found;
		if (IsDonatiEntity(O))
		{
			found = dmrFromDonati(O, ref cDemir);
		}
		else
		{
			found = dmrFromBalon(O, ref cDemir);
		}
		if (!found)
		{
			editor.WriteMessage(EtikTip.DecodeString(7L, 4, 1548110734, typeof(dpTextStyle)));
			result = false;
			return result;
		}
		result = cDemir.IncludeBOM;
		return result;
	}

	internal static bool IsDonatiEntity(ObjectId b)
	{
		bool result = false;
		// Only the runtime class name of the id is compared, so no object is opened and no
		// transaction is needed.
		if (b.ObjectClass.Name == StringTables.DecodeString(1776711142, '\u0013', 8, null))
		{
			result = true;
		}
		return result;
	}

	internal static bool IsBalonEntity(ObjectId b)
	{
		bool result = false;
		if (b.ObjectClass.Name == StringTables.DecodeString(1776711141, 'Ó', 4, null))
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Updates gap data on either entity kind within one transaction. An id of neither kind still
	/// commits, changes nothing and returns true.
	/// </summary>
	public static bool updGap(ObjectId Id, SBoyut Gap)
	{
		Balon balon = null;
		Donati donati = null;
		bool result = false;
		bool succeeded = true;
		Transaction transaction = Id.Database.TransactionManager.StartTransaction();
		try
		{
			if (IsDonatiEntity(Id))
			{
				donati = (transaction.GetObject(Id, OpenMode.ForWrite) as Donati);
				if (donati == null)
				{
					result = false;
					return result;
				}
				// The current stored value is compared with Gap.UnitLen first, so an unchanged gap
				// leaves the Donati's bounds, text and min/max limits untouched.
				if (fDemirTip.ReadDonatiMaxValue(donati, '˸', 723) != Gap.UnitLen)
				{
					fProject.SetBlockBounds(donati, Gap.UnitLen, 878, 892);
					donati.GapExText = Gap._text;
					donati.AraMin = Gap.Min;
					donati.AraMax = Gap.Max;
				}
			}
			if (IsBalonEntity(Id))
			{
				balon = transaction.GetObject(Id, OpenMode.ForWrite) as Balon;
				if (balon == null)
				{
					result = false;
					return result;
				}
				// A Balon only has its gap text replaced; its limits are not written here.
				if (balon.Ara != Gap.UnitLen)
				{
					balon.AraText = Gap._text;
				}
			}
			transaction.Commit();
		}
		catch (Autodesk.AutoCAD.Runtime.Exception ex)
		{
			transaction.Abort();
			succeeded = false;
			MessageBox.Show(ex.Message);
		}
		finally
		{
			transaction.Dispose();
		}
		return succeeded;
	}

	/// <summary>
	/// Wraps the two endpoints in a two-point collection and delegates to the collection overload.
	/// </summary>
	public static ObjectId addPlineEx(CDemir Dem, Point2d P1, Point2d P2, string Lay, double Cmf, bool useDemIsmi, StructuralRole Role, bool useDbText = true)
	{
		Point2dCollection point2dCollection = new Point2dCollection();
		point2dCollection.Add(P1);
		point2dCollection.Add(P2);
		// A straight bar has no corners, so the collection overload's RoundCorners is false.
		return addPlineEx(Dem, point2dCollection, Lay, Cmf, false, useDemIsmi, Role, useDbText);
	}

	/// <summary>
	/// Bulges is indexed in step with Pts, so it needs at least as many entries as Pts or the loop
	/// throws. The bulge at vertex i shapes the segment from that vertex to the next, and start and
	/// end widths are zero. The polyline takes the database defaults before the layer is set, then
	/// SymTbl.AddToCurrentSpaceAndClose adds it and supplies the returned id.
	/// </summary>
	public static ObjectId addPline(Autodesk.AutoCAD.DatabaseServices.Database Db, Autodesk.AutoCAD.Geometry.Point2dCollection Pts, System.Collections.Generic.List<double> Bulges, string Layer, bool Closed = false)
	{
		int vertexIndex = default(int);
		Autodesk.AutoCAD.DatabaseServices.Polyline polyline = new Autodesk.AutoCAD.DatabaseServices.Polyline();
		polyline.SetDatabaseDefaults(Db);
		polyline.Layer = Layer;
		for (vertexIndex = 0; vertexIndex < Pts.Count; vertexIndex++)
		{
			polyline.AddVertexAt(vertexIndex, Pts[vertexIndex], Bulges[vertexIndex], 0.0, 0.0);
		}
		polyline.Closed = Closed;
		return SymTbl.AddToCurrentSpaceAndClose(polyline, Db);
	}

	/// <summary>
	/// Every vertex gets bulge and widths of zero, so the result has only straight segments; Closed
	/// adds the segment from the last vertex back to the first.
	/// </summary>
	public static ObjectId addPline(Autodesk.AutoCAD.DatabaseServices.Database Db, List<Autodesk.AutoCAD.Geometry.Point2d> Pts, string Lay, bool Closed)
	{
		int vertexIndex = default(int);
		Autodesk.AutoCAD.DatabaseServices.Polyline polyline = new Autodesk.AutoCAD.DatabaseServices.Polyline();
		polyline.Layer = Lay;
		for (vertexIndex = 0; vertexIndex < Pts.Count; vertexIndex++)
		{
			polyline.AddVertexAt(vertexIndex, Pts[vertexIndex], 0.0, 0.0, 0.0);
		}
		polyline.Closed = Closed;
		return SymTbl.AddToCurrentSpaceAndClose(polyline, Db);
	}

	/// <summary>
	/// Builds a DBText without adding it to any database, so the caller must add it. Position and
	/// AlignmentPoint are both set to Pt so the text anchors there under any justification, and
	/// Style is looked up in Dbase.Database.
	/// </summary>
	public static DBText prepTxt(string Txt, string Lay, string Style, double Ht, double Wf, double Rot, Autodesk.AutoCAD.Geometry.Point3d Pt, Autodesk.AutoCAD.DatabaseServices.AttachmentPoint Ap)
	{
		DBText dbText = new DBText();
		dbText.Justify = Ap;
		dbText.Position = Pt;
		dbText.AlignmentPoint = Pt;
		dbText.Height = Ht;
		dbText.Layer = Lay;
		dbText.Rotation = Rot;
		dbText.TextString = Txt;
		dbText.WidthFactor = Wf;
		dbText.TextStyleId = SymTbl.GetTextStyleId(Dbase.Database, Style);
		return dbText;
	}
}
