/*
 * Pairs an AutoCAD database object id with a CDemir value and a 3D point, in one partial class.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Braviro.Rebar;

namespace LANTAVO.Main
{
	public partial class CLabel
	{
		public ObjectId IdRef;
		public CDemir Demir;
		/// <summary>
		/// Point3d is a struct, so assigning this field copies the coordinates.
		/// </summary>
		public Point3d Position;
	}
}
