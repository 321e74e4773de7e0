using System.Security;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using LANTAVO.Main;

internal sealed partial class AssemblyResolver
{
	[SecuritySafeCritical]
	internal static bool AddDimension<T0, T1>(T0 dimStyle, Point3d start, Point3d end, double offset, T1 text, bool up, bool noText, int key1, int key2) where T0 : class where T1 : class
	{
		if ((key1 ^ key2) - 125 != 0)
			return true;
		return Utils.addDim((string)(object)dimStyle, start, end, offset, (string)(object)text, up, noText);
	}

	[SecuritySafeCritical]
	internal static void AddObjectId<T0>(T0 ids, ObjectId id, int key1, int key2) where T0 : ObjectIdCollection
	{
		if ((key1 ^ key2) - 11 == 0)
			ids.Add(id);
	}

	[SecuritySafeCritical]
	internal static void AddPoint(Point2dCollection points, Point2d point, int key1, int key2)
	{
		if ((key1 ^ key2) - 113 == 0)
			points.Add(point);
	}

	[SecuritySafeCritical]
	internal static ObjectId AddPolyline(CDemir bar, Point2dCollection points, string layer, double cmf, bool roundCorners, bool useDemIsmi, StructuralRole role, bool useDbText, int key1, int key2)
	{
		// A mismatched key pair adds no polyline and returns ObjectId.Null.
		if ((key1 ^ key2) - 41 != 0)
			return ObjectId.Null;
		return Utils.addPlineEx(bar, points, layer, cmf, roundCorners, useDemIsmi, role, useDbText);
	}

	[SecuritySafeCritical]
	internal static ObjectId GetBlockTableRecordId(Database db, string name, int key1, int key2)
	{
		if ((key1 ^ key2) - 38 != 0)
			return ObjectId.Null;
		return Block.getBtrId(db, name);
	}

	[SecuritySafeCritical]
	internal static int GetMouseRowIndex<T0>(T0 args, int key1, int key2) where T0 : DataGridViewCellMouseEventArgs
	{
		if ((key1 ^ key2) - 58 != 0)
			return -1;
		return args.RowIndex;
	}

	/// <summary>11 prepares the block (prepareExt), 12 inserts it.</summary>
	[SecuritySafeCritical]
	internal static bool PrepareAndInsert(Block block, int key1, int key2)
	{
		switch ((key1 ^ key2) - 11)
		{
			case 0:
				return block.prepareExt();
			case 1:
				return block.insert();
			default:
				return false;
		}
	}

	[SecuritySafeCritical]
	internal static void SetInsertPoint(Block block, Point3d point, int key1, int key2)
	{
		if ((key1 ^ key2) - 120 == 0)
			block.InsPt = point;
	}

	/// <summary>Both key pairs its callers pass (113 and 833) set the scale.</summary>
	[SecuritySafeCritical]
	internal static void SetInsertScale(Block block, Scale3d scale, int key1, int key2)
	{
		switch ((key1 ^ key2) - 113)
		{
			case 0:
			case 720:
				block.setScale(scale);
				break;
		}
	}

	internal sealed partial class AssemblyResolver2
	{
		/// <summary>
		/// Decoder whose table is not in the tree: a stable token "$n" with n = id ^ key, so equal
		/// texts stay equal and different ones different; the first two arguments are never read.
		/// </summary>
		internal static string DecodeString(object unused1, object unused2, int key, int id)
		{
			return "$" + (id ^ key);
		}

		/// <summary>104 and 105 both give the active document's editor.</summary>
		[SecuritySafeCritical]
		internal static Editor GetEditor(int key1, int key2)
		{
			switch ((key1 ^ key2) - 104)
			{
				case 0:
					return Dbase.GetCurEditor();
				case 1:
					return Dbase.Editor;
				default:
					return null;
			}
		}

		[SecuritySafeCritical]
		internal static void InitializeSupportPath(int key1, int key2)
		{
			if ((key1 ^ key2) - 32 == 0)
				Utils.setSupportPath();
		}

		[SecuritySafeCritical]
		internal static void SetDatabaseRevision<T0>(T0 db, int key1, int key2) where T0 : Database
		{
			if ((key1 ^ key2) - 45 == 0)
				Utils.ArxSetRevision(db);
		}
	}
}
