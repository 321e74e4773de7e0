/*
 * Reads numeric project settings from the form's text boxes into state.Project. When the unit
 * factor or the sheet scale changes, it multiplies the length-like settings by the ratio of the
 * old value to the new one and writes the results back to the boxes. ApplyProjectValues keeps the
 * previous unit factor in lastUnitFactor, and RescaleDimensions keeps the previous sheet scale in
 * state.Tolerance. Each method updates its stored value right after computing the ratio, so a
 * later call only scales by the change since the last call. TryScaleValues scales the
 * semicolon-separated list held in PathTextBox, and UpdateVisibility shows or hides the grid
 * controls based on the lock check box.
 */
using System.Collections.Specialized;
using System.Windows.Forms;
using App.Icons;
namespace LANTAVO.Main
{
	public partial class fProject : Form
	{
		/// <summary>
		/// Splits a semicolon-separated list, multiplies each entry by factor and builds the joined
		/// text. It returns false and leaves result untouched if the split fails. For example,
		/// "2;3" with factor 10 yields the values 20 and 30.
		/// </summary>
		private bool TryScaleValues(string text, double factor, ref string result)
		{
			StringCollection values = new StringCollection();
			if (!FlagState.SplitStringList<string>(text, ';', ref values, 320, 373))
			{
				return false;
			}
			// The decoded text is the starting value of the accumulator, and the separator check
			// below compares against a decoded text as well.
			string joined = RebarNative.DecodeString(15, 7, 312221390, 26);
			foreach (string item in values)
			{
				double value;
				try
				{
					// Any parse failure is caught and the entry becomes 0. It is still scaled and
					// appended, so the number of entries in the output matches the input.
					value = LayProp.ParseDouble<string>(item, 991, 'ϖ');
				}
				catch
				{
					value = 0.0;
				}
				value *= factor;
				// A separator is appended only while the accumulated text differs from the decoded
				// comparison text.
				if (IconResources.AreTextsDifferent<string, string>(joined, RebarNative.DecodeString(10, 0, 312221385, 4), 'ˎ', 'ʠ'))
				{
					joined = EtikTip.ConcatStrings<string, string>(joined, StringTables.DecodeString(1776712993, 'k', 8, null), 'Û', 130);
				}
				// Parameterless ToString formats with the current culture, so the output follows
				// the same culture as the other boxes on this form.
				joined = EtikTip.ConcatStrings<string, string>(joined, value.ToString(), 'ȷ', 622);
			}
			result = joined;
			return true;
		}
		private void ApplyProjectValues()
		{
			// Every box is read into the project before the unit factor is checked, so the user's
			// edits are kept even when no rescaling follows.
			LayName.ApplyProjectSettings<CProject>(state.Project, DbReacKir.ReadTextBoxReal<TextBox>(KirGonyeBox, 'ϭ', 945), 944, 992);
			state.Project.PasPayExt = DbReacKir.ReadTextBoxReal<TextBox>(PasPayExtBox, '\u0324', 888);
			DatabaseHelper.SetProjectDimensions(state.Project, DbReacKir.ReadTextBoxReal<TextBox>(MiddleValueBox, 'ϱ', 941), 29, 37);
			DatabaseHelper.SetProjectDimensions(state.Project, DbReacKir.ReadTextBoxReal<TextBox>(state.GridTextBox, 'ą', 345), 198, 255);
			LayName.ApplyProjectSettings<CProject>(state.Project, DbReacKir.ReadTextBoxReal<TextBox>(state.ScaleHintTextBox, 'ż', 288), 506, 427);
			state.Project.SecGap = DbReacKir.ReadTextBoxReal<TextBox>(SecGapBox, '¾', 226);
			state.Project.KirFirkHx = DbReacKir.ReadTextBoxReal<TextBox>(state.PathSecondTextBox, 'ƶ', 490);
			state.Project.KirGonyeHx = DbReacKir.ReadTextBoxReal<TextBox>(KirGonyeHxBox, 'Ͷ', 810);
			state.Project.PasPayCol = DbReacKir.ReadTextBoxReal<TextBox>(PasPayColBox, 'Ė', 330);
			state.Project.PasPayKolAlt = DbReacKir.ReadTextBoxReal<TextBox>(state.FooterSecondTextBox, 'Ì', 144);
			state.Project.PasPayKolUst = DbReacKir.ReadTextBoxReal<TextBox>(PasPayKolUstBox, 'ƾ', 482);
			DicHelpers.SetEtrBos<CProject>(state.Project, DbReacKir.ReadTextBoxReal<TextBox>(EtrBosBox, 'ǵ', 425), 413, 387);
			state.Project.DblEtrWd = DbReacKir.ReadTextBoxReal<TextBox>(DblEtrWdBox, 'ɾ', 546);
			state.Project.TrpEtrWd = DbReacKir.ReadTextBoxReal<TextBox>(state.ComponentTextBox, '˛', 647);
			SetEtrValues<CProject>(state.Project, DbReacKir.ReadTextBoxReal<TextBox>(EtrAra1Box, 'ä', 184), 'ȣ', 636);
			SetEtrValues<CProject>(state.Project, DbReacKir.ReadTextBoxReal<TextBox>(state.OptionsValueTextBox, 'Đ', 332), 'Ϻ', 922);
			state.Project.EtrAra2Min = DbReacKir.ReadTextBoxReal<TextBox>(state.OptionsUnitTextBox, 'ţ', 319);
			state.Project.EtrKanca = DbReacKir.ReadTextBoxReal<TextBox>(EtrKancaBox, 'Ɵ', 451);
			state.Project.BkmTxtHt = DbReacKir.ReadTextBoxReal<TextBox>(BkmTxtHtBox, 'Ť', 312);
			state.Project.KirNameTxtHt = DbReacKir.ReadTextBoxReal<TextBox>(state.DimensionsTextBox, 'Ć', 346);
			LayName.ApplyProjectSettings<CProject>(state.Project, DbReacKir.ReadTextBoxReal<TextBox>(PozLblSclBox, 'ǘ', 388), 127, 44);
			// BalonScale is stored at ten times the box value and divided by 10 again when shown.
			// A box value of 2.5 is stored as 25.
			state.Project.BalonScale = DbReacKir.ReadTextBoxReal<TextBox>(BalonScaleBox, '\u0001', 93) * 10.0;
			// The ratio of the previous factor to the current one. For example, lastUnitFactor 10
			// and state.Project.UF 1 give 10, so a gap of 2.5 becomes 25.
			double factor = lastUnitFactor / state.Project.UF;
			// With no unit change, nothing is scaled and the boxes keep the text the user typed.
			if (factor == 1.0)
			{
				return;
			}
			LayName.ApplyProjectSettings<CProject>(state.Project, dpDimStyle.GetProjectValue<CProject>(state.Project, 965, 'Ϩ') * factor, 8, 88);
			state.Project.PasPayExt *= factor;
			state.Project.PasPayCol *= factor;
			state.Project.PasPayKolAlt *= factor;
			state.Project.PasPayKolUst *= factor;
			DatabaseHelper.SetProjectDimensions(state.Project, RebarMessages.GetProjectValue<CProject>(state.Project, '˿', '˚') * factor, 536, 544);
			LayName.ApplyProjectSettings<CProject>(state.Project, dpDimStyle.GetProjectValue<CProject>(state.Project, 748, '˂') * factor, 564, 613);
			DatabaseHelper.SetProjectDimensions(state.Project, LayName.GetProjectValue<CProject>(state.Project, 378, 'Ą') * factor, 249, 192);
			state.Project.SecGap *= factor;
			state.Project.KirGonyeHx *= factor;
			state.Project.KirFirkHx *= factor;
			state.Project.BkmTxtHt *= factor;
			state.Project.KirNameTxtHt *= factor;
			// ColNameTxtHt has no box in this method, so it is scaled only in the project.
			state.Project.ColNameTxtHt *= factor;
			LayName.ApplyProjectSettings<CProject>(state.Project, dpDimStyle.GetProjectValue<CProject>(state.Project, 898, 'έ') * factor, 801, 878);
			SetEtrValues<CProject>(state.Project, LayName.GetProjectValue<CProject>(state.Project, 894, '\u0301') * factor, 'ˈ', 662);
			DicHelpers.SetEtrBos<CProject>(state.Project, RebarMessages.GetProjectValue<CProject>(state.Project, 'Ǚ', 'ǿ') * factor, 288, 318);
			state.Project.DblEtrWd *= factor;
			state.Project.TrpEtrWd *= factor;
			SetEtrValues<CProject>(state.Project, fDemirTip.ReadProjectEtrAra<CProject>(state.Project, '˓', 640) * factor, 'ƹ', 486);
			SetEtrValues<CProject>(state.Project, fDemirTip.ReadProjectEtrAra<CProject>(state.Project, 'Ú', 142) * factor, 'ɑ', 561);
			state.Project.EtrAra2Min *= factor;
			state.Project.EtrKanca *= factor;
			LayName.ApplyProjectSettings<CProject>(state.Project, LayName.GetProjectValue<CProject>(state.Project, 552, 'ɔ') * factor, 501, 422);
			state.Project.BalonScale *= factor;
			// Recorded only after scaling, so calling the method again without a unit change takes
			// the early return above.
			lastUnitFactor = state.Project.UF;
			for (int i = 0; i < RandomValues.Count; i++)
			{
				RandomValues[i] = RandomValues[i] * factor;
			}
			// RndVals is rebuilt from the scaled list before FillRandomList runs.
			state.Project.RndVals = ProjectGlobals.Doubles2Rnds(RandomValues);
			FillRandomList();
			// If TryScaleValues fails, MGYuv and PathTextBox keep their previous contents, and
			// this initial text is discarded.
			string scaledText = RebarNative.DecodeString(23, 6, 312221391, 26);
			if (TryScaleValues(StringTables.GetControlText<Control>(state.PathTextBox, 554, 614), factor, ref scaledText))
			{
				state.Project.MGYuv = scaledText;
				CStyle.SetControlText<string, Control>(state.PathTextBox, scaledText, 26, 109);
			}
			// Every scaled value is written back to its box, so the boxes show the new units and
			// the next read does not scale them again.
			CStyle.SetControlText<string, Control>(KirGonyeBox, dpDimStyle.GetProjectValue<CProject>(state.Project, 776, '\u0325').ToString(), 903, 1008);
			CStyle.SetControlText<string, Control>(PasPayExtBox, state.Project.PasPayExt.ToString(), 942, 985);
			CStyle.SetControlText<string, Control>(PasPayColBox, state.Project.PasPayCol.ToString(), 785, 870);
			CStyle.SetControlText<string, Control>(state.FooterSecondTextBox, state.Project.PasPayKolAlt.ToString(), 892, 779);
			CStyle.SetControlText<string, Control>(PasPayKolUstBox, state.Project.PasPayKolUst.ToString(), 946, 965);
			CStyle.SetControlText<string, Control>(MiddleValueBox, RebarMessages.GetProjectValue<CProject>(state.Project, '\u032C', '\u0309').ToString(), 90, 45);
			CStyle.SetControlText<string, Control>(state.ScaleHintTextBox, dpDimStyle.GetProjectValue<CProject>(state.Project, 238, 'À').ToString(), 920, 1007);
			SecGapBox.Text = state.Project.SecGap.ToString();
			KirGonyeHxBox.Text = state.Project.KirGonyeHx.ToString();
			state.PathSecondTextBox.Text = state.Project.KirFirkHx.ToString();
			state.GridTextBox.Text = state.Project.RoundRad.ToString();
			RoundProx2FullBox.Text = state.Project.RoundProx2Full.ToString();
			RoundValBox.Text = state.Project.RoundVal.ToString();
			EtrBosBox.Text = state.Project.EtrBos.ToString();
			DblEtrWdBox.Text = state.Project.DblEtrWd.ToString();
			state.ComponentTextBox.Text = state.Project.TrpEtrWd.ToString();
			EtrAra1Box.Text = state.Project.EtrAra1.ToString();
			state.OptionsValueTextBox.Text = state.Project.EtrAra2.ToString();
			state.OptionsUnitTextBox.Text = state.Project.EtrAra2Min.ToString();
			EtrKancaBox.Text = state.Project.EtrKanca.ToString();
			BkmTxtHtBox.Text = state.Project.BkmTxtHt.ToString();
			state.DimensionsTextBox.Text = state.Project.KirNameTxtHt.ToString();
			PozLblSclBox.Text = state.Project.PozLblScl.ToString();
			// Divided by 10 to undo the stored factor applied when the box was read.
			BalonScaleBox.Text = (state.Project.BalonScale / 10.0).ToString();
		}
		/// <summary>
		/// Follows the same read, scale and write-back pattern as ApplyProjectValues, but only for
		/// text heights, the label scale and the balloon scale. The ratio comes from the change in
		/// PaftaOlcek.
		/// </summary>
		private void RescaleDimensions()
		{
			state.Project.BkmTxtHt = DbReacKir.ReadTextBoxReal<TextBox>(BkmTxtHtBox, 'à', 188);
			state.Project.KirNameTxtHt = DbReacKir.ReadTextBoxReal<TextBox>(state.DimensionsTextBox, 'ó', 175);
			LayName.ApplyProjectSettings<CProject>(state.Project, DbReacKir.ReadTextBoxReal<TextBox>(PozLblSclBox, 'ϴ', 936), 863, 780);
			state.Project.BalonScale = DbReacKir.ReadTextBoxReal<TextBox>(BalonScaleBox, '\u0334', 872) * 10.0;
			// state.Tolerance holds the sheet scale used at the last call. For example, going from
			// 50 to 100 gives factor 2, so a text height of 2.5 becomes 5.
			double factor = state.Project.PaftaOlcek / state.Tolerance;
			// Updated right after the ratio is taken, so a repeated call with the same PaftaOlcek
			// gives factor 1 and leaves the values unchanged.
			state.Tolerance = state.Project.PaftaOlcek;
			state.Project.BkmTxtHt *= factor;
			state.Project.KirNameTxtHt *= factor;
			state.Project.ColNameTxtHt *= factor;
			LayName.ApplyProjectSettings<CProject>(state.Project, LayName.GetProjectValue<CProject>(state.Project, 153, 'å') * factor, 437, 486);
			state.Project.BalonScale *= factor;
			// Scaled values are written back so the boxes match the project before the next read.
			CStyle.SetControlText<string, Control>(BkmTxtHtBox, state.Project.BkmTxtHt.ToString(), 823, 832);
			CStyle.SetControlText<string, Control>(state.DimensionsTextBox, state.Project.KirNameTxtHt.ToString(), 378, 269);
			PozLblSclBox.Text = state.Project.PozLblScl.ToString();
			BalonScaleBox.Text = (state.Project.BalonScale / 10.0).ToString();
		}
		/// <summary>
		/// Sets the visibility of the two grid labels, the grid text box and the grid label to the
		/// checked state of LockCheckBox, so all four show or hide together.
		/// </summary>
		private void UpdateVisibility()
		{
			bool visible = DatabaseHelper.IsChecked<CheckBox>(state.LockCheckBox, 538, 'ɀ');
			BalloonPlacementJig.SetControlVisible<Control>(state.GridNoteLabel, visible, 354, 279);
			BalloonPlacementJig.SetControlVisible<Control>(state.GridSpacingLabel, visible, 773, 880);
			state.GridTextBox.Visible = visible;
			state.GridLabel.Visible = visible;
		}
	}
}
