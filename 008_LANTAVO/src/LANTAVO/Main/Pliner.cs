/*
 * Computes one distance for a bar wrapped around a CDemir. When the bar's database object is a
 * Donati, it reads the entity as a Polyline in an open-close transaction and returns the straight
 * distance from its start point to its end point. Otherwise it compares the bar's PozType string
 * against a chain of strings from DecodeString calls, picks one of twenty-one formulas, and
 * evaluates it from the bar's sizes (SizeA to SizeE, Y1, Y2). Most formulas take Math.Sqrt of the
 * sum of the squares of two offsets, with parts passed through IconResources.ApplyMathOperation.
 * Nothing is cached, so every read of Distance repeats the lookup and calculation against the
 * bar's current values.
 */
using App.Icons;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using Braviro.Rebar;

namespace LANTAVO.Main
{
	public class Pliner
	{
		internal Polyline Line;

		/// <summary>
		/// The bar every formula reads. It is set once in the constructor and read again on each
		/// evaluation, so changes to its sizes show up in the next Distance read.
		/// </summary>
		private CDemir demir;

		/// <summary>
		/// Each read recalculates. For a Donati bar that means opening a new transaction on the
		/// drawing database every time.
		/// </summary>
		public double Distance
		{
			get
			{
				return ComputeDistance();
			}
		}

		/// <summary>
		/// Nothing here checks Dmr, so a null bar only fails later, with a NullReferenceException,
		/// when Distance is read.
		/// </summary>
		public Pliner(CDemir Dmr)
		{
			demir = Dmr;
		}

		/// <summary>
		/// Multiplies the value by itself, so 3 becomes 9 and -3 also becomes 9. This lets the
		/// formulas square a signed offset without caring about its sign.
		/// </summary>
		private double Square(double b)
		{
			return b * b;
		}

		private double ComputeDistance()
		{
			ObjectId barId = demir.Id;
			// The two sides are compared by registered class name, not by type. An exact name
			// match takes the drawing path, and any other class name goes to the shape formulas.
			if (barId.ObjectClass.Name == RXObject.GetClass(typeof(Donati)).Name)
			{
				return MeasureEndToEnd(barId);
			}
			return ComputeShapeDistance();
		}

		/// <summary>
		/// Returns -1.0 as a sentinel when the entity cannot be read, so callers can tell
		/// "unmeasurable" apart from any real distance.
		/// </summary>
		private double MeasureEndToEnd(ObjectId b)
		{
			Polyline pline;
			Point3d startPoint;
			double distance = -1.0;
			// An open-close transaction is used only to read the entity. It is committed on
			// success and aborted on failure.
			Transaction transaction = b.Database.TransactionManager.StartOpenCloseTransaction();
			try
			{
				pline = (Polyline)transaction.GetObject(b, OpenMode.ForRead);
				// A null object ends the read with a commit and the same -1.0 that a failure
				// gives.
				if (pline == null)
				{
					transaction.Commit();
					return -1.0;
				}
				startPoint = pline.StartPoint;
				distance = startPoint.DistanceTo(pline.EndPoint);
				transaction.Commit();
				return distance;
			}
			catch
			{
				// Any exception lands here, including the InvalidCastException raised when the
				// object is not a Polyline, and the transaction is aborted.
				distance = -1.0;
				transaction.Abort();
				return distance;
			}
			finally
			{
				// This runs after the return value is already chosen in both branches, so the
				// transaction is disposed whether it was committed or aborted.
				if (transaction != null)
				{
					((IDisposable)transaction).Dispose();
				}
			}
		}

