/*
 * Provides editor commands for reinforcement drawings: resetting the project revision, placing a
 * gap dimension balloon, and summing a set of gap balloons. cmdRevReset saves the reset project
 * revision, then stamps it onto each picked rebar. cmdAralık collects a count, diameter, spacing
 * and angle through the prompt helpers, and the new balloon is added to the drawing only if its
 * jig succeeds. cmdAralıkTopla first gathers compatible gap balloons with ReportGapSummary, then
 * asks for a target balloon and writes that balloon's id into each gathered one inside a single
 * transaction.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Braviro.Acad;
using LANTAVO.Main;
using App.Icons;

namespace LANTAVO.DemMetraj
{
	public partial class Metraj
	{
		/// <summary>
		/// The project revision fields are reset and saved before any picking. Cancelling the pick
		/// therefore returns false with the project already reset.
		/// </summary>
		public static bool cmdRevReset()
		{
			ProjectGlobals.CurrentProject.RevNo = 0;
			ProjectGlobals.CurrentProject.RevDate = Utils.DateTime2Int64(DocReac.GetCurrentDate('B', 31));
			ProjectGlobals.CurrentProject.RevNote = StringTables.DecodeString(1776710198, 'ä', 7, null);
			ProjectGlobals.CurrentProject.LastPozNo = 1;
			ProjectGlobals.CurrentProject.LastDrawingVersion = TableTemplate.DecodeString(963053422, null, 0);
			CStyle.SaveXdData<string, Database, XdBase, string>(ProjectGlobals.CurrentProject, fChangeProp.GetWorkingDatabase('Ɓ', 467), RebarNative.DecodeString(7, 1, 312221274, 3), EtikTip.DecodeString(13L, 2, 1548110445, typeof(CDemir)), 862, 804);
			Dictionary<ObjectId, CDemir> Demirler = new Dictionary<ObjectId, CDemir>();
			if (!Poz.PickPozCollection(Demirler, true))
			{
				return false;
			}
			foreach (KeyValuePair<ObjectId, CDemir> current in Demirler)
			{
				CDemir C = current.Value;
				// Each picked rebar gets PozNo 0 and copies the project's new revision values;
				// donUpdateRev receives its ObjectId to write the change back.
				C.PozNo = 0;
				C.RevDate = ProjectGlobals.CurrentProject.RevDate;
				C.RevNo = (uint)ProjectGlobals.CurrentProject.RevNo;
				C.RevNote = ProjectGlobals.CurrentProject.RevNote;
				Utils.donUpdateRev(current.Key, C);
			}
			return true;
		}

		/// <summary>
		/// Any cancelled prompt or non-positive count, diameter or spacing ends the command with
		/// false before a balloon is created.
		/// </summary>
		public static bool cmdAralık()
		{
			double Açı = 0.0;
			int Adet = PromptForInteger();
			if (Adet <= 0)
			{
				return false;
			}
			int Cap = PromptForPieceId();
			if (Cap <= 0)
			{
				return false;
			}
			// PromptDouble returns 0.0 when the prompt is not OK, so this check covers both cancel
			// and zero.
			double Mesafe = PromptDouble();
			if (Mesafe <= 0.0)
			{
				return false;
			}
			if (!Metraj.PromptAngle(ref Açı))
			{
				return false;
			}
			Braviro.Rebar.Balon C = new Braviro.Rebar.Balon();
			// The values set on the following lines are applied after the project settings.
			Utils.ApplyProjectSettings(ref C, true);
			dpTableStyle.SetRebarText<string, Braviro.Rebar.Balon>(C, Mesafe.ToString(), 291, 266);
			IconResources.SetBalonGonText<Braviro.Rebar.Balon, string>(C, 0, TableTemplate.DecodeString(963051792, null, 3), 153, 208);
			CStyle.SetDiameter<Braviro.Rebar.Balon>(C, (uint)Cap, 496, 402);
			SecDntJig.SetTextField<Braviro.Rebar.Balon, string>(C, Adet.ToString(), 874, '\u0349');
			SecDntJig.SetInclBom<Braviro.Rebar.Balon>(C, false, 784, 'ͳ');
			RebarNative.SetBalonFlags<Braviro.Rebar.Balon>(C, false, 911, '\u0382');
			C.IsGapDim = true;
			C.Rotation = Açı;
			// A cancelled jig leaves the balloon outside any database, so it is disposed here
			// rather than added.
			if (!Metraj.RunBalonJig(C))
			{
				C.Dispose();
				return false;
			}
			SymTbl.AddToCurrentSpaceAndClose(C, Dbase.Database);
			return true;
		}

		/// <summary>
		/// The target balloon is chosen only after the summary has gathered the gap balloons. Its
		/// length is recalculated before its id is written into each of them.
		/// </summary>
		public static bool cmdAralıkTopla()
		{
			ObjectIdCollection Rebars = new ObjectIdCollection();
			if (!Metraj.ReportGapSummary(Rebars))
			{
				return false;
			}
			MarkerNames.WriteEditorMessage<string, Editor>(IconResources.GetEditor('ǳ', 412), StringTables.DecodeString(1776710359, '¼', 4, null), 463, 'ǌ');
			CDemir C = new CDemir();
			if (!Utils.ImportBalonDrawing(ref C))
			{
				return false;
			}
			Utils.RecalculateBalloonLength(C.Id);
			Metraj.UpdateEntitiesInTransaction(Rebars, C.Id);
			return true;
		}

		/// <summary>
		/// An empty collection returns true without opening a transaction. Otherwise each id is
		/// opened for write, and DonatiId becomes a pointer, then an Int64 that is stored as the
		/// balloon's child id. An exception on any balloon aborts the whole transaction, so no
		/// balloon keeps its change.
		/// </summary>
		private static bool UpdateEntitiesInTransaction(ObjectIdCollection Demirs, ObjectId DonatiId)
		{
			if (ABlock.CountItems<ObjectIdCollection>(Demirs, 'ɻ', 619) <= 0)
			{
				return true;
			}
			using (Transaction Ta = (Transaction)CStyle.BeginTransaction<TransactionManager>(LayProp.GetTransactionManager<Database>(fChangeProp.GetWorkingDatabase('Ɏ', 540), 581, 586), 'ŝ', 302))
			{
				foreach (ObjectId A in Demirs)
				{
					try
					{
						Braviro.Rebar.Balon B = fProject.GetDbObject<Transaction>(Ta, A, OpenMode.ForWrite, 'ͷ', 780) as Braviro.Rebar.Balon;
						IntPtr OldIdPtr = ModifyEx.GetOldIdPointer(ref DonatiId, 257, 'Đ');
						IconResources.SetBalonChildId<Braviro.Rebar.Balon>(B, CStyle.PointerToInt64(ref OldIdPtr, 202, 'º'), 'ɏ', 'Ȕ');
					}
					catch
					{
						Ta.Abort();
						return true;
					}
				}
				// This runs only when every balloon was updated, so the transaction is still open
				// here.
				Ta.Commit();
			}
			return true;
		}

		/// <summary>
		/// Picks repeat until ImportBalonDrawing fails, and the method then returns true. The first
		/// gap balloon fixes the diameter and repeat count, and later balloons that differ are
		/// reported and skipped. For example, two picks with Dia 12 and QtyRep 2, with Qty 5 and 3
		/// and gap texts "20" and "15", give a total of 8 and the sorted list "15", "20".
		/// </summary>
		private static bool ReportGapSummary(ObjectIdCollection Demirs)
		{
			int ToplamAdet = 0;
			int Cap = 0;
			int adet = 0;
			CDemir SınıfBalon = new CDemir();
			Editor Editor = IconResources.GetEditor('ª', 197);
			List<string> list = new List<string>();
			while (Utils.ImportBalonDrawing(ref SınıfBalon))
			{
				if (!SınıfBalon.IsGap)
				{
					MarkerNames.WriteEditorMessage<string, Editor>(Editor, TableTemplate.DecodeString(963054479, null, 7), 457, 'Ǌ');
					continue;
				}
				// A Cap of 0 marks that no diameter is fixed yet. A balloon with Dia 0 therefore
				// leaves the next accepted balloon to set it.
				if (Cap == 0)
				{
					Cap = SınıfBalon.Dia;
				}
				else if (Cap != SınıfBalon.Dia)
				{
					Editor.WriteMessage(RebarNative.DecodeString(16, 2, 312219392, 31), new object[]
					{
						Cap
					});
					continue;
				}
				if (adet == 0)
				{
					adet = SınıfBalon.QtyRep;
				}
				if (adet != SınıfBalon.QtyRep)
				{
					MarkerNames.WriteEditorMessage<string, Editor>(Editor, TableTemplate.DecodeString(963054163, null, 8), 540, 'ȟ');
					continue;
				}
				ToplamAdet += SınıfBalon.Qty;
				if (!list.Contains(SınıfBalon.GapEx.Text))
				{
					list.Add(SınıfBalon.GapEx.Text);
				}
				// The list is rebuilt on every accepted balloon, so each printed line reflects all
				// balloons accepted so far.
				string Aralıklar = Metraj.BuildNameList(list);
				string text;
				if (adet > 1)
				{
					text = DicHelpers.FormatText<object, string, object>(EtikTip.DecodeString(2L, 2, 1548110459, typeof(Metraj)), adet, ToplamAdet, 628, 533);
				}
				else
				{
					text = ToplamAdet.ToString();
				}
				Editor.WriteMessage(StringTables.DecodeString(1776710389, ';', 4, null), new object[]
				{
					Cap,
					text,
					Aralıklar
				});
				Demirs.Add(SınıfBalon.Id);
			}
			return true;
		}

		/// <summary>
		/// An empty list returns a fixed string and a single item is returned as is. Longer lists
		/// are sorted in place, which also reorders the caller's list. A separator goes before an
		/// item whenever the text built so far is longer than zero.
		/// </summary>
		private static string BuildNameList(List<string> Farklı)
		{
			string text = RebarNative.DecodeString(5, 3, 312221386, 27);
			if (Farklı.Count == 0)
			{
				return RebarNative.DecodeString(13, 8, 312221377, 2);
			}
			if (Farklı.Count == 1)
			{
				return Farklı[0];
			}
			Farklı.Sort();
			for (int i = 0; i < Farklı.Count; i++)
			{
				if (RebarNative.GetStringLength<string>(text, 827, 862) > 0)
				{
					text = EtikTip.ConcatStrings<string, string>(text, TableTemplate.DecodeString(963052056, null, 8), '\u0329', 880);
				}
				text = EtikTip.ConcatStrings<string, string>(text, Farklı[i], '¬', 245);
			}
			return text;
		}

		/// <summary>
		/// Any drag status other than OK, including cancel, makes this return false.
		/// </summary>
		private static bool RunBalonJig(Braviro.Rebar.Balon C)
		{
			BalonJig E = new BalonJig(C);
			if (EnglishHeaders.RunDrag<Editor, Jig>(IconResources.GetEditor('\u0304', 875), E, 751, 664).Status != PromptStatus.OK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Pressing Enter accepts the default angle of 0.0. On any other non-OK status, Açı keeps
		/// its incoming value.
		/// </summary>
		private static bool PromptAngle(ref double Açı)
		{
			PromptAngleOptions GA = new PromptAngleOptions(TableTemplate.DecodeString(963054122, null, 6));
			LayName.SetAngleDefault<PromptAngleOptions>(GA, 0.0, 'ș', 'ȶ');
			fLisans.SetUseDefaultValue<PromptAngleOptions>(GA, true, 66, 23);
			PromptDoubleResult du = FormatHelpers.PromptAngle<Editor, PromptAngleOptions>(IconResources.GetEditor('ǌ', 419), GA, 867, '\u032E');
			if (du.Status != PromptStatus.OK)
			{
				return false;
			}
			Açı = du.Value;
			return true;
		}

		/// <summary>
		/// Any status other than OK yields 0.0, which callers treat as no value.
		/// </summary>
		private static double PromptDouble()
		{
			double result = 0.0;
			PromptDoubleOptions gS = new PromptDoubleOptions(EtikTip.DecodeString(9L, 6, 1548108126, typeof(PositionFinderForm.QuantityFilter)));
			dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(gS, false, 601, 'ɕ');
			dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(gS, false, 634, 'ɰ');
			dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(gS, false, 333, 'ņ');
			PromptDoubleResult du = IconResources.GetEditor('Ƨ', 456).GetDouble(gS);
			if (du.Status == PromptStatus.OK)
			{
				result = du.Value;
			}
			return result;
		}
	}
}
