/*
 * Handles an edit to one cell of the beam grid. ValidateAndSaveRow checks two preconditions, reads
 * the edited value by column index, stores it in SelectedKiris, normalizes the cell and then
 * redraws the seat images. Seat-type edits in columns 1 and 2 call UpdateAksSelection and
 * UpdateRightSide. When AutoFill is on, those two choose left and right axis names from aksList
 * and write them to both SelectedKiris and the grid, raising axisSettings.Updating around their
 * grid writes. HasMatchingAks tests whether a given name is among the aksList entries that match
 * the main axis.
 */
using LANTAVO.Main;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Braviro.Acad;


namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {

        /// <summary>
        /// h is the grid column index and b is the row index, as the Grid[h, b] indexer shows. If
        /// either precondition fails, the method returns false before SelectedKiris is touched.
        /// Otherwise it returns true, even for column numbers with no case in the switch (5, 10 and
        /// above 11); those only trigger the redraw.
        /// </summary>
        private bool ValidateAndSaveRow(int b, int h)
        {
            // With nothing selected in axisComboBox2, every edit is rejected before any cell is
            // read.
            if (KirisMessages.GetSelectedItem(axisComboBox2, 'Ǵ', 386) == null)
            {
                KirisHelper.ShowMessageBox(cmdKiris.DecodeString(null, 'F', 660539731, 2), cmdKiris.DecodeString(null, 'B', 660540269, 6), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 270, 343);
                return false;
            }

            // For any column after the first, the row must already have a value in the named cell.
            // If it does not, the row is removed from the grid and false is returned.
            if (h > 0 && BeamPrompts.GetCellValue(GetGridCell(axisSettings.Grid, LookupCachedString(26550674, typeof(KirisForm), 0), b, 183, 140), 946, 969) == null)
            {
                KirisHelper.ShowMessageBox(LookupCachedString(26552419, typeof(ElevationFontKey), 0), cmdKiris.DecodeString(null, '¨', 660540264, 3), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 138, 211);
                BeamPrompts.RemoveRowAt(fEtriye.GetRows(axisSettings.Grid, 'Ǉ', 384), b, '̤', '̬');
                return false;
            }

            string değerSapma;

            // If reading or converting the edited cell throws, a cached fallback string is used,
            // so the switch below always has a value to work with.
            try
            {
                değerSapma = fCopyMainAxis.ToStringOrNull(BeamPrompts.GetCellValue(Section.GetCellAt(axisSettings.Grid, h, b, '˶', 'ˊ'), 740, 671), 527, 539);
            }
            catch
            {
                değerSapma = LookupCachedString(26551019, typeof(Section.BlockHost), 2);
            }

            string değerHatve;

            if (axisSettings.AutoFill)
            {
                // With AutoFill on, the row's tag is ignored and a fixed cached string is used
                // instead.
                değerHatve = LookupCachedString(26551021, typeof(Resources2.CharTable), 4);
            }
            else
            {
                // Otherwise the value comes from the row's tag, which holds the last name case 0
                // accepted; a rejected edit restores the cell to it.
                değerHatve = fCopyMainAxis.ToStringOrNull(fEtriye.GetBandTag(ControlHelpers.GetRowAt(fEtriye.GetRows(axisSettings.Grid, 'ɞ', 537), b, 'Ϸ', 982), 259, 'ĥ'), 996, 1008);
            }

            string metin;

            switch (h)
            {
                case 0:
                    // The entered text goes through ToUpperText and is written back to the cell
                    // before AddKirisEntry or AddItem sees it.
                    değerSapma = KirisMessages.ToUpperText(değerSapma, 549, 'ȹ');
                    PointListHelper.SetCellValue(Section.GetCellAt(axisSettings.Grid, h, b, 'ɛ', 'ɧ'), değerSapma, 916, 'Ι');

                    // When AddKirisEntry accepts the name, the row's tag is set to it. The other
                    // named cells are then filled from SelectedKiris (BenzerAdet, b, h and Elev)
                    // plus one fixed cached string, all read right after AddKirisEntry returns.
                    if (AddKirisEntry(değerSapma, b))
                    {
                        fEtriye.SetBandTag(ControlHelpers.GetRowAt(fEtriye.GetRows(axisSettings.Grid, 'ɫ', 556), b, '\u0090', 177), değerSapma, 505, 'Ƿ');
                        PointListHelper.SetCellValue(BeamPrompts.GetCellByName(GetRowCells(ControlHelpers.GetRowAt(fEtriye.GetRows(axisSettings.Grid, 'W', 16), b, 'Ɩ', 439), 648, 739), LookupCachedString(26552081, typeof(ElevationFontKey), 1), 'ø', '²'), SelectedKiris.BenzerAdet.ToString(), 1018, 'Ϸ');
                        PointListHelper.SetCellValue(BeamPrompts.GetCellByName(GetRowCells(ControlHelpers.GetRowAt(fEtriye.GetRows(axisSettings.Grid, 'Ʌ', 514), b, 'v', 87), 203, 160), cmdKiris.DecodeString(null, 'l', 660539739, 5), 'ƒ', 'ǘ'), SelectedKiris.b.ToString(), 366, 'ţ');
                        PointListHelper.SetCellValue(BeamPrompts.GetCellByName(GetRowCells(ControlHelpers.GetRowAt(fEtriye.GetRows(axisSettings.Grid, 'ł', 261), b, 'ʬ', 653), 409, 498), LookupCachedString(26550641, typeof(KirisMessages), 3), '˛', 'ʑ'), SelectedKiris.h.ToString(), 788, '̙');
                        PointListHelper.SetCellValue(GetGridCell(axisSettings.Grid, cmdKiris.DecodeString(null, '¾', 660541148, 0), b, 817, 778), fCopyMainAxis.FormatElevation(SelectedKiris.Elev, 609, 'ȟ'), 308, 'Ĺ');
                        PointListHelper.SetCellValue(GetGridCell(axisSettings.Grid, LookupCachedString(26552066, typeof(DimStyleSourceB), 8), b, 986, 993), LookupCachedString(26552114, typeof(ElevationFontKey), 3), 284, 'đ');
                    }
                    else if (axisSettings.AutoFill)
                    {
                        // The name was rejected and AutoFill is on, so the cell is overwritten
                        // with a fixed cached string.
                        PointListHelper.SetCellValue(Section.GetCellAt(axisSettings.Grid, h, b, 'Ȥ', 'Ș'), LookupCachedString(26551022, typeof(fBar), 7), 464, 'ǝ');
                    }
                    else if (AddItem(değerHatve, değerSapma))
                    {
                        // AddItem succeeded, so the tag now holds the new name and becomes the
                        // value a later rejected edit reverts to.
                        fEtriye.SetBandTag(ControlHelpers.GetRowAt(fEtriye.GetRows(axisSettings.Grid, 'Ɇ', 513), b, 'ΐ', 945), değerSapma, 735, 'ˑ');
                    }
                    else
                    {
                        // AddItem failed, so the cell reverts to the previous name taken from the
                        // tag.
                        PointListHelper.SetCellValue(Section.GetCellAt(axisSettings.Grid, h, b, '̼', '̀'), değerHatve, 610, 'ɯ');
                    }
                    break;
                case 1:
                    // Columns 1 and 2 set the left and right seat types. The follow-up helpers may
                    // then overwrite axis cells, and for column 1 the right seat type as well.
                    SelectedKiris.MesnL = ParseSeatType(fCopyMainAxis.ToStringOrNull(BeamPrompts.GetCellValue(Section.GetCellAt(axisSettings.Grid, h, b, 'ʪ', 'ʖ'), 7, 124), 500, 480));
                    UpdateAksSelection(b);
                    break;
                case 2:
                    SelectedKiris.MesnR = ParseSeatType(fCopyMainAxis.ToStringOrNull(BeamPrompts.GetCellValue(Section.GetCellAt(axisSettings.Grid, h, b, 'h', 'T'), 273, 362), 365, 377));
                    UpdateRightSide(b);
                    break;
                case 3:
                    // TryLoadAxis can replace değerSapma through ref. The cell is written with the
                    // resulting value whether or not the call succeeds, but SelectedKiris.AksL
                    // changes only on success.
                    if (TryLoadAxis(b, Dir.Left, ref değerSapma))
                    {
                        SelectedKiris.AksL = değerSapma;
                    }

                    PointListHelper.SetCellValue(GetGridCell(axisSettings.Grid, LookupCachedString(26550502, typeof(AxisNameMatcher), 6), b, 769, 826), değerSapma, 451, 'ǎ');
                    break;
                case 4:
                    // Same as column 3 for the right end. Here the cell is written through the
                    // grid indexer directly.
                    if (TryLoadAxis(b, Dir.Right, ref değerSapma))
                    {
                        SelectedKiris.AksR = değerSapma;
                    }

                    axisSettings.Grid[LookupCachedString(26550511, typeof(Section.DemirPredicates), 7), b].Value = değerSapma;
                    break;
                case 6:
                    // Numeric columns are parsed with getNumeric and the parsed value is written
                    // back, so the cell shows the normalized number rather than the raw text. A
                    // cleared cell (null) reads as 0.
                    metin = fCopyMainAxis.ToStringOrNull(axisSettings.Grid[h, b].Value, 527, 539);
                    SelectedKiris.Elev = Braviro.Acad.XStr.getNumeric(metin);
                    axisSettings.Grid[h, b].Value = SelectedKiris.Elev;
                    break;
                case 7:
                    // Columns 7 to 9 follow the column 6 pattern for SelectedKiris.b, h and L.
                    metin = fCopyMainAxis.ToStringOrNull(axisSettings.Grid[h, b].Value, 527, 539);
                    SelectedKiris.b = Braviro.Acad.XStr.getNumeric(metin);
                    axisSettings.Grid[h, b].Value = SelectedKiris.b;
                    break;
                case 8:
                    metin = fCopyMainAxis.ToStringOrNull(axisSettings.Grid[h, b].Value, 527, 539);
                    SelectedKiris.h = Braviro.Acad.XStr.getNumeric(metin);
                    axisSettings.Grid[h, b].Value = SelectedKiris.h;
                    break;
                case 9:
                    metin = fCopyMainAxis.ToStringOrNull(axisSettings.Grid[h, b].Value, 527, 539);
                    SelectedKiris.L = Braviro.Acad.XStr.getNumeric(metin);
                    axisSettings.Grid[h, b].Value = SelectedKiris.L;
                    break;
                case 11:
                    // The cast assumes the named cell is a DataGridViewCheckBoxCell. A null value
                    // leaves useSection unchanged.
                    DataGridViewCheckBoxCell c = (DataGridViewCheckBoxCell)axisSettings.Grid[LookupCachedString(26552122, typeof(DimStyleSourceB), 5), b];
                    if (c.Value != null)
                    {
                        SelectedKiris.useSection = (bool)c.Value;
                    }
                    break;
            }

            // Runs after every accepted edit, including columns with no case.
            DrawSeatImages();
            return true;
        }



        /// <summary>
        /// Acts only when AutoFill is on. It lists the axes that match the main axis, ordered by
        /// AksIndexOf, and picks names from the start of that list according to the left seat type.
        /// Any candidate for which FindKiris returns true is skipped.
        /// </summary>
        private void UpdateAksSelection(int b)
        {
            if (axisSettings.AutoFill == false) return;

            var hGösterim = SelectedKiris.MesnL;
            OturmaTipi? sağTip = null;
            string solDeğer = null;
            string sağDeğer = null;

            List<CAks> aksVarliklar = aksList.Where(MatchesMainAxis).OrderBy(Selectors.Instance.AksIndexOf).ToList();

            // Console case: the left end gets a fixed cached string and the first axis goes to the
            // right end. The right seat type becomes Right when there are two or more axes,
            // otherwise Console. For example, with axes A1 and A2 and FindKiris false for A1, the
            // right end is A1 and the type is Right.
            if (hGösterim == OturmaTipi.Console)
            {
                solDeğer = LookupCachedString(26552973, typeof(KirisHelper), 6);
                string ilkAks = aksVarliklar[0].Name;

                if (!FindKiris(axisSettings.MainAxis, ilkAks))
                {
                    sağDeğer = ilkAks;
                    sağTip = aksVarliklar.Count > 1 ? OturmaTipi.Right : OturmaTipi.Console;
                }
            }
            else if (hGösterim == OturmaTipi.Left)
            {
                // Left case: the first axis becomes the left end unless FindKiris returns true for
                // it. The right seat type is not changed in this branch.
                string ilkAks = aksVarliklar[0].Name;
                solDeğer = FindKiris(axisSettings.MainAxis, ilkAks) ? null : ilkAks;

                // The right axis is the second matching axis; with only one, the right end is left
                // as it is.
                string ikinciAks = aksVarliklar.Count > 1 ? aksVarliklar[1].Name : null;
                sağDeğer = ikinciAks == null || FindKiris(axisSettings.MainAxis, ikinciAks) ? null : ikinciAks;
            }

            // Updating stays raised for all of the grid writes below and is lowered only after the
            // last one.
            axisSettings.Updating = true;

            // Only the Console branch sets a new right seat type; when it does, the right seat
            // combo cell is refilled with that type.
            if (sağTip.HasValue)
            {
                SelectedKiris.MesnR = sağTip.Value;
                FillSeatingCombo((DataGridViewComboBoxCell)GetGridCell(axisSettings.Grid, cmdKiris.DecodeString(null, 'P', 660541200, 4), b, 961, 1018), sağTip.Value);
            }

            // A null name leaves the matching end of SelectedKiris and its cell as they were.
            if (solDeğer is string)
            {
                SelectedKiris.AksL = solDeğer;
                PointListHelper.SetCellValue(GetGridCell(axisSettings.Grid, LookupCachedString(26550504, typeof(Selectors), 8), b, 380, 327), solDeğer, 725, '˘');
            }

            if (sağDeğer is string)
            {
                SelectedKiris.AksR = sağDeğer;
                GetGridCell(axisSettings.Grid, LookupCachedString(26550496, typeof(fBar), 8), b, 378, 321).Value = sağDeğer;
            }

            axisSettings.Updating = false;
        }

        /// <summary>
        /// Right-end counterpart, called after the right seat type changes and only with AutoFill
        /// on. Axes are filtered with MatchesMainAxisAlt and ordered by AksIndexOfChecked. For
        /// Right, the last axis is used unless FindKiris returns true for it; for Console, a fixed
        /// cached string is used. Any other type writes nothing.
        /// </summary>
        private void UpdateRightSide(int b)
        {
            if (axisSettings.AutoFill == false) return;

            string değer = null;
            var hGösterim = SelectedKiris.MesnR;
            List<CAks> aksVarliklar = aksList.Where(MatchesMainAxisAlt).OrderBy(Selectors.Instance.AksIndexOfChecked).ToList();

            if (hGösterim == OturmaTipi.Right)
            {
                if (!FindKiris(axisSettings.MainAxis, aksVarliklar.Last().Name))
                {
                    değer = aksVarliklar.Last().Name;
                }
            }
            else if (hGösterim == OturmaTipi.Console)
            {
                değer = LookupCachedString(26552975, typeof(fBar), 4);
            }

            axisSettings.Updating = true;

            if (değer is string)
            {
                SelectedKiris.AksR = değer;
                PointListHelper.SetCellValue(GetGridCell(axisSettings.Grid, LookupCachedString(26550510, typeof(Section), 6), b, 27, 32), değer as string, 390, 'Ƌ');
            }

            axisSettings.Updating = false;
        }

        /// <summary>
        /// Builds an AxisNameChecker bound to this form and the given name, then filters aksList
        /// with MatchesMainAxisDefault. Returns true when MatchesNameExpected holds for at least
        /// one filtered axis, and false when the filtered list is empty.
        /// </summary>
        private bool HasMatchingAks(string b)
        {
            bool diziVarmi = false;

            AxisNameChecker arama = new AxisNameChecker();
            arama.Owner = this;
            arama.ExpectedName = b;

            var a = aksList.Where(arama.MatchesMainAxisDefault).ToList();

            if (a.FindIndex(arama.MatchesNameExpected) >= 0) { diziVarmi = true; }

            return diziVarmi;
        }
    }
}
