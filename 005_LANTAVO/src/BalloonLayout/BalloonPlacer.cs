/*
 * Lays a row of rebar section symbols between two picked points and tags the row with a balloon
 * joined by a leader line. Execute runs a fixed chain: get a rebar, take start and end points,
 * compute spacing, drag the row, build bar positions, insert symbol blocks, drag the balloon side,
 * then draw ticks, leader and balloon. A false result from any step stops every later step. The
 * steps share state through one PlacementState object and the offset, usableLength and side
 * fields. The static helpers below make their single call only when their two key arguments XOR to
 * a fixed constant; otherwise they return a default.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace BalloonLayout
{
	internal sealed partial class BalloonPlacer
	{
		/// <summary>
		/// Clearance taken from the project in the constructor and subtracted at both ends of the
		/// span in ComputeSpacing.
		/// </summary>
		private double offset;

		/// <summary>
		/// Span left for bars after all end clearances; a negative value makes BuildPoints stop
		/// with a message.
		/// </summary>
		private double usableLength;

		/// <summary>
		/// Copied from the balloon jig's direction; its sign picks the bar the leader starts from
		/// and multiplies the leader and balloon offsets.
		/// </summary>
		private double side;

		private BalloonPlacer.PlacementState state = new BalloonPlacer.PlacementState();

		/// <summary>
		/// Runs once, before the first use of the type, so resolver registration happens before any
		/// instance work.
		/// </summary>
		static BalloonPlacer()
		{
			fProject.RegisterResolvers();
		}

		public BalloonPlacer()
		{
			this.offset = ReinforcementDrawer.GetProjectValue<CProject>(ProjectGlobals.CurrentProject, 163, '»');
			this.state.Scale = LANTAVO.Tekniker.PositionForm.GetUnitScale(877, 849);
			// 779 XOR 791 is 28, so GetLastEntity takes case 0 and stores ObjectId.Null; Execute
			// overwrites it with the picked rebar's id.
			this.state.BalloonId = BalloonPlacer.GetLastEntity(779, 791);
			this.state.Rebar = new CDemir();
			this.state.Points = new Point3dCollection();
			global::Utils.importStyleDwg(null);
		}

		internal void Execute()
		{
			// TryGetDemir fills Rebar through the ref; on false nothing has been drawn yet.
			if (!global::Utils.TryGetDemir(ref this.state.Rebar))
			{
				return;
			}
			this.state.BalloonId = this.state.Rebar.Id;
			if (!this.SelectStartPoint())
			{
				return;
			}
			if (!this.SelectEndPoint())
			{
				return;
			}
			// Has no failure path; a span too short for the clearances is caught later by
			// BuildPoints.
			this.ComputeSpacing();
			if (!this.DragLayout())
			{
				return;
			}
			if (!this.BuildPoints())
			{
				return;
			}
			if (!this.InsertBarSymbols())
			{
				return;
			}
			if (!this.DragBalloon())
			{
				return;
			}
			this.DrawLeader();
		}

		/// <summary>
		/// Works in the XY plane only. Worked example: distance 1000, offset 25, BaseOffset 0, Dia
		/// 10, Scale 1 gives a bar allowance of 1, so usableLength = 1000 - 50 - 0 - 2 = 948; with
		/// TotQty 5, AngleStep = 948 / 4 = 237.
		/// </summary>
		private void ComputeSpacing()
		{
			Point2d start = new Point2d(global::DrawHelpers.GetCoordinate(ref this.state.StartPoint, 'Ǫ', 438), global::DrawHelpers.GetCoordinate(ref this.state.StartPoint, 'Ǩ', 437));
			Point2d end = new Point2d(global::DrawHelpers.GetCoordinate(ref this.state.EndPoint, 'Ί', 982), global::DrawHelpers.GetCoordinate(ref this.state.EndPoint, 'ę', 324));
			double distance = PathEditor.DistanceBetween(ref start, end, 212, 248);
			Vector2d direction = LANTAVO.Tekniker.PositionForm.GetVector(end, start, 'ϰ', 985);
			this.state.Angle = LANTAVO.Tekniker.cmdMetraj.GetAngle(ref direction, ';', 125);
			double barOffset = this.state.Rebar.Dia * this.state.Scale / 10d;
			this.usableLength = distance - 2d * this.offset - 2d * this.state.BaseOffset - 2d * barOffset;
			// AngleStep is a distance between neighbouring bar centres along the row, not an
			// angle.
			this.state.AngleStep = this.usableLength / (this.state.Rebar.TotQty - 1);
		}

		/// <summary>
		/// Feeds the layout jig the row angle, diameter, spacing, count and BaseOffset, anchored at
		/// the start point; on OK the dragged point becomes the first bar position.
		/// </summary>
		private bool DragLayout()
		{
			LANTAVO.Main.SecDntJig jig = new LANTAVO.Main.SecDntJig();
			LANTAVO.Tekniker.fDemirSec.SetJigValue<LANTAVO.Main.SecDntJig>(jig, this.state.Angle, 124, 71);
			LANTAVO.Tekniker.fDemirSec.SetJigValue<LANTAVO.Main.SecDntJig>(jig, this.state.Rebar.Dia, 1009, 973);
			LANTAVO.Tekniker.fDemirSec.SetJigValue<LANTAVO.Main.SecDntJig>(jig, this.state.AngleStep, 559, 530);
			LANTAVO.Tekniker.fDemirSec.SetJigValue<LANTAVO.Main.SecDntJig>(jig, ShapeDrawer.GetTotalQuantity<CDemir>(this.state.Rebar, 'Ì', '¡'), 366, 336);
			LANTAVO.Tekniker.fDemirSec.SetJigValue<LANTAVO.Main.SecDntJig>(jig, this.state.BaseOffset, 466, 493);
			// 888 XOR 843 is 51, so SetBasePoint does assign the start point.
			BalloonPlacer.SetBasePoint<LANTAVO.Main.SecDntJig>(jig, this.state.StartPoint, 888, '͋');
			if (Braviro.Acad.Dbase.Editor.Drag(jig).Status == PromptStatus.OK)
			{
				this.state.DragPoint = jig.DragPt;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Previews the balloon from the first bar with the same row values; on OK the jig's side
		/// value goes into Radius and its direction into the side field.
		/// </summary>
		private bool DragBalloon()
		{
			App.Icons.BalloonPlacementJig jig = new App.Icons.BalloonPlacementJig();
			jig.rotation = this.state.Angle;
			jig.basePoint = global::DrawHelpers.GetPointAt<Point3dCollection>(this.state.Points, 0, 478, 479);
			jig.baseSize = this.state.Rebar.Dia;
			jig.spacing = this.state.AngleStep;
			jig.lineCount = ShapeDrawer.GetTotalQuantity<CDemir>(this.state.Rebar, '«', 'Æ');
			jig.offset = this.state.BaseOffset;
			jig.ComputeExtent();
			if (fObjectProp.GetStatus<PromptResult>(global::DrawHelpers.Drag<Editor, Jig>(LANTAVO.Tekniker.Tekniker.GetEditor('\u0090', 242), jig, 654, 672), 'ȟ', 'ȴ') != PromptStatus.OK)
			{
				return false;
			}
			this.state.Radius = jig.side;
			this.side = jig.direction;
			return true;
		}

		/// <summary>
		/// Draws a tick at each bar, turned 90 degrees from the row and 15 * Scale * Radius long,
		/// then one leader along the row. Example: Scale 1, Radius 2 gives 30-unit ticks; with
		/// first and last bars 711 apart, the leader is 711 + 15 = 726 long before the side factor.
		/// </summary>
		private bool DrawLeader()
		{
			double tickLength = 15d * this.state.Scale * this.state.Radius;
			double baseLength = 15d * this.state.Scale;
			Vector3d axis = ReinforcementDrawer.GetAxisVector('˄', 710);
			Vector3d tick = LANTAVO.Tekniker.Tekniker.ScaleVector(LANTAVO.Tekniker.fDemirSec.RotateVector(ref axis, this.state.Angle + 1.5707963267948966, ReinforcementDrawer.GetAxisVector('S', 80), 238, 146), tickLength, 16, 51);
			IEnumerator enumerator = BalloonPlacer.GetPointEnumerator<Point3dCollection>(this.state.Points, '˞', 720);
			try
			{
				while (enumerator.MoveNext())
				{
					Point3d point = (Point3d)enumerator.Current;
					Point3d tip = global::DrawHelpers.OffsetPoint(point, tick, 947, 'Ϸ');
					PathEditor.AddLineToDrawing<string>(point, tip, ProjectGlobals.LAYS[LayName.DonatiTnm], 'Ϸ', 986);
				}
			}
			finally
			{
				// Same disposal that foreach would do, since the enumerator is fetched through a
				// helper.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			Point3d first = global::DrawHelpers.GetPointAt<Point3dCollection>(this.state.Points, 0, 977, 976);
			double length = LANTAVO.Tekniker.fDemirSec.GetDistance(ref first, global::DrawHelpers.GetPointAt<Point3dCollection>(this.state.Points, global::DrawHelpers.GetCount<Point3dCollection>(this.state.Points, 'ǰ', 388) - 1, 933, 932), 223, '¢') + baseLength;
			axis = ReinforcementDrawer.GetAxisVector('ɂ', 576);
			Vector3d leader = LANTAVO.Tekniker.Tekniker.ScaleVector(LANTAVO.Tekniker.Tekniker.ScaleVector(LANTAVO.Tekniker.fDemirSec.RotateVector(ref axis, this.state.Angle, ReinforcementDrawer.GetAxisVector('Ċ', 265), 249, 133), length, 685, 654), this.side, 679, 644);
			Point3d lineStart;
			// With a negative side the leader starts at the last bar and, being flipped by side,
			// runs back over the whole row; otherwise it starts at the first bar.
			if (this.side < 0d)
			{
				lineStart = this.state.Points[global::DrawHelpers.GetCount<Point3dCollection>(this.state.Points, 'Ƞ', 596) - 1];
			}
			else
			{
				lineStart = global::DrawHelpers.GetPointAt<Point3dCollection>(this.state.Points, 0, 845, 844);
			}
			// Moves the leader start to the tip of that bar's tick, so the leader runs along the
			// tick ends and not through the bar centres.
			lineStart += tick;
			Point3d lineEnd = lineStart + leader;
			global::Utils.addLine(lineStart, lineEnd, ProjectGlobals.LAYS[LayName.DonatiTnm]);
			// The balloon centre is pushed a further half BalonScale along the leader direction,
			// beyond the leader end.
			double balloonOffset = ProjectGlobals.CurrentProject.BalonScale / 2d;
			axis = Vector3d.XAxis;
			leader = axis.RotateBy(this.state.Angle, Vector3d.ZAxis) * balloonOffset * this.side;
			lineEnd += leader;
			this.PlaceBalloon(lineEnd, this.state.BalloonId);
			return true;
		}

		/// <summary>
		/// 1021 XOR 917 is 104, so the real soft-pointer lookup runs. A negative index means the
		/// rebar has no free slot, and then no balloon is created. The result is whether
		/// SetChildIds linked the new balloon to the rebar at that slot.
		/// </summary>
		private bool PlaceBalloon(Point3d center, ObjectId rebarId)
		{
			int pointerIndex = BalloonPlacer.GetSoftPointerIndex(rebarId, 'Ͻ', 917);
			if (pointerIndex < 0)
			{
				return false;
			}
			Braviro.Rebar.Balon balloon = new Braviro.Rebar.Balon();
			// Project settings go in first, then the rebar's own data, so the rebar data wins
			// where both set a value.
			global::Utils.ApplyProjectSettings(ref balloon, true);
			global::Utils.ReadBalloonData(rebarId, ref balloon);
			ShapeDrawer.SetBalonLabelType<Braviro.Rebar.Balon>(balloon, 3u, '˰', 674);
			LANTAVO.Tekniker.cmdMetraj.SetBalonFlags<Braviro.Rebar.Balon>(balloon, false, 524, 'ɝ');
			LANTAVO.Tekniker.PositionForm.SetCircleCenter<Circle>(balloon, center, 'ƪ', 464);
			LANTAVO.Tekniker.cmdMetraj.SetBalonFlags<Braviro.Rebar.Balon>(balloon, false, 16, 'B');
			balloon.UseDemIsmi = false;
			ObjectId balloonId = Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(balloon, Braviro.Acad.Dbase.Database);
			return global::Utils.SetChildIds(rebarId, balloonId, pointerIndex);
		}

		/// <summary>
		/// Inserts one scaled symbol block per bar position, scaled Dia * 2 * Scale / 10 in X and Y
		/// and 1 in Z. The first failed insert returns false; blocks already inserted stay in the
		/// drawing.
		/// </summary>
		private bool InsertBarSymbols()
		{
			Database database = global::DrawHelpers.GetDatabase(895, 838);
			string supportPath = ProjectGlobals.SUPTPATH;
			string blockName = global::DrawHelpers.DecodeString(15L, 14L, 5, 325744082);
			double symbolScale = this.state.Rebar.Dia * 2 * this.state.Scale / 10d;
			IEnumerator enumerator = BalloonPlacer.GetPointEnumerator<Point3dCollection>(this.state.Points, 'ė', 281);
			try
			{
				while (enumerator.MoveNext())
				{
					Point3d point = (Point3d)enumerator.Current;
					Braviro.Acad.Block block = new Braviro.Acad.Block(database, supportPath, blockName, global::DrawHelpers.DecodeString(7L, 4L, 2, 325744064));
					ReinforcementDrawer.SetBlockScale<Braviro.Acad.Block>(block, new Scale3d(symbolScale, symbolScale, 1d), 217, 'ã');
					// 708 XOR 722 is 22, so the insertion point is assigned.
					BalloonPlacer.SetInsertPoint<Braviro.Acad.Block>(block, point, 708, '˒');
					if (!LANTAVO.Tekniker.PositionForm.InsertBlock<Braviro.Acad.Block>(block, 83, 'E'))
					{
						return false;
					}
					LANTAVO.Tekniker.PositionForm.InsertBlock<Braviro.Acad.Block>(block, 667, 'ʌ');
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			return true;
		}

		/// <summary>
		/// Refills Points from scratch: DragPoint first, then TotQty - 1 further points, each one
		/// AngleStep along the row angle. Example: start (100,0), angle 0, step 237, TotQty 5 gives
		/// x = 100, 337, 574, 811, 1048. Z of every added point is set to 0.
		/// </summary>
		private bool BuildPoints()
		{
			LANTAVO.Tekniker.GLine.ClearPoints<Point3dCollection>(this.state.Points, 631, 571);
			if (this.usableLength < 0d)
			{
				LANTAVO.Tekniker.Tekniker.WriteMessageLoop<string, Editor>(LANTAVO.Tekniker.Tekniker.GetEditor('\u0080', 226), LANTAVO.Tekniker.TeknikerTexts.ႷႣ, 467, 498);
				return false;
			}
			LANTAVO.Tekniker.GLine.AddPoint<Point3dCollection>(this.state.Points, this.state.DragPoint, '\u0007', 36);
			Point2d point = new Point2d(global::DrawHelpers.GetCoordinate(ref this.state.DragPoint, 'ɝ', 513), global::DrawHelpers.GetCoordinate(ref this.state.DragPoint, '̇', 858));
			Vector2d axis = LANTAVO.Tekniker.Tekniker.GetXAxis('Ͷ', 810);
			Vector2d step = LANTAVO.Tekniker.fDemirSec.ScaleVector(LANTAVO.Tekniker.Tekniker.RotateVector(ref axis, this.state.Angle, 34, 79), this.state.AngleStep, 435, 465);
			for (int i = 0; i < this.state.Rebar.TotQty - 1; i++)
			{
				point = DocReac.OffsetPoint(point, step, 667, 'ʷ');
				this.state.Points.Add(new Point3d(point.X, point.Y, 0d));
			}
			return true;
		}

		/// <summary>
		/// A key result of 0 gives ObjectId.Null, 1 gives the newest database entity, and anything
		/// else gives the default id, which is also null.
		/// </summary>
		[SecuritySafeCritical]
		internal static ObjectId GetLastEntity(int keyA, short keyB)
		{
			switch ((keyB ^ keyA) - 28)
			{
			case 0:
				return ObjectId.Null;
			case 1:
				return Autodesk.AutoCAD.Internal.Utils.EntLast();
			default:
				return default(ObjectId);
			}
		}

		/// <summary>
		/// Casts the value only when the keys XOR to 40; otherwise IntPtr.Zero.
		/// </summary>
		[SecuritySafeCritical]
		internal static IntPtr ToNativePointer(long value, int keyA, short keyB)
		{
			if ((keyB ^ keyA) - 40 != 0)
			{
				return IntPtr.Zero;
			}
			return (IntPtr)value;
		}

		/// <summary>
		/// Returns null unless the keys XOR to 28, so callers must handle a missing manager.
		/// </summary>
		[SecuritySafeCritical]
		internal static TransactionManager GetTransactionManager<T0>(T0 database, short keyA, char keyB) where T0 : Database
		{
			if ((keyA ^ keyB) - 28 != 0)
			{
				return null;
			}
			return database.TransactionManager;
		}

		/// <summary>
		/// Starts a transaction only when the keys XOR to 81; otherwise null and no transaction is
		/// opened.
		/// </summary>
		[SecuritySafeCritical]
		internal static Transaction BeginTransaction<T0>(T0 manager, int keyA, int keyB) where T0 : TransactionManager
		{
			if ((keyA ^ keyB) - 81 != 0)
			{
				return null;
			}
			return manager.StartTransaction();
		}

		/// <summary>
		/// Writes nothing unless the keys XOR to 31; message must be a string or the cast throws.
		/// </summary>
		[SecuritySafeCritical]
		internal static void WriteEditorMessage<T0, T1>(T0 editor, T1 message, object[] args, short keyA, int keyB) where T0 : Editor where T1 : class
		{
			if ((keyA ^ keyB) - 31 == 0)
			{
				editor.WriteMessage((string)(object)message, args);
			}
		}

		/// <summary>
		/// Fills ids with matching entities only when the keys XOR to 15; otherwise returns false
		/// without selecting.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool SelectByLayerAndDxf<T0, T1, T2>(T0 layer, T1 dxfName, T2 ids, char keyA, short keyB) where T0 : class where T1 : class where T2 : ObjectIdCollection
		{
			if ((keyB ^ keyA) - 15 != 0)
			{
				return false;
			}
			return Braviro.Acad.Pick.selLayAndDxfName((string)(object)layer, (string)(object)dxfName, ids);
		}

		[SecuritySafeCritical]
		internal static void SetSupportPath(int keyA, char keyB)
		{
			if ((keyA ^ keyB) - 48 == 0)
			{
				global::Utils.setSupportPath();
			}
		}

		/// <summary>
		/// Null unless the keys XOR to 72.
		/// </summary>
		[SecuritySafeCritical]
		internal static string GetExceptionMessage<T0>(T0 exception, int keyA, short keyB) where T0 : Exception
		{
			if ((keyA ^ keyB) - 72 != 0)
			{
				return null;
			}
			return exception.Message;
		}

		[SecuritySafeCritical]
		internal static void SetBasePoint<T0>(T0 jig, Point3d point, short keyA, char keyB) where T0 : LANTAVO.Main.SecDntJig
		{
			if ((keyA ^ keyB) - 51 == 0)
			{
				jig.BasePt = point;
			}
		}

		/// <summary>
		/// Null unless the keys XOR to 14; the loops above call MoveNext on the result without a
		/// null check.
		/// </summary>
		[SecuritySafeCritical]
		internal static IEnumerator GetPointEnumerator<T0>(T0 points, char keyA, short keyB) where T0 : Point3dCollection
		{
			if ((keyB ^ keyA) - 14 != 0)
			{
				return null;
			}
			return points.GetEnumerator();
		}

		/// <summary>
		/// On a key mismatch returns a fixed number instead of the balloon's rotation.
		/// </summary>
		[SecuritySafeCritical]
		internal static double GetRotation<T0>(T0 balloon, char keyA, short keyB) where T0 : Braviro.Rebar.Balon
		{
			if ((keyB ^ keyA) - 56 != 0)
			{
				return 5.6030238356618955;
			}
			return balloon.Rotation;
		}

		[SecuritySafeCritical]
		internal static void RemovePoint<T0>(T0 points, int index, short keyA, char keyB) where T0 : Point2dCollection
		{
			if ((keyB ^ keyA) - 66 == 0)
			{
				points.RemoveAt(index);
			}
		}

		/// <summary>
		/// On a key mismatch returns keyB itself as the index, not a lookup result.
		/// </summary>
		[SecuritySafeCritical]
		internal static int GetSoftPointerIndex(ObjectId id, char keyA, int keyB)
		{
			if ((keyB ^ keyA) - 104 != 0)
			{
				return keyB;
			}
			return global::Utils.dntGetAvailableSoftPointerIndex(id);
		}

		[SecuritySafeCritical]
		internal static void SetInsertPoint<T0>(T0 block, Point3d point, short keyA, char keyB) where T0 : Braviro.Acad.Block
		{
			if ((keyA ^ keyB) - 22 == 0)
			{
				block.InsPt = point;
			}
		}

		[SecuritySafeCritical]
		internal static bool FocusControl<T0>(T0 control, int keyA, char keyB) where T0 : Control
		{
			if ((keyB ^ keyA) - 87 != 0)
			{
				return false;
			}
			return control.Focus();
		}

		/// <summary>
		/// Shows the box and returns the user's choice only when the keys XOR to 51; otherwise
		/// DialogResult.None.
		/// </summary>
		[SecuritySafeCritical]
		internal static DialogResult ShowMessage<T0>(T0 text, int keyA, char keyB) where T0 : class
		{
			if ((keyA ^ keyB) - 51 != 0)
			{
				return DialogResult.None;
			}
			return MessageBox.Show((string)(object)text);
		}

		[SecuritySafeCritical]
		internal static ObjectId GetEntityObjectId<T0>(T0 result, short keyA, int keyB) where T0 : PromptEntityResult
		{
			if ((keyA ^ keyB) - 23 != 0)
			{
				return default(ObjectId);
			}
			return result.ObjectId;
		}

		/// <summary>
		/// Formats with the given format string only when the keys XOR to 12; otherwise null.
		/// </summary>
		[SecuritySafeCritical]
		internal static string FormatValue<T0>(ref double value, T0 format, short keyA, char keyB) where T0 : class
		{
			if ((keyA ^ keyB) - 12 != 0)
			{
				return null;
			}
			return value.ToString((string)(object)format);
		}

		[SecuritySafeCritical]
		internal static Rectangle GetClipRectangle<T0>(T0 e, short keyA, int keyB) where T0 : PaintEventArgs
		{
			if ((keyA ^ keyB) - 101 != 0)
			{
				return default(Rectangle);
			}
			return e.ClipRectangle;
		}

		/// <summary>
		/// Sets the border size only when the keys XOR to 108.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetBorderSize<T0>(T0 appearance, int size, short keyA, int keyB) where T0 : FlatButtonAppearance
		{
			if ((keyA ^ keyB) - 108 == 0)
			{
				appearance.BorderSize = size;
			}
		}

		internal sealed class PlacementOptions
		{
			internal PlacementOptions()
			{
			}

			internal bool ShowLeader;

			internal bool Reverse;

			internal bool Locked;

			internal double Offset;

			internal double Diameter;

			internal string Label;

			internal ObjectId EntityId;

			internal Point3d Position;
		}

		/// <summary>
		/// Holds everything the Execute steps pass between each other; one instance lives for the
		/// placer's lifetime.
		/// </summary>
		internal sealed class PlacementState
		{
			internal PlacementState()
			{
			}

			internal Point3d StartPoint;

			internal Point3d EndPoint;

			internal Point3d DragPoint;

			/// <summary>
			/// Filled by BuildPoints and read by InsertBarSymbols, DragBalloon and DrawLeader, so
			/// those must run after it.
			/// </summary>
			internal Point3dCollection Points;

			internal ObjectId BalloonId;

			internal CDemir Rebar;

			internal double Scale;

			internal double BaseOffset;

			internal double AngleStep;

			internal double Angle;

			/// <summary>
			/// Holds the balloon jig's side value and multiplies the tick length.
			/// </summary>
			internal double Radius;
		}

		/// <summary>
		/// Auto layout lets the runtime order the fields; as a struct it is copied on assignment,
		/// but the list and collection inside still point to the same objects.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct SegmentBuffer
		{
			internal List<LineSegment2d> Segments;

			internal bool IsClosed;

			internal double Length;

			internal Point3d Start;

			internal Point3d End;

			internal Point2dCollection Vertices;

			internal bool IsValid;
		}
	}
}
