/*
 * Supplies the English text for each string property declared on _GLP, plus a set of small generic
 * helpers for reading and writing AutoCAD, WinForms and rebar object members. Each property builds
 * its text on every read by calling a static lookup with fixed numeric arguments, and nothing is
 * cached. Some getters also rewrite one element of a shared static array after the lookup and
 * before returning, so reading them changes that shared state. Each helper acts only when two of
 * its arguments XOR to a fixed constant; otherwise a getter returns a default value and a setter
 * does nothing.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Braviro.Rebar;
using db = Autodesk.AutoCAD.DatabaseServices;
using ac = Autodesk.AutoCAD.ApplicationServices.Application;
using ed = Autodesk.AutoCAD.EditorInput;


#region Main (_GLP_EN)
namespace LANTAVO.Main {
	public class _GLP_EN : _GLP {
		public string name =>
			PlineSeg.Ⴐ(null, 1280384578, 15L, 4);
		internal override string Ⴐ {
			get {
				string text = Pliner.Ⴀ(null, typeof(Ⴈ.ႳႤ), 1318389206, 8);
				// The lookup runs before the write, so the returned text does not depend on it.
				// The product of elements 220 and 23 is masked with 8, leaving element 220 at
				// either 0 or 8; since the array is static, every read of this property repeats
				// the write.
				PDS.Ⴀ[220] = (byte)(PDS.Ⴀ[220] * PDS.Ⴀ[23] & 8);
				return text;
			}
		}
		internal override string Ⴅ =>
			ABlock.Ⴐ(1, null, 241512529, 'è');
		internal override string Ⴀ =>
			FW.Ⴍ(5, 7, 450459762);
		internal override string Ⴈ =>
			DocReac.Ⴄ(1510176059, 21, 1);
		internal override string Ⴄ =>
			PlineSeg.Ⴐ(null, 1280384587, 0L, 7);
		internal override string Ⴍ =>
			Pliner.Ⴀ(null, typeof(global::Utils.c), 1318389194, 4);
		internal override string Ⴓ =>
			ABlock.Ⴐ(5, null, 241512546, '¼');
		internal override string Ⴃ =>
			FW.Ⴍ(5, 1, 450459689);
		internal override string Ⴗ {
			get {
				string text = DocReac.Ⴄ(1510176080, 7, 2);
				// XOR of elements 149 and 363, masked with 19, can only keep bits 0, 1 and 4, so
				// the stored value lies between 0 and 19.
				PDS.Ⴀ[149] = (byte)((PDS.Ⴀ[149] ^ PDS.Ⴀ[363]) & 19);
				return text;
			}
		}
		internal override string Ⴜ =>
			PlineSeg.Ⴐ(null, 1280384560, 0L, 1);
		internal override string ႣႳ =>
			Pliner.Ⴀ(null, typeof(GL), 1318388760, 7);
		internal override string ႷႥ {
			get {
				string text = ABlock.Ⴐ(0, null, 241512476, '¢');
				PDS.Ⴀ[37] = (byte)(PDS.Ⴀ[37] & PDS.Ⴀ[243] & 219);
				return text;
			}
		}
		internal override string ႣႣ =>
			FW.Ⴍ(6, 14, 450459852);
		internal override string ႤႷ =>
			DocReac.Ⴄ(1510175902, 4, 7);
		internal override string ႨႳ =>
			PlineSeg.Ⴐ(null, 1280384526, 7L, 4);
		internal override string ႭႷ =>
			Pliner.Ⴀ(null, typeof(DbReacKir), 1318388783, 3);
		internal override string ႷႤ =>
			ABlock.Ⴐ(8, null, 241512655, ';');
		internal override string ႤႥ =>
			FW.Ⴍ(4, 3, 450459777);
		internal override string ႥႭ =>
			DocReac.Ⴄ(1510175953, 8, 0);
		internal override string ႳႣ =>
			PlineSeg.Ⴐ(null, 1280384540, 15L, 1);
		internal override string ႳႭ =>
			Pliner.Ⴀ(null, typeof(_MET), 1318388816, 2);
		internal override string ႤႣ =>
			ABlock.Ⴐ(5, null, 241512686, 'm');
		internal override string ႨႥ =>
			FW.Ⴍ(6, 7, 450459808);
		internal override string ႷႷ =>
			DocReac.Ⴄ(1510175996, 26, 4);
		internal override string ႥႤ =>
			PlineSeg.Ⴐ(null, 1280384451, 4L, 5);
		internal override string ႭႨ =>
			Pliner.Ⴀ(null, typeof(Ⴈ.ႳႨ), 1318388854, 1);
		internal override string ႤႤ =>
			ABlock.Ⴐ(8, null, 241512584, 'j');
		internal override string ႤႠ =>
			FW.Ⴍ(0, 7, 450460481);
		internal override string ႭႭ =>
			DocReac.Ⴄ(1510176710, 18, 6);
		internal override string ႳႤ =>
			PlineSeg.Ⴐ(null, 1280384425, 10L, 2);
		internal override string ႨႠ =>
			Pliner.Ⴀ(null, typeof(global::Utils.i), 1318388943, 6);
		internal override string ႨႣ =>
			ABlock.Ⴐ(1, null, 241512619, 'h');
		internal override string ႥႰ =>
			FW.Ⴍ(5, 9, 450460507);
		internal override string ႳႰ {
			get {
				string text = DocReac.Ⴄ(1510176526, 11, 0);
				// Subtraction binds tighter than &, so the difference is taken first and then
				// masked with 120; a negative difference still yields a byte in the range 0 to
				// 120.
				_LIC_EN.de[422] = (byte)(_LIC_EN.de[422] - _LIC_EN.de[372] & 120);
				return text;
			}
		}
		internal override string ႰႳ =>
			PlineSeg.Ⴐ(null, 1280384389, 6L, 2);
		internal override string ႠႭ =>
			Pliner.Ⴀ(null, typeof(global::Utils.d), 1318389553, 0);
		internal override string ႣႭ {
			get {
				string text = ABlock.Ⴐ(0, null, 241513340, '4');
				global::Ⴈ.ႳႰ.ႰႰ[350] = (byte)((global::Ⴈ.ႳႰ.ႰႰ[350] | global::Ⴈ.ႳႰ.ႰႰ[27]) & 69);
				return text;
			}
		}
		internal override string ႭႠ =>
			FW.Ⴍ(6, 4, 450460446);
		internal override string ႭႣ {
			get {
				string text = DocReac.Ⴄ(1510176581, 18, 7);
				// No byte cast is used here, so this array holds a wider integer type; the OR of
				// elements 321 and 180 is masked with 84.
				LayProp.Ⴄ[321] = (LayProp.Ⴄ[321] | LayProp.Ⴄ[180]) & 84;
				return text;
			}
		}
		internal override string ႨႨ =>
			PlineSeg.Ⴐ(null, 1280384413, 2L, 8);
		internal override string ႨႤ =>
			Pliner.Ⴀ(null, typeof(global::z.ႷႨ), 1318389585, 3);
		internal override string ႨႷ =>
			ABlock.Ⴐ(5, null, 241513229, '8');
		internal override string ႭႰ =>
			FW.Ⴍ(2, 8, 450460455);
		internal override string ႠႷ =>
			DocReac.Ⴄ(1510176633, 16, 8);
		internal override string ႤႰ {
			get {
				string text = PlineSeg.Ⴐ(null, 1280384368, 0L, 1);
				LayProp.Ⴄ[2] = LayProp.Ⴄ[2] - LayProp.Ⴄ[131] & 231;
				return text;
			}
		}
		internal override string ႠႨ {
			get {
				string text = Pliner.Ⴀ(null, typeof(GLP_EN), 1318389575, 4);
				global::Ⴈ.ႳႰ.ႰႰ[67] = (byte)(global::Ⴈ.ႳႰ.ႰႰ[67] * global::Ⴈ.ႳႰ.ႰႰ[140] & 233);
				return text;
			}
		}
		internal override string ႳႠ =>
			ABlock.Ⴐ(0, null, 241513261, '\u0090');
		internal override string ႤႭ =>
			FW.Ⴍ(2, 3, 450460615);
		internal override string ႨႰ =>
			DocReac.Ⴄ(1510176423, 8, 4);
		internal override string ႣႷ =>
			PlineSeg.Ⴐ(null, 1280384317, 0L, 7);
		internal override string ႳႨ =>
			Pliner.Ⴀ(null, typeof(fPozBul), 1318389609, 3);
		internal override string ႣႰ =>
			ABlock.Ⴐ(5, null, 241513270, '"');
		internal override string ႤႨ =>
			FW.Ⴍ(1, 2, 450460651);
		internal override string ႥႠ {
			get {
				string text = DocReac.Ⴄ(1510176452, 24, 8);
				// Copies one element from the PDS.Ⴀ array into a different shared array, so this
				// getter's effect depends on whatever element 218 holds at the time it is read.
				global::Ⴈ.ႳႰ.ႰႰ[14] = PDS.Ⴀ[218];
				return text;
			}
		}
		internal override string ႥႨ =>
			PlineSeg.Ⴐ(null, 1280384231, 13L, 5);
		internal override string ႥႥ =>
			Pliner.Ⴀ(null, typeof(LANTAVO.DemMetraj.Metraj.ႭႼ), 1318389703, 6);
		internal override string ႭႥ {
			get {
				string text = ABlock.Ⴐ(5, null, 241513428, '\u000C');
				_LIC_EN.de[470] = (byte)((_LIC_EN.de[470] ^ _LIC_EN.de[28]) & 109);
				return text;
			}
		}
		internal override string ႥႳ =>
			FW.Ⴍ(2, 11, 450460578);
		internal override string ႰႷ =>
			DocReac.Ⴄ(1510176504, 29, 4);
		internal override string ႭႤ =>
			PlineSeg.Ⴐ(null, 1280384199, 0L, 1);
		internal override string ႣႠ =>
			Pliner.Ⴀ(null, typeof(_MET_TR), 1318389273, 5);
		internal override string ႨႭ =>
			ABlock.Ⴐ(2, null, 241513366, '>');
		internal override string ႭႳ =>
			FW.Ⴍ(8, 10, 450460604);
		internal override string ႨႼ =>
			DocReac.Ⴄ(1510176264, 14, 0);
		internal override string ႭႼ =>
			PlineSeg.Ⴐ(null, 1280384218, 8L, 7);
		internal override string ႷႨ =>
			Pliner.Ⴀ(null, typeof(_GLE_EN), 1318389281, 7);
		internal override string ႠႥ =>
			ABlock.Ⴐ(6, null, 241513392, 'ä');
		internal override string ႥႣ =>
			FW.Ⴍ(7, 3, 450460234);
		internal override string ႥႷ {
			get {
				string text = DocReac.Ⴄ(1510176330, 13, 3);
				// The target is a char array, so the masked OR is cast back to char; mask 199
				// keeps the result at or below 199.
				_GLB_EN.Ⴗ[478] = (char)((_GLB_EN.Ⴗ[478] | _GLB_EN.Ⴗ[18]) & 199);
				return text;
			}
		}
		internal override string ႤႳ =>
			PlineSeg.Ⴐ(null, 1280384151, 1L, 0);
		internal override string ႠႣ =>
			Pliner.Ⴀ(null, typeof(fPozBul.t), 1318389434, 5);
		public _GLP_EN() {
		}

		/// <summary>
		/// Runs once, before the first instance is created or any static member is used, so
		/// _GLE_EN.Ⴄ is called before any helper below can execute.
		/// </summary>
		static _GLP_EN() {
			_GLE_EN.Ⴄ();
		}

		internal static Point3d GetPointValue<T>(T result, int key, char check)
		where T: PromptPointResult {
			var point = new Point3d();
			// Example: key 1 and check 'F' (70) XOR to 71, so the prompt's point is returned; any
			// other pair yields the origin from the default Point3d.
			if ((key ^ check) == 71)
				point = result.Value;
			return point;
		}

		internal static DpUnit GetProjectUnits<T>(T project, char check, int key)
		where T: CProject {
			var units = default(DpUnit);
			// Example: check 'C' (67) with key 0 gives 67 and reads Units; otherwise the default
			// DpUnit is returned.
			if ((check ^ key) == 67)
				units = project.Units;
			return units;
		}

		internal static void SetUseVisualStyleBackColor<T>(T page, bool value, short key, short check)
		where T: TabPage {
			// Example: key 2 with check 5 gives 7 and sets the flag; any other pair leaves the
			// page unchanged.
			if ((check ^ key) == 7)
				page.UseVisualStyleBackColor = value;
		}

		internal static void SetAllowUserToAddRows<T>(T grid, bool value, char key, char check)
		where T: DataGridView {
			if ((key ^ check) == 29)
				grid.AllowUserToAddRows = value;
		}

		internal static void SetBalonText<TBalon, TText>(TBalon balon, int index, TText text, int key, char check)
		where TBalon: Balon
		where TText: class {
			// The double cast requires TText to be string or null at run time; any other reference
			// type throws InvalidCastException, but only once the XOR test has passed.
			if ((check ^ key) == 11)
				balon.set_GonTxt(index, (string)(object)text);
		}

		internal static void SetChild1<T>(T donati, long value, int key, short check)
		where T: Donati {
			if ((check ^ key) == 36)
				donati.Child1 = value;
		}

		internal static void SetDonatiType<T>(T donati, uint value, short key, int check)
		where T: Donati {
			// Selectors 94 and 95 differ only in their lowest bit: with key 0, check 94 sets
			// LblType and check 95 sets StrRole, while any other selector writes neither.
			int selector = check ^ key;
			if (selector == 94)
				donati.LblType = value;
			else if (selector == 95)
				donati.StrRole = value;
		}

		internal static void SetPromptMessage<TText, TOptions>(TOptions options, TText message, char key, char check)
		where TText: class
		where TOptions: PromptOptions {
			// The message is assigned only when the XOR equals 3, for example key 'A' (65) with
			// check 'B' (66).
			if ((check ^ key) == 3)
				options.Message = (string)(object)message;
		}

		internal static CellContentsCollection GetCellContents<T>(T cell, char check, int key)
		where T: Cell {
			if ((key ^ check) == 83)
				return cell.Contents;
			// Callers get null on a mismatch, so they must check for it before enumerating the
			// contents.
			return null;
		}

		internal static double GetElevation<T>(T polyline, int key, char check)
		where T: Polyline {
			if ((key ^ check) == 62)
				return polyline.Elevation;
			// On a mismatch this returns a fixed nonzero constant instead of the polyline's
			// elevation, so the result cannot be used to tell a mismatch apart from a real value.
			return 0.7797419590469158;
		}

		internal static uint GetBalonFactor<T>(T balon, int index, int key, int check)
		where T: Balon {
			if ((key ^ check) == 51)
				return balon.get_GonFac(index);
			// Zero on a mismatch, which is indistinguishable from a factor that really is zero.
			return 0u;
		}

		internal static string GetAssemblyName<T>(T args, int key, char check)
		where T: ResolveEventArgs {
			if ((check ^ key) == 76)
				return args.Name;
			// Null on a mismatch, as well as whenever the event args carry no name.
			return null;
		}

		/// <summary>
		/// Pairs an arbitrary target object with a grid text box column; both fields stay null
		/// until some caller assigns them, since the constructor sets neither.
		/// </summary>
		internal sealed class ColumnHolder {
			internal object Target;
			internal DataGridViewTextBoxColumn Column;
			internal ColumnHolder() {
			}
		}
	}
}
#endregion