		private double ComputeShapeDistance()
		{
			double result = 0.0;
			string pozType = (string)demir.PozType;
			// The branches are tested in order and the first match wins. If no PozType matches,
			// result stays 0.0, so an unknown shape reads as zero distance instead of raising an
			// error.
			if (pozType == RebarNative.DecodeString(25, 5, 312221285, 26))
			{
				result = DistanceShape01();
			}
			else if (pozType == TableTemplate.DecodeString(963052100, null, 2))
			{
				result = DistanceShape02();
			}
			else if (pozType == StringTables.DecodeString(1776711573, 'ó', 8, null))
			{
				result = DistanceShape03();
			}
			else if (pozType == StringTables.DecodeString(1776711565, 'ó', 6, null))
			{
				result = DistanceShape04();
			}
			else if (pozType == StringTables.DecodeString(1776711560, 'V', 4, null))
			{
				result = DistanceShape05();
			}
			else if (pozType == StringTables.DecodeString(1776711606, 'Â', 7, null))
			{
				result = DistanceShape06();
			}
			else if (pozType == StringTables.DecodeString(1776711609, 'û', 3, null))
			{
				result = DistanceShape07();
			}
			else if (pozType == StringTables.DecodeString(1776711593, '¨', 7, null))
			{
				result = DistanceShape08();
			}
			else if (pozType == StringTables.DecodeString(1776711234, '\u000F', 5, null))
			{
				result = DistanceShape09();
			}
			else if (pozType == StringTables.DecodeString(1776711254, 'Å', 5, null))
			{
				result = DistanceShape10();
			}
			else if (pozType == StringTables.DecodeString(1776711255, 'U', 3, null))
			{
				result = DistanceShape11();
			}
			else if (pozType == StringTables.DecodeString(1776711257, 'Ý', 0, null))
			{
				result = DistanceShape12();
			}
			else if (pozType == StringTables.DecodeString(1776711238, 'b', 4, null))
			{
				result = DistanceShape13();
			}
			else if (pozType == StringTables.DecodeString(1776711247, 'Ü', 7, null))
			{
				result = DistanceShape14();
			}
			else if (pozType == StringTables.DecodeString(1776711247, '(', 2, null))
			{
				result = DistanceShape15();
			}
			else if (pozType == StringTables.DecodeString(1776711268, 'P', 5, null))
			{
				result = DistanceShape16();
			}
			else if (pozType == StringTables.DecodeString(1776711277, '\u0004', 7, null))
			{
				result = DistanceShape17();
			}
			else if (pozType == StringTables.DecodeString(1776711279, '{', 0, null))
			{
				result = DistanceShape18();
			}
			else if (pozType == StringTables.DecodeString(1776711180, '#', 7, null))
			{
				result = DistanceShape19();
			}
			else if (pozType == StringTables.DecodeString(1776711182, '¯', 2, null))
			{
				result = DistanceShape20();
			}
			else if (pozType == StringTables.DecodeString(1776711208, 'ß', 2, null))
			{
				result = DistanceShape21();
			}
			return result;
		}

		private double DistanceShape01()
		{
			// This shape is a single straight leg, so its distance is just A.
			return demir.SizeA.UnitLen;
		}

		private double DistanceShape02()
		{
			// The horizontal offset comes from C minus A through ApplyMathOperation. It is then
			// combined with B as the other side of a right triangle.
			double dx = IconResources.ApplyMathOperation(demir.SizeC.UnitLen - demir.SizeA.UnitLen, 550, 'ɾ');
			return Math.Sqrt(Square(dx) + Square(demir.SizeB.UnitLen));
		}

		private double DistanceShape03()
		{
			double aSquared = demir.SizeA.UnitLen * demir.SizeA.UnitLen;
			double bSquared = demir.SizeB.UnitLen * demir.SizeB.UnitLen;
			// Unlike its neighbours, this formula applies no Math.Sqrt here. The sum A² + B² goes
			// straight into ApplyMathOperation and that result is returned.
			return IconResources.ApplyMathOperation(aSquared + bSquared, 1013, 'ί');
		}

		private double DistanceShape04()
		{
			// Here run is derived from B² − Y1² and taken off A to give the horizontal side, with
			// Y1 as the vertical side. With A = 70, run = 30 and Y1 = 30, the result is √(40² +
			// 30²) = 50.
			double run = IconResources.ApplyMathOperation(Square(demir.SizeB.UnitLen) - Square(demir.Y1.UnitLen), 230, '¼');
			return Math.Sqrt(Square(demir.SizeA.UnitLen - run) + Square(demir.Y1.UnitLen));
		}

		private double DistanceShape05()
		{
			double run = IconResources.ApplyMathOperation(Square(demir.SizeB.UnitLen) - Square(demir.Y1.UnitLen), 267, 'ő');
			// This matches DistanceShape04 except that run is added to A instead of subtracted.
			return Math.Sqrt(Square(demir.SizeA.UnitLen + run) + Square(demir.Y1.UnitLen));
		}

