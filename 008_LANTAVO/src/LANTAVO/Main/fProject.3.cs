using System;
using System.Windows.Forms;
using App.Icons;

using TLI = Braviro.Acad.XStr;

namespace LANTAVO.Main
{
    public partial class fProject : Form
    {
        /// <summary>
        /// Reads every dialog control into state.PrFrap in a fixed order and stops at the first
        /// invalid value. On failure it shows a message, switches state.Project to the tab that
        /// holds the field, focuses and selects that field, and returns false. Fields written
        /// before the failing check stay written in PrFrap, so a false return can leave the project
        /// partly updated. It returns true only when every check has passed.
        /// </summary>
        bool ReadFormIntoProject()
        {
            BalloonPlacementJig.SetProjectName(state.PrFrap, state.txtProjName.Text ?? RebarNative.DecodeString(3, 7, 312221390, 23), 435, 504);
            DicHelpers.SetOnay(state.PrFrap, revisionDateBox.Text ?? RebarNative.DecodeString(30, 2, 312221387, 12), 223, 207);
            DbReacKir.SetProjectFields(state.PrFrap, state.txtKlasor.Text ?? RebarNative.DecodeString(8, 6, 312221391, 4), 97, 21);
            state.PrFrap.RevNo = TLI.getInt(revisionNoBox);
            state.PrFrap.RevDate = Utils.DateTime2Int64(state.RevDate.Value);
            state.PrFrap.RevNote = DimensionTextBox.Text;
            CLabel.SetRevisionBy(state.PrFrap, revisionByBox.Text, 59, '=');
            DbReacKir.SetProjectFields(state.PrFrap, revisionSebBox.Text, 368, 261);
            DbReacKir.SetProjectFields(state.PrFrap, state.txtAciklama.Text, 635, 525);
            dpDimStyle.SetProjectIndices(state.PrFrap, steelCombo.SelectedIndex, 316, 'ĕ');
            RebarNative.SetProjectIndices(state.PrFrap, PriceComboBox.SelectedIndex, 382, 377);
            DatabaseHelper.SetProjectValue(state.PrFrap, TLI.getReal(MiddleValueBox), 830, 774);
            // This reads back the value stored on the line above, so the setter must run before
            // this check. The minimum scales with Units: with Units = 1 anything below 1000 is
            // rejected, and with Units = 10 anything below 10000.
            if (RebarMessages.GetProjectValue(state.PrFrap, '\u030D', '\u0328') < state.Units * 1000.0)
            { MessageBox.Show(RebarNative.DecodeString(24, 5, 312219674, 3)); state.Project.SelectedIndex = activeRound; MiddleValueBox.Focus(); MiddleValueBox.SelectAll(); return false; }
            state.PrFrap.EtrDia1 = TLI.getInt(state.txtEtrDia1);
            if (state.PrFrap.EtrDia1 < 8)
            { MessageBox.Show("Çapı hatalı", StringTables.DecodeString(1776710663, '\u0014', 5, null)); state.Project.SelectedIndex = activeRound; state.txtEtrDia1.Focus(); state.txtEtrDia1.SelectAll(); return false; }
            state.PrFrap.EtrKanca = TLI.getReal(EtrKancaBox);
            // The hook length must be at least the bar diameter times Units. For example, diameter
            // 10 with Units 1 needs at least 10, and with Units 10 it needs at least 100. EtrDia1
            // is assigned first, so this comparison uses the value just read.
            if (state.PrFrap.EtrKanca < state.PrFrap.EtrDia1 * state.Units)
            { MessageBox.Show("Boyu hatalı", StringTables.DecodeString(1776710661, '\u0019', 7, null)); state.Project.SelectedIndex = activeRound; EtrKancaBox.SelectAll(); EtrKancaBox.Focus(); return false; }
            SetEtrValues(state.PrFrap, TLI.getReal(RoundValBox), 'ʝ', 707);
            if (LayName.GetProjectValue(state.PrFrap, 831, '\u0300') < 0)
            { MessageBox.Show(RebarNative.DecodeString(14, 0, 312219679, 1)); state.Project.SelectedIndex = activeRound; RoundValBox.Focus(); RoundValBox.SelectAll(); return false; }
            LayName.ApplyProjectSettings(state.PrFrap, TLI.getReal(RoundProx2FullBox), 200, 135);
            // This compares the value stored from RoundProx2FullBox with the one stored from
            // RoundValBox a few lines earlier. Both setters must have run before this check.
            if (dpDimStyle.GetProjectValue(state.PrFrap, 739, 'ˌ') < LayName.GetProjectValue(state.PrFrap, 504, 'Ƈ'))
            { MessageBox.Show(RebarNative.DecodeString(15, 8, 312219671, 8)); state.Project.SelectedIndex = activeRound; RoundProx2FullBox.Focus(); RoundProx2FullBox.SelectAll(); return false; }
            // SelectedIndex is -1 when nothing is selected. The clamp turns that into the first
            // enum member instead of casting -1.
            int b = signFormatCombo.SelectedIndex;
            if (b < 0) b = 0;
            state.PrFrap.TableType = (TableType)b;
            b = state.cmbMesLang.SelectedIndex;
            if (b < 0) b = 0;
            state.PrFrap.MesLang = (MetLang)b;
            // Only indexes 0 and 1 change SignFormat. Any other index, including -1, leaves the
            // previous value in place.
            b = state.cmbSignFormat.SelectedIndex;
            if (b == 0) state.PrFrap.SignFormat = 131;
            else if (b == 1) state.PrFrap.SignFormat = 130;
            state.PrFrap.PasPayCol = TLI.getReal(PasPayColBox);
            // Cover and spacing distances here and below must be at least 2.5 × Units, for example
            // 2.5 for Units 1 or 25 for Units 10.
            if (state.PrFrap.PasPayCol < state.Units * 2.5)
            { MessageBox.Show("Mesafesi hatalı"); state.Project.SelectedIndex = lineCount; PasPayColBox.Focus(); PasPayColBox.SelectAll(); return false; }
            state.PrFrap.PasPayKolUst = TLI.getReal(PasPayKolUstBox);
            if (state.PrFrap.PasPayKolUst < state.Units * 2.5)
            { MessageBox.Show("Mesafesi hatalı"); state.Project.SelectedIndex = lineCount; PasPayKolUstBox.Focus(); PasPayKolUstBox.SelectAll(); return false; }
            state.PrFrap.PasPayKolAlt = TLI.getReal(state.txtPKolAlt);
            if (state.PrFrap.PasPayKolAlt < state.Units * 2.5)
            { MessageBox.Show("Mesafesi hatalı"); state.Project.SelectedIndex = lineCount; state.txtPKolAlt.Focus(); state.txtPKolAlt.SelectAll(); return false; }
            state.PrFrap.AderKol = TLI.getInt(state.txtAderKol);
            if (state.PrFrap.AderKol < 20)
            { MessageBox.Show("Kutusu hatalı"); state.Project.SelectedIndex = lineCount; state.txtAderKol.Focus(); state.txtAderKol.SelectAll(); return false; }
            RebarNative.SetProjectIndices(state.PrFrap, celKolCombo.SelectedIndex, 396, 388);
            ABlock.SetKolBetIndex(state.PrFrap, state.cmbKolBet.SelectedIndex, 'Ǯ', 466);
            LayName.ApplyProjectSettings(state.PrFrap, TLI.getReal(KirGonyeBox), 409, 457);
            if (dpDimStyle.GetProjectValue(state.PrFrap, 608, 'ɍ') < state.Units * 2.5)
            { MessageBox.Show(RebarNative.DecodeString(10, 7, 312219672, 21)); state.Project.SelectedIndex = state.inputDataPage; KirGonyeBox.Focus(); KirGonyeBox.SelectAll(); return false; }
            state.PrFrap.PasPayExt = TLI.getReal(PasPayExtBox);
            if (state.PrFrap.PasPayExt < state.Units * 2.5)
            { MessageBox.Show(RebarNative.DecodeString(15, 3, 312219676, 10)); state.Project.SelectedIndex = state.inputDataPage; PasPayExtBox.Focus(); PasPayExtBox.SelectAll(); return false; }
            state.PrFrap.cirDia = TLI.getInt(state.txtCirDia);
            if (state.PrFrap.cirDia < 8)
            { MessageBox.Show("Çapı hatalı", StringTables.DecodeString(1776710660, 'Ý', 6, null)); state.Project.SelectedIndex = state.inputDataPage; state.txtCirDia.Focus(); state.txtCirDia.SelectAll(); return false; }
            state.PrFrap.SecGap = TLI.getReal(SecGapBox);
            if (state.PrFrap.SecGap < state.Units * 2.5)
            { MessageBox.Show("Mesafesi hatalı"); state.Project.SelectedIndex = state.inputDataPage; SecGapBox.Focus(); SecGapBox.SelectAll(); return false; }
            LayName.ApplyProjectSettings(state.PrFrap, TLI.getReal(state.txtKirLen), 1011, 930);
            // This minimum is six times the usual one: 15 × Units, for example 15 for Units 1.
            if (dpDimStyle.GetProjectValue(state.PrFrap, 316, 'Ē') < state.Units * 15.0)
            { MessageBox.Show(RebarNative.DecodeString(23, 7, 312219672, 1)); state.Project.SelectedIndex = state.inputDataPage; state.txtKirLen.Focus(); state.txtKirLen.SelectAll(); return false; }
            state.PrFrap.KirGonyeHx = TLI.getReal(KirGonyeHxBox);
            if (state.PrFrap.KirGonyeHx < state.Units * 5.0)
            { MessageBox.Show("Mesafesi hatalı"); state.Project.SelectedIndex = state.inputDataPage; KirGonyeHxBox.Focus(); KirGonyeHxBox.SelectAll(); return false; }
            state.PrFrap.KirFirkHx = TLI.getReal(state.txtKirFirkHx);
            if (state.PrFrap.KirFirkHx < state.Units * 5.0)
            { MessageBox.Show("Mesafesi hatalı"); state.Project.SelectedIndex = state.inputDataPage; state.txtKirFirkHx.Focus(); state.txtKirFirkHx.SelectAll(); return false; }
            LayName.SetRoundCorners(state.PrFrap, state.chkRound.Checked, 'ğ', 323);
            DatabaseHelper.SetProjectValue(state.PrFrap, TLI.getReal(state.txtOffset), 105, 80);
            if (LayName.GetProjectValue(state.PrFrap, 532, 'ɪ') < 0)
            { MessageBox.Show(RebarNative.DecodeString(27, 4, 312219675, 28)); state.Project.SelectedIndex = state.manuelPage; state.txtOffset.Focus(); state.txtOffset.SelectAll(); return false; }
            // The selected unit index picks the divisor applied to UF. For UF = 1, index 0 gives
            // 100, index 1 gives 1000 and index 2 gives 1.
            double[] factors = { 0.01, 0.001, 1.0 };
            b = state.cmbDbUnit.SelectedIndex;
            // The combo index is used directly as the array index and is not clamped here.
            state.PrFrap.DbUnitFactor = state.PrFrap.UF / factors[b];
            b = state.cmbUnit.SelectedIndex;
            LayName.ApplyProjectSettings(state.PrFrap, state.PrFrap.UF / factors[b], 857, 779);
            RebarNative.SetProjectIndices(state.PrFrap, TLI.getInt(state.txtAder1), 271, 262);
            // This checks the value stored on the previous line, so the setter must come first.
            // Values below 20 are rejected, the same lower bound used for the other Ader fields.
            if (ABlock.GetAderValue(state.PrFrap, 629, 562) < 20)
            { MessageBox.Show(RebarNative.DecodeString(25, 2, 312219677, 11)); state.Project.SelectedIndex = state.inputDataPage; state.txtAder1.Focus(); state.txtAder1.SelectAll(); return false; }
            dpDimStyle.SetProjectIndices(state.PrFrap, TLI.getInt(ernBox), 737, 'ˋ');
            if (ABlock.GetAderValue(state.PrFrap, 999, 943) < 20)
            { MessageBox.Show(RebarNative.DecodeString(9, 6, 312219673, 18)); state.Project.SelectedIndex = state.inputDataPage; ernBox.Focus(); ernBox.SelectAll(); return false; }
            RebarNative.SetProjectIndices(state.PrFrap, TLI.getInt(state.txtAder2), 880, 890);
            if (StringTables.GetAderValue(state.PrFrap, 719, 716) < 20)
            { MessageBox.Show(RebarNative.DecodeString(25, 7, 312219672, 19)); state.Project.SelectedIndex = state.inputDataPage; state.txtAder2.Focus(); state.txtAder2.SelectAll(); return false; }
            state.PrFrap.AderU_1 = TLI.getInt(state.txtAderU1);
            if (state.PrFrap.AderU_1 < 20)
            { MessageBox.Show(RebarNative.DecodeString(13, 4, 312219675, 23)); state.Project.SelectedIndex = state.inputDataPage; state.txtAderU1.Focus(); state.txtAderU1.SelectAll(); return false; }
            state.PrFrap.AderA_1 = TLI.getInt(PasPayKolAltBox);
            if (state.PrFrap.AderA_1 < 20)
            { MessageBox.Show(RebarNative.DecodeString(23, 8, 312219671, 1)); state.Project.SelectedIndex = state.inputDataPage; PasPayKolAltBox.Focus(); PasPayKolAltBox.SelectAll(); return false; }
            state.PrFrap.AltIlAl = TLI.getReal(altIlAlBox);
            // Only an upper bound of 4 is enforced, so zero or negative openings pass this check.
            if (state.PrFrap.AltIlAl > 4)
            { MessageBox.Show("Alt il açıklığı hatalı"); state.Project.SelectedIndex = state.inputDataPage; altIlAlBox.Focus(); altIlAlBox.SelectAll(); return false; }
            state.PrFrap.UstIlAl = TLI.getReal(ustIlAlBox);
            if (state.PrFrap.UstIlAl > 4)
            { MessageBox.Show("Üst il açıklığı hatalı"); state.Project.SelectedIndex = state.inputDataPage; ustIlAlBox.Focus(); ustIlAlBox.SelectAll(); return false; }
            LayName.ApplyProjectSettings(state.PrFrap, TLI.getReal(PozLblSclBox), 630, 549);
            // Zero is rejected as well as negatives, because the check uses <= 0.
            if (LayName.GetProjectValue(state.PrFrap, 939, 'ϗ') <= 0)
            { MessageBox.Show(RebarNative.DecodeString(15, 2, 312219677, 8)); state.Project.SelectedIndex = zoomLevel; PozLblSclBox.Focus(); PozLblSclBox.SelectAll(); return false; }
            state.PrFrap.BkmTxtHt = TLI.getReal(BkmTxtHtBox);
            // The text height is measured against Units, not as an absolute value. With Units 1
            // the minimum is 0.7, and with Units 10 a height of 6 gives 0.6 and is rejected.
            if (state.PrFrap.BkmTxtHt / state.Units < 0.7)
            { MessageBox.Show("Bükümlerin üst yada alt karakterleri cizilemiyor. Sebep: Yazı yüksekliği masa ölçeğine göre ölçekli değerden küçük. Masa ölçeğini yada yüksekliğini artırmanız gerekmektedir"); state.Project.SelectedIndex = zoomLevel; BkmTxtHtBox.Focus(); BkmTxtHtBox.SelectAll(); return false; }
            state.PrFrap.KirNameTxtHt = TLI.getReal(state.txtKirNameTxtHt);
            if (state.PrFrap.KirNameTxtHt / state.Units < 0.7)
            { MessageBox.Show("Etriyelerin üst yada alt isimleri cizilemiyor. Sebep: Yazı yüksekliği masa ölçeğine göre ölçekli değerden küçük. Masa ölçeğini yada yüksekliğini artırmanız gerekmektedir"); state.Project.SelectedIndex = state.manuelPage; state.txtKirNameTxtHt.Focus(); state.txtKirNameTxtHt.SelectAll(); return false; }
            state.PrFrap.ColNameTxtHt = TLI.getReal(colNameTextBox);
            if (state.PrFrap.ColNameTxtHt / state.Units < 0.7)
            { MessageBox.Show("Ç.B.E.T. isimleri cizilemiyor. Sebep: Yazı yüksekliği masa ölçeğine göre ölçekli değerden küçük. Masa ölçeğini yada yüksekliğini artırmanız gerekmektedir"); state.Project.SelectedIndex = state.manuelPage; colNameTextBox.Focus(); colNameTextBox.SelectAll(); return false; }
            // The entered value is stored multiplied by 10, so an entry of 0.25 becomes 2.5. An
            // empty or zero entry ends up at zero and is rejected below.
            state.PrFrap.BalonScale = TLI.getReal(BalonScaleBox) * 10.0;
            if (state.PrFrap.BalonScale <= 0)
            { MessageBox.Show("Balon ölçek eksik giriliyor"); state.Project.SelectedIndex = zoomLevel; BalonScaleBox.Focus(); BalonScaleBox.SelectAll(); return false; }
            state.PrFrap.RndVals = ProjectGlobals.Doubles2Rnds(RandomValues);
            System.Object/*string*/ o = state.cmbMG.Text;
            // The text is rejected when it is not a string or when it equals one fixed decoded
            // string. Only a value that passes is copied into MGYuv.
            if (o is string == false || o as string == RebarNative.DecodeString(15, 4, 312221389, 14))
            { MessageBox.Show("Çelik adı hatalı"); state.Project.SelectedIndex = state.inputDataPage; state.cmbMG.Focus(); state.cmbMG.SelectAll(); return false; }
            state.PrFrap.MGYuv = o as string;
            state.PrFrap.useSmallVal4Ader = state.chkSmallVal.Checked;
            state.PrFrap.useGovDesc = state.chkGov.Checked;
            state.PrFrap.useUilDesc = monDescCheck.Checked; state.PrFrap.useAilDesc = state.chkAil.Checked;
            state.PrFrap.useMonDesc = state.chkMon.Checked;
            state.PrFrap.useAckDesc = state.chkAck.Checked;
            state.PrFrap.useKirEtrL = kirEtrLCheck.Checked; state.PrFrap.useFirAlt = state.chkFirAlt.Checked;
            state.PrFrap.useFirKonsol = enabledCheck.Checked;
            state.PrFrap.ShowBkmTxt = showBkmTxtCheck.Checked; state.PrFrap.ShowSingleBkm = showSingleBkmCheck.Checked; state.PrFrap.AraOku = araOkuCombo.SelectedIndex;
            state.PrFrap.EtrBos = TLI.getReal(EtrBosBox);
            // Zero is allowed for the gap and the two widths below; only negative values fail.
            if (state.PrFrap.EtrBos < 0)
            { MessageBox.Show("Bosluk degeri hatalı", "Amplitüd değerlerinde ifade edilen değerin boş bırakılamayacağını unutmayınız"); state.Project.SelectedIndex = state.inputDataPage; EtrBosBox.SelectAll(); EtrBosBox.Focus(); return false; }
            state.PrFrap.DblEtrWd = TLI.getReal(DblEtrWdBox);
            if (state.PrFrap.DblEtrWd < 0)
            { MessageBox.Show("Genişliği hatalı", "Çift dilli etriyelerde ifade edilen tüm değerlerin boş bırakılamayacağını unutmayınız"); state.Project.SelectedIndex = state.inputDataPage; DblEtrWdBox.SelectAll(); DblEtrWdBox.Focus(); return false; }
            state.PrFrap.TrpEtrWd = TLI.getReal(state.txtFirkatA);
            if (state.PrFrap.TrpEtrWd < 0)
            { MessageBox.Show("Genişliği hatalı", "Prizmatik etriyelerde ifade edilen tüm değerlerin boş bırakılamayacağını unutmayınız"); state.Project.SelectedIndex = state.inputDataPage; state.txtFirkatA.SelectAll(); state.txtFirkatA.Focus(); return false; }
            state.PrFrap.EtrAra1 = TLI.getReal(EtrAra1Box);
            // The base spacing must be at least 5 × Units, for example 5 for Units 1.
            if (state.PrFrap.EtrAra1 / state.Units < 5)
            { MessageBox.Show("Baz aralığı hatalı", StringTables.DecodeString(1776710657, '\u0016', 3, null)); state.Project.SelectedIndex = state.inputDataPage; EtrAra1Box.SelectAll(); EtrAra1Box.Focus(); return false; }
            state.PrFrap.EtrAra2Min = TLI.getReal(state.txtEtrAra2Min);
            if (state.PrFrap.EtrAra2Min < 0)
            { MessageBox.Show("Aralık hatalı", StringTables.DecodeString(1776710656, '@', 2, null)); state.Project.SelectedIndex = state.inputDataPage; state.txtEtrAra2Min.SelectAll(); state.txtEtrAra2Min.Focus(); return false; }
            state.PrFrap.EtrAra2 = TLI.getReal(state.txtEtrAra2);
            // The secondary spacing may not be smaller than the main spacing. EtrAra1 has already
            // passed its own check above, so the comparison uses a validated value.
            if (state.PrFrap.EtrAra2 < state.PrFrap.EtrAra1)
            { MessageBox.Show("Aralık, ana aralıktan küçük olamaz!", StringTables.DecodeString(1776710659, '\u0092', 1, null)); state.Project.SelectedIndex = state.inputDataPage; state.txtEtrAra2.SelectAll(); state.txtEtrAra2.Focus(); return false; }
            state.PrFrap.useCirH = circleHorizontalCheck.Checked; state.PrFrap.useCirV = state.chkDusey.Checked;
            // radDouble1 maps to 2 and radDouble2 maps to 1. When neither is checked, the value is
            // also 2.
            if (state.radDouble1.Checked) state.PrFrap.DblEtrType = 2;
            else if (state.radDouble2.Checked) state.PrFrap.DblEtrType = 1;
            else state.PrFrap.DblEtrType = 2;
            state.PrFrap.useKirGonyeHx = kirGonyeCheck.Checked; state.PrFrap.useKirFirHx = state.chkDusKirHx.Checked;
            return true;
        }
    }
}
