/*
 * Copies the project settings dialog into the shared project object in state.Project, checking
 * values as it goes. Some fields are assigned directly. Others go through static helper setters
 * that take the project plus extra numeric or character arguments, and a matching getter then
 * reads the value back for the check, so those checks rely on the setter call just before them.
 * Numbers are parsed from text with TLI.getInt and TLI.getReal, and most distance limits are
 * scaled by state.ScaleFactor. The tab shown for a failing field comes from activeRound,
 * lineCount, zoomLevel, state.Precision or state.Count.
 */
using System;
using System.Windows.Forms;
using App.Icons;

using TLI = Braviro.Acad.XStr;

namespace LANTAVO.Main
{
    public partial class fProject : Form
    {
        /// <summary>
        /// Reads every dialog control into state.Project in a fixed order and stops at the first
        /// invalid value. On failure it shows a message, switches state.MainTabs to the tab that
        /// holds the field, focuses and selects that field, and returns false. Fields written
        /// before the failing check stay written in state.Project, so a false return can leave the
        /// project partly updated. It returns true only when every check has passed.
        /// </summary>
        bool ReadFormIntoProject()
        {
            // The `??` fallback means a null Text is replaced by a decoded constant before the
            // helper stores it. These first header fields are written without any check, so they
            // are already in the project if a later check fails.
            BalloonPlacementJig.SetProjectName(state.Project, state.UnitTextBox.Text ?? RebarNative.DecodeString(3, 7, 312221390, 23), 435, 504);
            DicHelpers.SetOnay(state.Project, revisionDateBox.Text ?? RebarNative.DecodeString(30, 2, 312221387, 12), 223, 207);
            DbReacKir.SetProjectFields(state.Project, state.QuantityTextBox.Text ?? RebarNative.DecodeString(8, 6, 312221391, 4), 97, 21);
            // Revision number and date are stored without validation. The date picker value is
            // converted to a 64-bit integer by Utils.DateTime2Int64 before it is stored.
            state.Project.RevNo = TLI.getInt(revisionNoBox);
            state.Project.RevDate = Utils.DateTime2Int64(state.DatePicker.Value);
            state.Project.RevNote = DimensionTextBox.Text;
            CLabel.SetRevisionBy(state.Project, revisionByBox.Text, 59, '=');
            DbReacKir.SetProjectFields(state.Project, revisionSebBox.Text, 368, 261);
            DbReacKir.SetProjectFields(state.Project, state.NameTextBox.Text, 635, 525);
            dpDimStyle.SetProjectIndices(state.Project, steelCombo.SelectedIndex, 316, 'ĕ');
            RebarNative.SetProjectIndices(state.Project, PriceComboBox.SelectedIndex, 382, 377);
            DatabaseHelper.SetProjectDimensions(state.Project, TLI.getReal(MiddleValueBox), 830, 774);
            // The getter reads back the value that SetProjectDimensions stored from
            // MiddleValueBox. With ScaleFactor 2, anything below 2000 is rejected.
            if (RebarMessages.GetProjectValue(state.Project, '\u030D', '\u0328') < state.ScaleFactor * 1000.0)
            { MessageBox.Show(RebarNative.DecodeString(24, 5, 312219674, 3)); state.MainTabs.SelectedIndex = activeRound; MiddleValueBox.Focus(); MiddleValueBox.SelectAll(); return false; }
            state.Project.EtrDia1 = TLI.getInt(state.SummaryTextBox);
            // Diameter must be at least 8, and this limit does not depend on the scale factor. The
            // two-argument MessageBox.Show puts the decoded string in the caption.
            if (state.Project.EtrDia1 < 8)
            { MessageBox.Show("Çapı hatalı", StringTables.DecodeString(1776710663, '\u0014', 5, null)); state.MainTabs.SelectedIndex = activeRound; state.SummaryTextBox.Focus(); state.SummaryTextBox.SelectAll(); return false; }
            state.Project.EtrKanca = TLI.getReal(EtrKancaBox);
            // Hook length must be at least the diameter times the scale factor, so EtrDia1 must be
            // assigned first. With diameter 10 and ScaleFactor 1.5, a hook under 15 fails.
            if (state.Project.EtrKanca < state.Project.EtrDia1 * state.ScaleFactor)
            { MessageBox.Show("Boyu hatalı", StringTables.DecodeString(1776710661, '\u0019', 7, null)); state.MainTabs.SelectedIndex = activeRound; EtrKancaBox.SelectAll(); EtrKancaBox.Focus(); return false; }
            SetEtrValues(state.Project, TLI.getReal(RoundValBox), 'ʝ', 707);
            // Rejects only a negative value. Zero passes.
            if (LayName.GetProjectValue(state.Project, 831, '\u0340') < 0)
            { MessageBox.Show(RebarNative.DecodeString(14, 0, 312219679, 1)); state.MainTabs.SelectedIndex = activeRound; RoundValBox.Focus(); RoundValBox.SelectAll(); return false; }
            LayName.ApplyProjectSettings(state.Project, TLI.getReal(RoundProx2FullBox), 200, 135);
            // Compares two values read back through different helpers, so the result depends on
            // both preceding writes having been made. A failure points the user at
            // RoundProx2FullBox.
            if (dpDimStyle.GetProjectValue(state.Project, 739, 'ˌ') < LayName.GetProjectValue(state.Project, 504, 'Ƈ'))
            { MessageBox.Show(RebarNative.DecodeString(15, 8, 312219671, 8)); state.MainTabs.SelectedIndex = activeRound; RoundProx2FullBox.Focus(); RoundProx2FullBox.SelectAll(); return false; }
            int b = signFormatCombo.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, and that case is clamped to 0 so the
            // cast yields the first enum member.
            if (b < 0) b = 0;
            state.Project.MetTablo = (TableType)b;
            b = state.ExtraComboBox.SelectedIndex;
            if (b < 0) b = 0;
            state.Project.MetrajDili = (MetLang)b;
            b = state.FooterSecondComboBox.SelectedIndex;
            // Index 0 maps to 131 and index 1 maps to 130. Any other index, including -1, leaves
            // the previous SignFormat unchanged.
            if (b == 0) state.Project.SignFormat = 131;
            else if (b == 1) state.Project.SignFormat = 130;
            state.Project.PasPayCol = TLI.getReal(PasPayColBox);
            // These spacing checks need at least 2.5 times the scale factor. With ScaleFactor 4,
            // values under 10 fail and the tab at lineCount is shown.
            if (state.Project.PasPayCol < state.ScaleFactor * 2.5)
            { MessageBox.Show("Mesafesi hatalı"); state.MainTabs.SelectedIndex = lineCount; PasPayColBox.Focus(); PasPayColBox.SelectAll(); return false; }
            state.Project.PasPayKolUst = TLI.getReal(PasPayKolUstBox);
            if (state.Project.PasPayKolUst < state.ScaleFactor * 2.5)
            { MessageBox.Show("Mesafesi hatalı"); state.MainTabs.SelectedIndex = lineCount; PasPayKolUstBox.Focus(); PasPayKolUstBox.SelectAll(); return false; }
            state.Project.PasPayKolAlt = TLI.getReal(state.FooterSecondTextBox);
            if (state.Project.PasPayKolAlt < state.ScaleFactor * 2.5)
            { MessageBox.Show("Mesafesi hatalı"); state.MainTabs.SelectedIndex = lineCount; state.FooterSecondTextBox.Focus(); state.FooterSecondTextBox.SelectAll(); return false; }
            state.Project.AderKol = TLI.getInt(state.FooterTextBox);
            // Count must be at least 20, with no scaling.
            if (state.Project.AderKol < 20)
            { MessageBox.Show("Kutusu hatalı"); state.MainTabs.SelectedIndex = lineCount; state.FooterTextBox.Focus(); state.FooterTextBox.SelectAll(); return false; }
            // Both combo indices are passed through as they are, so -1 reaches the helpers when
            // nothing is selected.
            RebarNative.SetProjectIndices(state.Project, celKolCombo.SelectedIndex, 396, 388);
            ABlock.SetKolBetIndex(state.Project, state.FooterComboBox.SelectedIndex, 'Ǯ', 466);
            LayName.ApplyProjectSettings(state.Project, TLI.getReal(KirGonyeBox), 409, 457);
            // Reads back the value just stored from KirGonyeBox and applies the same 2.5 ×
            // ScaleFactor minimum. A failure here switches to the state.Precision tab.
            if (dpDimStyle.GetProjectValue(state.Project, 608, 'ɍ') < state.ScaleFactor * 2.5)
            { MessageBox.Show(RebarNative.DecodeString(10, 7, 312219672, 21)); state.MainTabs.SelectedIndex = state.Precision; KirGonyeBox.Focus(); KirGonyeBox.SelectAll(); return false; }
            state.Project.PasPayExt = TLI.getReal(PasPayExtBox);
            if (state.Project.PasPayExt < state.ScaleFactor * 2.5)
            { MessageBox.Show(RebarNative.DecodeString(15, 3, 312219676, 10)); state.MainTabs.SelectedIndex = state.Precision; PasPayExtBox.Focus(); PasPayExtBox.SelectAll(); return false; }
            state.Project.cirDia = TLI.getInt(state.OptionsTextBox);
            // Same fixed minimum of 8 as the first diameter, with the decoded string as caption.
            if (state.Project.cirDia < 8)
            { MessageBox.Show("Çapı hatalı", StringTables.DecodeString(1776710660, 'Ý', 6, null)); state.MainTabs.SelectedIndex = state.Precision; state.OptionsTextBox.Focus(); state.OptionsTextBox.SelectAll(); return false; }
            state.Project.SecGap = TLI.getReal(SecGapBox);
            if (state.Project.SecGap < state.ScaleFactor * 2.5)
            { MessageBox.Show("Mesafesi hatalı"); state.MainTabs.SelectedIndex = state.Precision; SecGapBox.Focus(); SecGapBox.SelectAll(); return false; }
            LayName.ApplyProjectSettings(state.Project, TLI.getReal(state.ScaleHintTextBox), 1011, 930);
            // This reads back the ScaleHintTextBox value and needs 15 times the scale factor. With
            // ScaleFactor 2 the minimum is 30.
            if (dpDimStyle.GetProjectValue(state.Project, 316, 'Ē') < state.ScaleFactor * 15.0)
            { MessageBox.Show(RebarNative.DecodeString(23, 7, 312219672, 1)); state.MainTabs.SelectedIndex = state.Precision; state.ScaleHintTextBox.Focus(); state.ScaleHintTextBox.SelectAll(); return false; }
            state.Project.KirGonyeHx = TLI.getReal(KirGonyeHxBox);
            // Both of these heights need at least 5 × ScaleFactor.
            if (state.Project.KirGonyeHx < state.ScaleFactor * 5.0)
            { MessageBox.Show("Mesafesi hatalı"); state.MainTabs.SelectedIndex = state.Precision; KirGonyeHxBox.Focus(); KirGonyeHxBox.SelectAll(); return false; }
            state.Project.KirFirkHx = TLI.getReal(state.PathSecondTextBox);
            if (state.Project.KirFirkHx < state.ScaleFactor * 5.0)
            { MessageBox.Show("Mesafesi hatalı"); state.MainTabs.SelectedIndex = state.Precision; state.PathSecondTextBox.Focus(); state.PathSecondTextBox.SelectAll(); return false; }
            // The lock checkbox state is stored through a helper and is never checked.
            LayName.SetRoundCorners(state.Project, state.LockCheckBox.Checked, 'ğ', 323);
            DatabaseHelper.SetProjectDimensions(state.Project, TLI.getReal(state.GridTextBox), 105, 80);
            // Only a negative value from GridTextBox fails, and it switches to the tab at
            // state.Count.
            if (LayName.GetProjectValue(state.Project, 532, 'ɪ') < 0)
            { MessageBox.Show(RebarNative.DecodeString(27, 4, 312219675, 28)); state.MainTabs.SelectedIndex = state.Count; state.GridTextBox.Focus(); state.GridTextBox.SelectAll(); return false; }
            // The combo index picks a divisor. Index 0 gives UF / 0.01 = 100 × UF, index 1 gives
            // 1000 × UF, and index 2 gives UF unchanged.
            double[] factors = { 0.01, 0.001, 1.0 };
            b = state.ScaleComboBox.SelectedIndex;
            state.Project.DbUnitFactor = state.Project.UF / factors[b];
            b = state.PrinterComboBox.SelectedIndex;
            // PrinterComboBox uses the same divisor table, and the result is stored through the
            // helper instead of a direct field.
            LayName.ApplyProjectSettings(state.Project, state.Project.UF / factors[b], 857, 779);
            RebarNative.SetProjectIndices(state.Project, TLI.getInt(state.ScaleSecondTextBox), 271, 262);
            // These three checks read back integers stored by the setter just before each one and
            // need at least 20.
            if (ABlock.GetAderValue(state.Project, 629, 562) < 20)
            { MessageBox.Show(RebarNative.DecodeString(25, 2, 312219677, 11)); state.MainTabs.SelectedIndex = state.Precision; state.ScaleSecondTextBox.Focus(); state.ScaleSecondTextBox.SelectAll(); return false; }
            dpDimStyle.SetProjectIndices(state.Project, TLI.getInt(ernBox), 737, 'ˋ');
            if (ABlock.GetAderValue(state.Project, 999, 943) < 20)
            { MessageBox.Show(RebarNative.DecodeString(9, 6, 312219673, 18)); state.MainTabs.SelectedIndex = state.Precision; ernBox.Focus(); ernBox.SelectAll(); return false; }
            RebarNative.SetProjectIndices(state.Project, TLI.getInt(state.ScaleTextBox), 880, 890);
            if (StringTables.GetAderValue(state.Project, 719, 716) < 20)
            { MessageBox.Show(RebarNative.DecodeString(25, 7, 312219672, 19)); state.MainTabs.SelectedIndex = state.Precision; state.ScaleTextBox.Focus(); state.ScaleTextBox.SelectAll(); return false; }
            state.Project.AderU_1 = TLI.getInt(state.ModeSecondTextBox);
            // The direct integer fields use the same minimum of 20.
            if (state.Project.AderU_1 < 20)
            { MessageBox.Show(RebarNative.DecodeString(13, 4, 312219675, 23)); state.MainTabs.SelectedIndex = state.Precision; state.ModeSecondTextBox.Focus(); state.ModeSecondTextBox.SelectAll(); return false; }
            state.Project.AderA_1 = TLI.getInt(PasPayKolAltBox);
            if (state.Project.AderA_1 < 20)
            { MessageBox.Show(RebarNative.DecodeString(23, 8, 312219671, 1)); state.MainTabs.SelectedIndex = state.Precision; PasPayKolAltBox.Focus(); PasPayKolAltBox.SelectAll(); return false; }
            state.Project.AltIlAl = TLI.getReal(altIlAlBox);
            // Only an upper limit of 4 is enforced, so negative values pass.
            if (state.Project.AltIlAl > 4)
            { MessageBox.Show("Alt il açıklığı hatalı"); state.MainTabs.SelectedIndex = state.Precision; altIlAlBox.Focus(); altIlAlBox.SelectAll(); return false; }
            state.Project.UstIlAl = TLI.getReal(ustIlAlBox);
            if (state.Project.UstIlAl > 4)
            { MessageBox.Show("Üst il açıklığı hatalı"); state.MainTabs.SelectedIndex = state.Precision; ustIlAlBox.Focus(); ustIlAlBox.SelectAll(); return false; }
            LayName.ApplyProjectSettings(state.Project, TLI.getReal(PozLblSclBox), 630, 549);
            // Zero is rejected as well as negatives, and the user is sent to the tab at zoomLevel.
            if (LayName.GetProjectValue(state.Project, 939, 'ϗ') <= 0)
            { MessageBox.Show(RebarNative.DecodeString(15, 2, 312219677, 8)); state.MainTabs.SelectedIndex = zoomLevel; PozLblSclBox.Focus(); PozLblSclBox.SelectAll(); return false; }
            state.Project.BkmTxtHt = TLI.getReal(BkmTxtHtBox);
            // Text height divided by scale factor must reach 0.7. With ScaleFactor 50 the height
            // must be at least 35. The message says the characters cannot be drawn because the
            // height is below the scaled value.
            if (state.Project.BkmTxtHt / state.ScaleFactor < 0.7)
            { MessageBox.Show("Bükümlerin üst yada alt karakterleri cizilemiyor. Sebep: Yazı yüksekliği masa ölçeğine göre ölçekli değerden küçük. Masa ölçeğini yada yüksekliğini artırmanız gerekmektedir"); state.MainTabs.SelectedIndex = zoomLevel; BkmTxtHtBox.Focus(); BkmTxtHtBox.SelectAll(); return false; }
            state.Project.KirNameTxtHt = TLI.getReal(state.DimensionsTextBox);
            // Same 0.7 ratio rule, but a failure here switches to the tab at state.Count rather
            // than zoomLevel.
            if (state.Project.KirNameTxtHt / state.ScaleFactor < 0.7)
            { MessageBox.Show("Etriyelerin üst yada alt isimleri cizilemiyor. Sebep: Yazı yüksekliği masa ölçeğine göre ölçekli değerden küçük. Masa ölçeğini yada yüksekliğini artırmanız gerekmektedir"); state.MainTabs.SelectedIndex = state.Count; state.DimensionsTextBox.Focus(); state.DimensionsTextBox.SelectAll(); return false; }
            state.Project.ColNameTxtHt = TLI.getReal(colNameTextBox);
            if (state.Project.ColNameTxtHt / state.ScaleFactor < 0.7)
            { MessageBox.Show("Ç.B.E.T. isimleri cizilemiyor. Sebep: Yazı yüksekliği masa ölçeğine göre ölçekli değerden küçük. Masa ölçeğini yada yüksekliğini artırmanız gerekmektedir"); state.MainTabs.SelectedIndex = state.Count; colNameTextBox.Focus(); colNameTextBox.SelectAll(); return false; }
            // The entered value is multiplied by 10 before storing. An entry of 1.5 is stored as
            // 15, and the sign is unchanged, so the `<= 0` test matches the raw entry.
            state.Project.BalonScale = TLI.getReal(BalonScaleBox) * 10.0;
            if (state.Project.BalonScale <= 0)
            { MessageBox.Show("Balon ölçek eksik giriliyor"); state.MainTabs.SelectedIndex = zoomLevel; BalonScaleBox.Focus(); BalonScaleBox.SelectAll(); return false; }
            // The random values are converted and stored without any check.
            state.Project.RndVals = ProjectGlobals.Doubles2Rnds(RandomValues);
            System.Object/*string*/ o = state.PathTextBox.Text;
            // Rejects the text when it is not a string, which includes null. It is also rejected
            // when it equals the decoded constant.
            if (o is string == false || o as string == RebarNative.DecodeString(15, 4, 312221389, 14))
            { MessageBox.Show("Çelik adı hatalı"); state.MainTabs.SelectedIndex = state.Precision; state.PathTextBox.Focus(); state.PathTextBox.SelectAll(); return false; }
            // The value is assigned only after the check, so a rejected name never reaches MGYuv.
            state.Project.MGYuv = o as string;
            // The checkbox flags below are copied straight across and cannot cause a failure.
            state.Project.useSmallVal4Ader = state.ModeOptionCheckBox.Checked;
            state.Project.useGovDesc = state.SnapCheckBox.Checked;
            state.Project.useUilDesc = monDescCheck.Checked; state.Project.useAilDesc = state.ShowGridCheckBox.Checked;
            state.Project.useMonDesc = state.AutoSizeCheckBox.Checked;
            state.Project.useAckDesc = state.FixedSizeCheckBox.Checked;
            state.Project.useKirEtrL = kirEtrLCheck.Checked; state.Project.useFirAlt = state.ModeCheckBox.Checked;
            state.Project.useFirKonsol = enabledCheck.Checked;
            state.Project.ShowBkmTxt = showBkmTxtCheck.Checked; state.Project.ShowSingleBkm = showSingleBkmCheck.Checked; state.Project.AraOku = araOkuCombo.SelectedIndex;
            state.Project.EtrBos = TLI.getReal(EtrBosBox);
            // Only negative values fail. The second argument of MessageBox.Show is the caption,
            // and here it holds an explanatory sentence.
            if (state.Project.EtrBos < 0)
            { MessageBox.Show("Bosluk degeri hatalı", "Amplitüd değerlerinde ifade edilen değerin boş bırakılamayacağını unutmayınız"); state.MainTabs.SelectedIndex = state.Precision; EtrBosBox.SelectAll(); EtrBosBox.Focus(); return false; }
            state.Project.DblEtrWd = TLI.getReal(DblEtrWdBox);
            if (state.Project.DblEtrWd < 0)
            { MessageBox.Show("Genişliği hatalı", "Çift dilli etriyelerde ifade edilen tüm değerlerin boş bırakılamayacağını unutmayınız"); state.MainTabs.SelectedIndex = state.Precision; DblEtrWdBox.SelectAll(); DblEtrWdBox.Focus(); return false; }
            state.Project.TrpEtrWd = TLI.getReal(state.ComponentTextBox);
            if (state.Project.TrpEtrWd < 0)
            { MessageBox.Show("Genişliği hatalı", "Prizmatik etriyelerde ifade edilen tüm değerlerin boş bırakılamayacağını unutmayınız"); state.MainTabs.SelectedIndex = state.Precision; state.ComponentTextBox.SelectAll(); state.ComponentTextBox.Focus(); return false; }
            state.Project.EtrAra1 = TLI.getReal(EtrAra1Box);
            // Base spacing divided by scale factor must reach 5. With ScaleFactor 2, EtrAra1 must
            // be at least 10.
            if (state.Project.EtrAra1 / state.ScaleFactor < 5)
            { MessageBox.Show("Baz aralığı hatalı", StringTables.DecodeString(1776710657, '\u0016', 3, null)); state.MainTabs.SelectedIndex = state.Precision; EtrAra1Box.SelectAll(); EtrAra1Box.Focus(); return false; }
            state.Project.EtrAra2Min = TLI.getReal(state.OptionsUnitTextBox);
            if (state.Project.EtrAra2Min < 0)
            { MessageBox.Show("Aralık hatalı", StringTables.DecodeString(1776710656, '@', 2, null)); state.MainTabs.SelectedIndex = state.Precision; state.OptionsUnitTextBox.SelectAll(); state.OptionsUnitTextBox.Focus(); return false; }
            state.Project.EtrAra2 = TLI.getReal(state.OptionsValueTextBox);
            // EtrAra1 must already be stored, because the second spacing may not be smaller than
            // it. With EtrAra1 at 10, an entry of 8 fails.
            if (state.Project.EtrAra2 < state.Project.EtrAra1)
            { MessageBox.Show("Aralık, ana aralıktan küçük olamaz!", StringTables.DecodeString(1776710659, '\u0092', 1, null)); state.MainTabs.SelectedIndex = state.Precision; state.OptionsValueTextBox.SelectAll(); state.OptionsValueTextBox.Focus(); return false; }
            state.Project.useCirH = circleHorizontalCheck.Checked; state.Project.useCirV = state.OptionsCheckBox.Checked;
            // ComponentRadioB maps to 2 and ComponentRadioA maps to 1, as LoadStyleFields reads
            // them. When neither is checked, the value is also 2.
            if (state.ComponentRadioB.Checked) state.Project.DblEtrType = 2;
            else if (state.ComponentRadioA.Checked) state.Project.DblEtrType = 1;
            else state.Project.DblEtrType = 2;
            // These flags are the last writes. The method returns true only here, after every
            // earlier check has passed.
            state.Project.useKirGonyeHx = kirGonyeCheck.Checked; state.Project.useKirFirHx = state.PathCheckBox.Checked;
            return true;
        }
    }
}