		private double DistanceShape06()
		{
			double dx = IconResources.ApplyMathOperation(demir.SizeA.UnitLen - demir.SizeC.UnitLen, 235, '³');
			return Math.Sqrt(Square(demir.SizeB.UnitLen) + Square(dx));
		}

		private double DistanceShape07()
		{
			// This is the counterpart of DistanceShape06. It uses A + C where that one uses A − C,
			// with B as the other side in both.
			return Math.Sqrt(Square(demir.SizeB.UnitLen) + Square(IconResources.ApplyMathOperation(demir.SizeA.UnitLen + demir.SizeC.UnitLen, 203, '\u0093')));
		}

		private double DistanceShape08()
		{
			double run = IconResources.ApplyMathOperation(Square(demir.SizeB.UnitLen) - Square(demir.Y1.UnitLen), 877, '̷');
			// Here the vertical side adds C to Y1, where DistanceShape05 uses Y1 alone.
			return Math.Sqrt(Square(demir.SizeA.UnitLen + run) + Square(demir.SizeC.UnitLen + demir.Y1.UnitLen));
		}

		private double DistanceShape09()
		{
			double dy = 0.0;
			double run = IconResources.ApplyMathOperation(Square(demir.SizeA.UnitLen) - Square(demir.Y1.UnitLen), 909, 'ϗ');
			dy = IconResources.ApplyMathOperation(demir.Y1.UnitLen - demir.Y2.UnitLen, 618, 'Ȳ');
			// The derived piece run counts twice, once for each end of the bar, on top of the
			// straight length B.
			double dx = demir.SizeB.UnitLen + 2.0 * run;
			return Math.Sqrt(Square(dx) + Square(dy));
		}

		private double DistanceShape10()
		{
			double run = 0.0;
			run = IconResources.ApplyMathOperation(Square(demir.SizeB.UnitLen) - Square(demir.Y1.UnitLen), 561, 'ɫ');
			// The horizontal side chains A, C and the derived run, and Y1 stays the vertical side.
			return Math.Sqrt(Square(demir.SizeA.UnitLen + demir.SizeC.UnitLen + run) + Square(demir.Y1.UnitLen));
		}

		private double DistanceShape11()
		{
			double dy = 0.0;
			double run = IconResources.ApplyMathOperation(Square(demir.SizeA.UnitLen) - Square(demir.Y1.UnitLen), 704, 'ʚ');
			// In this shape run is derived from A² − Y1², not B² − Y1², and the vertical side is C
			// minus Y1.
			dy = IconResources.ApplyMathOperation(demir.SizeC.UnitLen - demir.Y1.UnitLen, 771, '͛');
			return Math.Sqrt(Square(demir.SizeB.UnitLen + run) + Square(dy));
		}

		private double DistanceShape12()
		{
			double dy = 0.0;
			double run = IconResources.ApplyMathOperation(Square(demir.SizeA.UnitLen) - Square(demir.Y1.UnitLen), 781, '͗');
			// This matches DistanceShape11 except that dy adds Y1 to C directly, with no
			// ApplyMathOperation call.
			dy = demir.SizeC.UnitLen + demir.Y1.UnitLen;
			return Math.Sqrt(Square(demir.SizeB.UnitLen + run) + Square(dy));
		}

		private double DistanceShape13()
		{
			double dx = 0.0;
			double run = IconResources.ApplyMathOperation(Square(demir.SizeB.UnitLen) - Square(demir.Y1.UnitLen), 729, 'ʃ');
			// run and C are both taken off A before the result is squared, so the order of these
			// subtractions doesn't change the outcome.
			dx = IconResources.ApplyMathOperation(demir.SizeA.UnitLen - run - demir.SizeC.UnitLen, 871, '̿');
			return Math.Sqrt(Square(demir.Y1.UnitLen) + Square(dx));
		}

		private double DistanceShape14()
		{
			double dy = 0.0;
			double dx = IconResources.ApplyMathOperation(demir.SizeC.UnitLen - demir.SizeA.UnitLen, 266, 'Œ');
			// DistanceShape14 and DistanceShape15 differ only in this vertical side: B − D here
			// against B + D there.
			dy = IconResources.ApplyMathOperation(demir.SizeB.UnitLen - demir.SizeD.UnitLen, 713, 'ʑ');
			return Math.Sqrt(Square(dx) + Square(dy));
		}

