/*
 * Builds leader vertices and label anchor points for balloon annotations, and creates a copy of an
 * existing balloon linked to it as a child. Both position methods clear the supplied collection
 * and start it at the balloon center. They then append leader vertices scaled by the project
 * BalonScale and the form's axisSettings.Scale. The label point is the midpoint of the final
 * horizontal segment, moved left by half the BalonScale and up by half the BalonScale plus
 * baseOffset.
 */
namespace LANTAVO.Kiris {
	using Braviro.Acad;
	using Braviro.Rebar;
	using LANTAVO.Main;
	using System.Windows.Forms;
	using Autodesk.AutoCAD.DatabaseServices;

	public partial class KirisForm : System.Windows.Forms.Form {
		/// <summary>
		/// Append leader points and label position for Balons
		/// </summary>
		/// <param name="cp3dc">Balon center</param>
		/// <param name="h">Horizontal direction</param>
		/// <param name="v">Vertical direction</param>
		/// <param name="pts">Point3d collection</param>
		/// <param name="l3d">Label position</param>
		private void CalculateTopBalloonPosition(
			Autodesk.AutoCAD.Geometry.Point3d cp3dc, LANTAVO.Main.Dir h, LANTAVO.Main.Dir v,
			Autodesk.AutoCAD.Geometry.Point3dCollection pts, ref Autodesk.AutoCAD.Geometry.Point3d l3d
		) {
			var p3d = new Autodesk.AutoCAD.Geometry.Point3d();

			double scale, h1, v1, spacing, dx, dy;

			pts.Clear();
			pts.Add(cp3dc);

			//
			// Draw label leader
			//
			scale = LANTAVO.Main.ProjectGlobals.CurrentProject.BalonScale;

			// h1 and v1 are sign multipliers: Right and Up give +1, and any other value gives -1.
			h1 = (h == LANTAVO.Main.Dir.Right) ? 1.0 : -1.0;
			v1 = (v == LANTAVO.Main.Dir.Up) ? 1.0 : -1.0;
			spacing = 2.5 * scale;

			// The first vertex steps one scale unit toward h and one unit against v, e.g. scale 1,
			// Right, Up from (0,0) gives (1,-1).
			p3d = new Autodesk.AutoCAD.Geometry.Point3d(
				cp3dc.X + h1 * scale, cp3dc.Y - v1 * scale, 0.0
			);

			// Vertical run of the leader, e.g. BalonScale 1 and axis scale 2 give dy = 2 + 15 = 17
			// for Up, or -(2 + 20) = -22 otherwise.
			if (v == LANTAVO.Main.Dir.Up) {
				dy = 2.0 * scale + 7.5 * axisSettings.Scale;
			}
			else {
				dy = -2.0 * scale - 10.0 * axisSettings.Scale;
			}

			pts.Add(p3d);

			p3d = new Autodesk.AutoCAD.Geometry.Point3d(
				p3d.X, p3d.Y + dy, 0.0
			);

			pts.Add(p3d);

			p3d = new Autodesk.AutoCAD.Geometry.Point3d(
				p3d.X + h1 * spacing, p3d.Y, 0.0
			);

			pts.Add(p3d);

			// Indices 2 and 3 are the ends of the horizontal segment, which holds because exactly
			// four points were added above.
			l3d = Braviro.Acad.Ge.Midpoint(pts[2], pts[3]);

			dx = LANTAVO.Main.ProjectGlobals.CurrentProject.BalonScale / 2.0;
			dy = LANTAVO.Main.ProjectGlobals.CurrentProject.BalonScale / 2.0 + 1.0 * baseOffset;

			l3d = new Autodesk.AutoCAD.Geometry.Point3d(l3d.X - dx, l3d.Y + dy, 0.0);

			return;
		}

		/// <summary>
		/// Append leader points and label position for Balons
		/// </summary>
		/// <param name="cp3dc">Balon center</param>
		/// <param name="h">Horizontal direction</param>
		/// <param name="v">Vertical direction</param>
		/// <param name="pts">Point3d collection</param>
		/// <param name="l3d">Label position</param>
		private void CalculateBottomBalloonPosition(
			Autodesk.AutoCAD.Geometry.Point3d cp3dc, LANTAVO.Main.Dir h, LANTAVO.Main.Dir v,
			Autodesk.AutoCAD.Geometry.Point3dCollection pts, ref Autodesk.AutoCAD.Geometry.Point3d l3d
		) {
			Autodesk.AutoCAD.Geometry.Point3d p3d;

			double scale, h1, dy, dx;

			pts.Clear();
			pts.Add(cp3dc);

			//
			// Draw label leader
			//
			scale = LANTAVO.Main.ProjectGlobals.CurrentProject.BalonScale;

			h1 = (h == LANTAVO.Main.Dir.Right) ? 1.0 : -1.0;
			// dx has the sign of h1 and a length of 2.5 × scale.
			dx = (1.0 * h1 > 0) ? +2.5 * scale : -2.5 * scale;

			if (v == LANTAVO.Main.Dir.Up) {
				dy = 1.0 * scale + 5.0 * axisSettings.Scale;
			}
			else {
				dy = -1.0 * scale - 10.0 * axisSettings.Scale;
			}

			p3d = new Autodesk.AutoCAD.Geometry.Point3d(
				cp3dc.X, cp3dc.Y + dy, 0.0
			);

			pts.Add(p3d);

			p3d = new Autodesk.AutoCAD.Geometry.Point3d(
				p3d.X + dx, p3d.Y, 0.0
			);

			pts.Add(p3d);

			// This leader has no initial offset vertex, so the horizontal segment is pts[1] to
			// pts[2].
			l3d = Braviro.Acad.Ge.Midpoint(pts[1], pts[2]);

			dx = LANTAVO.Main.ProjectGlobals.CurrentProject.BalonScale / 2.0;
			dy = LANTAVO.Main.ProjectGlobals.CurrentProject.BalonScale / 2.0 + 1.0 * baseOffset;

			l3d = new Autodesk.AutoCAD.Geometry.Point3d(l3d.X - dx, l3d.Y + dy, 0.0);

			return;
		}

		/// <summary>
		/// Create new balon
		/// </summary>
		/// <param name="old">The existing balon</param>
		/// <param name="cp3d">New balon center</param>
		private bool CreateBalloon(ObjectId old, Autodesk.AutoCAD.Geometry.Point3d cp3d) {

			Balon newb;
			int indx;
			ObjectId oid;

			// No balloon is created when the old balloon has no free soft-pointer index; the index
			// found here is reused in SetChildIds.
			if ((indx = Utils.dntGetAvailableSoftPointerIndex(old)) < 0) {
				return false;
			}

			newb = new Balon();
			// Project settings are applied first, then data read from the old balloon overwrites
			// the fields it supplies.
			Utils.ApplyProjectSettings(ref newb, true);
			Utils.ReadBalloonData(old, ref newb);

			// These assignments come after ReadBalloonData, so the copy gets these values whatever
			// the original holds.
			newb.LblType = 1u;

			newb.InclBom = false;
			newb.Center = cp3d;

			oid = SymTbl.AddToCurrentSpaceAndClose(newb, Dbase.Database);

			// The return value is the result of linking the new object id to the old balloon at
			// the reserved index.
			return Utils.SetChildIds(old, oid, indx);
		}
	}
}