		private double DistanceShape15()
		{
			double dy = 0.0;
			double dx = IconResources.ApplyMathOperation(demir.SizeC.UnitLen - demir.SizeA.UnitLen, 527, 'ɗ');
			dy = IconResources.ApplyMathOperation(demir.SizeB.UnitLen + demir.SizeD.UnitLen, 390, 'Ǟ');
			return Math.Sqrt(Square(dx) + Square(dy));
		}

		private double DistanceShape16()
		{
			double dy = 0.0;
			double dx = IconResources.ApplyMathOperation(Square(demir.SizeB.UnitLen) - Square(demir.Y1.UnitLen), 217, '\u0083') + demir.SizeA.UnitLen + demir.SizeC.UnitLen;
			// The horizontal side is the derived run plus A and C. The vertical side is D minus
			// Y1, where DistanceShape17 uses D plus Y1.
			dy = IconResources.ApplyMathOperation(demir.SizeD.UnitLen - demir.Y1.UnitLen, 912, 'ψ');
			return Math.Sqrt(Square(dx) + Square(dy));
		}

		private double DistanceShape17()
		{
			double dy = 0.0;
			double dx = IconResources.ApplyMathOperation(Square(demir.SizeB.UnitLen) - Square(demir.Y1.UnitLen), 353, 'Ļ') + demir.SizeA.UnitLen + demir.SizeC.UnitLen;
			dy = IconResources.ApplyMathOperation(demir.SizeD.UnitLen + demir.Y1.UnitLen, 78, '\u0016');
			return Math.Sqrt(Square(dx) + Square(dy));
		}

		private double DistanceShape18()
		{
			double dy = 0.0;
			// The horizontal side is the run derived from A² − Y1², plus B, minus D.
			double dx = IconResources.ApplyMathOperation(Square(demir.SizeA.UnitLen) - Square(demir.Y1.UnitLen), 282, 'ŀ') + demir.SizeB.UnitLen - demir.SizeD.UnitLen;
			dy = IconResources.ApplyMathOperation(demir.SizeC.UnitLen - demir.Y1.UnitLen, 841, '̑');
			return Math.Sqrt(Square(dx) + Square(dy));
		}

		private double DistanceShape19()
		{
			double dx = 0.0;
			double sizeC = demir.SizeC.UnitLen;
			double sizeA = demir.SizeA.UnitLen;
			double sizeE = demir.SizeE.UnitLen;
			// Both A and E are taken off C, and B minus D gives the vertical side.
			dx = IconResources.ApplyMathOperation(sizeC - sizeA - sizeE, 651, '˓');
			return Math.Sqrt(Square(dx) + Square(IconResources.ApplyMathOperation(demir.SizeB.UnitLen - demir.SizeD.UnitLen, 666, '˂')));
		}

		private double DistanceShape20()
		{
			// This matches DistanceShape19 except that C, A and E are summed instead of A and E
			// being subtracted from C.
			double dx = IconResources.ApplyMathOperation(demir.SizeC.UnitLen + demir.SizeA.UnitLen + demir.SizeE.UnitLen, 575, 'ɧ');
			return Math.Sqrt(Square(dx) + Square(IconResources.ApplyMathOperation(demir.SizeB.UnitLen - demir.SizeD.UnitLen, 784, '͈')));
		}

		private double DistanceShape21()
		{
			// No square root is taken here. The result is two derived pieces, from B² − Y1² and D²
			// − Y1², plus the straight lengths A, C and E. For example, with pieces 30 and 40 and
			// A = C = E = 100, the result is 370.
			return IconResources.ApplyMathOperation(Square(demir.SizeB.UnitLen) - Square(demir.Y1.UnitLen), 225, '»') + IconResources.ApplyMathOperation(Square(demir.SizeD.UnitLen) - Square(demir.Y1.UnitLen), 864, '̺') + demir.SizeA.UnitLen + demir.SizeC.UnitLen + demir.SizeE.UnitLen;
		}
	}
}
