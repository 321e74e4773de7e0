/*
 * Lets the user load CDemir objects from the drawing, filter them on one field with a match mode,
 * then highlight the matches and optionally draw a line from each match's label to a picked point.
 * Picking fills Demirs through Poz. Choosing a field in lstFields sets enmSearch, rebuilds the
 * match-mode list and, for three fields, fills the value combo with the distinct values found.
 * Each change of match mode or value stores enmMatch and Value and calls doSelect, which runs one
 * filter method that sets DemirsSelected and shows a count. Apply closes the form and then acts on
 * DemirsSelected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;

using Braviro.Acad;

using System.Collections.Generic;
using App.Icons;



namespace LANTAVO.Main
{
    public partial class PositionFinderForm : Form
    {
        /// <summary>
        /// Source list that every filter reads; Poz fills it in place and doValueChecked clears it,
        /// so it is created once in the constructor and never replaced.
        /// </summary>
        private List<CDemir> Demirs;
        /// <summary>
        /// Null means nothing is selected, and onApplyClick then does nothing. Otherwise it holds
        /// either Demirs itself or a deferred LINQ query over Demirs, so the query is run again on
        /// each use and sees whatever Demirs holds at that moment.
        /// </summary>
        private IEnumerable<CDemir> DemirsSelected;
        /// <summary>
        /// Holds the lstFields index cast to SearchField; None (-1) until a field is chosen, and
        /// the text and combo handlers stop early while it is None.
        /// </summary>
        private SearchField enmSearch;
        private MatchMode enmMatch;
        /// <summary>
        /// Typed as object because it comes either from the text box or from the selected combo
        /// item; each filter converts it to the type of the field it compares.
        /// </summary>
        private object Value;
        /// <summary>
        /// Set only while onSelectClick changes cbSource itself, so that doValueChecked does not
        /// clear the list that has just been picked.
        /// </summary>
        private bool isSelecting;
        /// <summary>
        /// Six match-mode captions whose positions match the MatchMode values 0 to 5; fillLBox
        /// copies them into cbSearch, so a cbSearch index casts straight to MatchMode.
        /// </summary>
        private static readonly string[] matchTexts;
        private ListBox lstFields;
        private ComboBox cbSource;
        private Label lblTitle;
        private Button btnPick;
        private Label lblMode;
        private ComboBox cbSearch;
        private TextBox tbSearch;
        private Button btnApply;
        private Label lblStatus;
        private fChangeProp.FormControls formControls;

        static PositionFinderForm()
        {
            matchTexts = new string[]
            {
                TableTemplate.DecodeString(963054376, null, 3),
                TableTemplate.DecodeString(963054380, null, 3),
                TableTemplate.DecodeString(963054380, null, 8),
                TableTemplate.DecodeString(963051778, null, 6),
                TableTemplate.DecodeString(963054365, null, 5),
                TableTemplate.DecodeString(963054363, null, 4)
            };
        }

        /// <summary>
        /// Demirs starts empty and enmSearch starts at None, so no filter runs before a field is
        /// picked. InsertPoint gets a default from OriginPoint, which onPickPointClick also falls
        /// back to on a cancelled prompt.
        /// </summary>
        public PositionFinderForm()
        {
            formControls = new fChangeProp.FormControls();
            Demirs = new List<CDemir>();
            enmSearch = SearchField.None;
            Point3d p = BlockPlacementJig.OriginPoint(644, 667);
            formControls.InsertPoint = p;
            initializeComponents();
        }

        /// <summary>
        /// Gathers the object id of each selected CDemir into one ObjectIdCollection and passes the
        /// whole set to Pick.highlight in a single call. It enumerates DemirsSelected, so the
        /// caller must already have checked it for null.
        /// </summary>
        private void goHighlight()
        {
            ObjectIdCollection ids = new ObjectIdCollection();
            foreach (CDemir d in DemirsSelected)
                LayProp.AddObjectId(ids, d.Id, 'Ⱦ', 580);
            Pick.highlight(ids);
        }

        /// <summary>
        /// Draws one line per selected CDemir, from the point returned for its bar label to the
        /// shared InsertPoint. With three matches that makes three lines, all meeting at the same
        /// point.
        /// </summary>
        private void goDimension()
        {
            foreach (CDemir v in DemirsSelected)
            {
                Utils.addLine(Utils.getBarLabelTexPoint(v.Id), formControls.InsertPoint, RebarNative.DecodeString(30, 0, 312221389, 24));
            }
        }

        /// <summary>
        /// Clears the selection first, so a match mode a filter has no case for leaves it null. The
        /// list index chooses the field: 0 filters PozNo, 1 QtyRep, 2 Qty, 3 Dia, 4 gap text, 5
        /// Note, 6 AvLen, 7 GrpAdet, 8 RevNo and 9 DemIsmi. Calling Count() runs the deferred query
        /// once to build the label text.
        /// </summary>
        private void doSelect()
        {
            DemirsSelected = null;
            switch (enmSearch)
            {
                case SearchField.Revision: filterPozNo(); break;
                case SearchField.Name: filterQtyRep(); break;
                case SearchField.GroupCount: filterQty(); break;
                case SearchField.Note: filterDia(); break;
                case SearchField.Diameter: filterGapText(); break;
                case SearchField.Position: filterNote(); break;
                case SearchField.Quantity: filterLen(); break;
                case SearchField.QuantityRepeat: filterGrpAdet(); break;
                case SearchField.AvLength: filterRevNo(); break;
                case SearchField.GapText: filterName(); break;
                default:
                    break;
            }
            formControls.UnitLabel.Text = DemirsSelected == null
                ? RebarNative.DecodeString(29, 7, 312221243, 7)
                : BalonJig.FormatString(EtikTip.DecodeString(11L, 3, 1548108361, typeof(DatabaseHelper)), (object)DemirsSelected.Count(), 651, 714);
        }

        /// <summary>
        /// Handles only Equal, NoFilter and Contains. Equal compares DemIsmi through
        /// fProject.CompareStrings and keeps results equal to zero. Contains uses
        /// FlagState.WildcardMatch. NotEqual, Greater and Less leave the selection null.
        /// </summary>
        private void filterName()
        {
            string name = BalonJig.ConvertToText(Value, 455, 'ƥ');
            switch (enmMatch)
            {
                case MatchMode.Equal:
                    DemirsSelected = from s in Demirs where fProject.CompareStrings(s.DemIsmi, name, true, 121, 57) == 0 select s;
                    break;
                case MatchMode.NoFilter:
                    DemirsSelected = Demirs;
                    break;
                case MatchMode.Contains:
                    DemirsSelected = from s in Demirs where FlagState.WildcardMatch(s.DemIsmi, name, false, 800, 783) select s;
                    break;
            }
        }

        /// <summary>
        /// Follows the same pattern as the other integer filters: Value is converted to int once,
        /// and each mode compares RevNo against it. Contains has no case here, so it leaves the
        /// selection null.
        /// </summary>
        private void filterRevNo()
        {
            int revision = CLabel.ToInt(Value, 137, '¿');
            switch (enmMatch)
            {
                case MatchMode.Equal:
                    DemirsSelected = from s in Demirs where s.RevNo == revision select s;
                    break;
                case MatchMode.NotEqual:
                    DemirsSelected = from s in Demirs where s.RevNo != revision select s;
                    break;
                case MatchMode.Greater:
                    DemirsSelected = from s in Demirs where s.RevNo > revision select s;
                    break;
                case MatchMode.Less:
                    DemirsSelected = from s in Demirs where s.RevNo < revision select s;
                    break;
                case MatchMode.NoFilter:
                    DemirsSelected = Demirs;
                    break;
            }
        }

        private void filterGrpAdet()
        {
            int groupCount = CLabel.ToInt(Value, 356, 'Œ');
            switch (enmMatch)
            {
                case MatchMode.Equal:
                    DemirsSelected = from s in Demirs where s.GrpAdet == groupCount select s;
                    break;
                case MatchMode.NotEqual:
                    DemirsSelected = from s in Demirs where s.GrpAdet != groupCount select s;
                    break;
                case MatchMode.Greater:
                    DemirsSelected = from s in Demirs where s.GrpAdet > groupCount select s;
                    break;
                case MatchMode.Less:
                    DemirsSelected = from s in Demirs where s.GrpAdet < groupCount select s;
                    break;
                case MatchMode.NoFilter:
                    DemirsSelected = Demirs;
                    break;
            }
        }

        /// <summary>
        /// AvLen is compared as a double with plain operators, so Equal keeps a bar only when its
        /// value is exactly the converted input.
        /// </summary>
        private void filterLen()
        {
            double avLength = LANTAVO.DemMetraj.fBalon.ConvertToDouble(Value, 645, 691);
            switch (enmMatch)
            {
                case MatchMode.Equal:
                    DemirsSelected = from s in Demirs where s.AvLen == avLength select s;
                    break;
                case MatchMode.NotEqual:
                    DemirsSelected = from s in Demirs where s.AvLen != avLength select s;
                    break;
                case MatchMode.Greater:
                    DemirsSelected = from s in Demirs where s.AvLen > avLength select s;
                    break;
                case MatchMode.Less:
                    DemirsSelected = from s in Demirs where s.AvLen < avLength select s;
                    break;
                case MatchMode.NoFilter:
                    DemirsSelected = Demirs;
                    break;
            }
        }

        /// <summary>
        /// Works like filterName but on the Note field: Equal, NoFilter and Contains are the only
        /// modes handled.
        /// </summary>
        private void filterNote()
        {
            string noteText = BalonJig.ConvertToText(Value, 503, 'ƕ');
            switch (enmMatch)
            {
                case MatchMode.Equal:
                    DemirsSelected = from s in Demirs where fProject.CompareStrings(s.Note, noteText, true, 718, 654) == 0 select s;
                    break;
                case MatchMode.NoFilter:
                    DemirsSelected = Demirs;
                    break;
                case MatchMode.Contains:
                    DemirsSelected = from s in Demirs where FlagState.WildcardMatch(s.Note, noteText, false, 639, 592) select s;
                    break;
            }
        }

        /// <summary>
        /// The text used for each bar is GapTeX when it has a length above zero, and GapEx.Text
        /// otherwise; fillGapText uses the same rule, so combo entries line up with what is
        /// compared here. Greater, Less and Contains leave the selection null.
        /// </summary>
        private void filterGapText()
        {
            string gapText = MarkerNames.ToStringOf(Value, 944, '\u0382');
            switch (enmMatch)
            {
                case MatchMode.Equal:
                    // Example: a bar whose GapTeX is empty and whose GapEx.Text equals gapText is
                    // kept, because the empty GapTeX sends the check to GapEx.Text.
                    DemirsSelected = from s in Demirs where (RebarNative.GetStringLength(s.GapTeX, 724, 689) > 0 ? s.GapTeX : s.GapEx.Text) == gapText select s;
                    break;
                case MatchMode.NotEqual:
                    DemirsSelected = from s in Demirs where (RebarNative.GetStringLength(s.GapTeX, 418, 455) > 0 ? s.GapTeX : s.GapEx.Text) != gapText select s;
                    break;
                case MatchMode.NoFilter:
                    DemirsSelected = Demirs;
                    break;
            }
        }

        /// <summary>
        /// Converts Value to int and compares it with Dia; only Equal, NotEqual, Greater, Less and
        /// NoFilter are handled.
        /// </summary>
        private void filterDia()
        {
            int diameter = CLabel.ToInt(Value, 263, 'ı');
            switch (enmMatch)
            {
                case MatchMode.Equal:
                    DemirsSelected = from s in Demirs where s.Dia == diameter select s;
                    break;
                case MatchMode.NotEqual:
                    DemirsSelected = from s in Demirs where s.Dia != diameter select s;
                    break;
                case MatchMode.Greater:
                    DemirsSelected = from s in Demirs where s.Dia > diameter select s;
                    break;
                case MatchMode.Less:
                    DemirsSelected = from s in Demirs where s.Dia < diameter select s;
                    break;
                case MatchMode.NoFilter:
                    DemirsSelected = Demirs;
                    break;
            }
        }

        private void filterQty()
        {
            int quantity = CLabel.ToInt(Value, 149, '£');
            switch (enmMatch)
            {
                case MatchMode.Equal:
                    DemirsSelected = from s in Demirs where s.Qty == quantity select s;
                    break;
                case MatchMode.NotEqual:
                    DemirsSelected = from s in Demirs where s.Qty != quantity select s;
                    break;
                case MatchMode.Greater:
                    DemirsSelected = from s in Demirs where s.Qty > quantity select s;
                    break;
                case MatchMode.Less:
                    DemirsSelected = from s in Demirs where s.Qty < quantity select s;
                    break;
                case MatchMode.NoFilter:
                    DemirsSelected = Demirs;
                    break;
            }
        }

        private void filterQtyRep()
        {
            int quantityRepeat = CLabel.ToInt(Value, 761, 'ˏ');
            switch (enmMatch)
            {
                case MatchMode.Equal:
                    DemirsSelected = from s in Demirs where s.QtyRep == quantityRepeat select s;
                    break;
                case MatchMode.NotEqual:
                    DemirsSelected = from s in Demirs where s.QtyRep != quantityRepeat select s;
                    break;
                case MatchMode.Greater:
                    DemirsSelected = from s in Demirs where s.QtyRep > quantityRepeat select s;
                    break;
                case MatchMode.Less:
                    DemirsSelected = from s in Demirs where s.QtyRep < quantityRepeat select s;
                    break;
                case MatchMode.NoFilter:
                    DemirsSelected = Demirs;
                    break;
            }
        }

        /// <summary>
        /// Filters on PozNo, the field chosen by list index 0; Contains has no case, so it leaves
        /// the selection null.
        /// </summary>
        private void filterPozNo()
        {
            int positionNo = CLabel.ToInt(Value, 223, 'é');
            switch (enmMatch)
            {
                case MatchMode.Equal:
                    DemirsSelected = from s in Demirs where s.PozNo == positionNo select s;
                    break;
                case MatchMode.NotEqual:
                    DemirsSelected = from s in Demirs where s.PozNo != positionNo select s;
                    break;
                case MatchMode.Greater:
                    DemirsSelected = from s in Demirs where s.PozNo > positionNo select s;
                    break;
                case MatchMode.Less:
                    DemirsSelected = from s in Demirs where s.PozNo < positionNo select s;
                    break;
                case MatchMode.NoFilter:
                    DemirsSelected = Demirs;
                    break;
            }
        }

        /// <summary>
        /// Sets a status text, then lets Poz.PickDimensionEntities fill Demirs. Only on success
        /// does it replace the status with a count built from Demirs.Count; on failure the first
        /// text stays.
        /// </summary>
        private Boolean pickDimensions()
        {
            CStyle.SetControlText<string, Control>(lblStatus, RebarNative.DecodeString(26, 8, 312221236, 3), 607, 552);
            if (Poz.PickDimensionEntities(Demirs))
            {
                lblStatus.Text = BalonJig.FormatString(EtikTip.DecodeString(10L, 1, 1548108363, typeof(LocalizedLabels)), (object)Demirs.Count, 1000, 937);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same steps as pickDimensions, but fills Demirs through Poz.PickPozByType.
        /// The bool it returns decides how onSelectClick updates cbSource.
        /// </summary>
        private Boolean pickPozByType()
        {
            CStyle.SetControlText<string, Control>(lblStatus, RebarNative.DecodeString(25, 6, 312221242, 22), 842, 829);
            if (Poz.PickPozByType(Demirs))
            {
                lblStatus.Text = BalonJig.FormatString(EtikTip.DecodeString(13L, 2, 1548108360, typeof(PositionFinderForm)), (object)Demirs.Count, 719, 654);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the match modes and switches between text box and combo before anything else,
        /// so the input control is correct even when Demirs is empty. The combo is cleared every
        /// time and is filled only for indexes 4, 7 and 8, which filter on gap text, GrpAdet and
        /// RevNo.
        /// </summary>
        private void fillValues()
        {
            fillLBox();
            setValueInput();
            BlockPlacementJig.GetComboItems(formControls.UnitCombo, 995, 960).Clear();
            if (Demirs.Count <= 0)
                return;
            switch (enmSearch)
            {
                case SearchField.Diameter:
                    fillGapText();
                    break;
                case SearchField.QuantityRepeat:
                    fillLenGrp();
                    break;
                case SearchField.AvLength:
                    fillRevNo();
                    break;
            }
        }

        /// <summary>
        /// Grouping by RevNo and taking the first of each group adds each distinct revision once,
        /// in the order it first appears in Demirs. For revisions 2, 1, 2 the combo gets 2 and then
        /// 1.
        /// </summary>
        private void fillRevNo()
        {
            foreach (var v in from s in Demirs group s by s.RevNo into g select g.First())
            {
                BlockPlacementJig.GetComboItems(formControls.UnitCombo, 932, 903).Add(v.RevNo);
            };
        }
        /// <summary>
        /// Adds each distinct GrpAdet value once, so the user picks a group count from the values
        /// that exist.
        /// </summary>
        private void fillLenGrp()
        {
            foreach (var v in from s in Demirs group s by s.GrpAdet into g select g.First())
            {
                BlockPlacementJig.GetComboItems(formControls.UnitCombo, 863, 892).Add(v.GrpAdet);
            };
        }
        /// <summary>
        /// Groups on GapEx.Text but shows GapTeX when it is not empty, and it skips empty results
        /// so the combo never gets a blank entry.
        /// </summary>
        private void fillGapText()
        {
            string text;
            foreach (var v in from s in Demirs group s by s.GapEx.Text into g select g.First())
            {
                if (RebarNative.GetStringLength(v.GapTeX, 231, 130) > 0)
                    text = v.GapTeX;
                else
                    text = v.GapEx.Text;
                if (RebarNative.GetStringLength(text, 419, 454) > 0)
                    BlockPlacementJig.GetComboItems(formControls.UnitCombo, 468, 503).Add(text);
            }
        }

        /// <summary>
        /// The three combo-backed fields get the combo; every other field, None included, gets the
        /// free-text box.
        /// </summary>
        private void setValueInput()
        {
            bool useCombo = enmSearch == SearchField.Diameter
                || enmSearch == SearchField.QuantityRepeat
                || enmSearch == SearchField.AvLength;
            BalloonPlacementJig.SetControlVisible<Control>(tbSearch, !useCombo, 190, 203);
            formControls.UnitCombo.Visible = useCombo;
        }

        /// <summary>
        /// Always rebuilds cbSearch from all six captions, then removes index 5 (Contains) except
        /// for indexes 5 and 9. Those two run filterNote and filterName, the only filters that
        /// handle Contains.
        /// </summary>
        private void fillLBox()
        {
            int iItemCount = matchTexts.Count();
            BlockPlacementJig.GetComboItems(cbSearch, 927, 956).Clear();

            for (int intLoop = 0; intLoop < iItemCount; ++intLoop)
                BlockPlacementJig.GetComboItems(cbSearch, 306, 273).Add(matchTexts[intLoop]);
            if (enmSearch != SearchField.Position && enmSearch != SearchField.GapText)
                cbSearch.Items.RemoveAt(5);
        }

        private void onLoadMatchModes(object sender, EventArgs e)
        {
            fillLBox();
        }

        /// <summary>
        /// Index 0 starts a dimension pick right away. Any higher index clears Demirs and resets
        /// the status, unless the change came from onSelectClick while isSelecting is true. A
        /// negative index means nothing is selected, so nothing happens.
        /// </summary>
        private void doValueChecked(object sender, EventArgs e)
        {
            int n = CStyle.GetSelectedIndex<ListControl>(cbSource, 306, 331);
            if (n < 0)
                return;
            if (n == 0)
            {
                pickDimensions();
                return;
            }
            if (isSelecting)
                return;
            Demirs.Clear();
            lblStatus.Text = RebarNative.DecodeString(25, 5, 312221241, 18);
        }

        /// <summary>
        /// Calls on the form surround the pick. Only a successful pick moves cbSource to index 1,
        /// with isSelecting raised so that doValueChecked keeps the new Demirs.
        /// </summary>
        private void onSelectClick(object sender, EventArgs e)
        {
            IconResources.SetControlVisible<Control>(this, 'l', 5);
            if (pickPozByType())
            {
                IconResources.SetControlVisible<Control>(this, 'Ũ', 258);
                isSelecting = true;
                cbSource.SelectedIndex = 1;
                isSelecting = false;
            }
            else
            {
                IconResources.SetControlVisible<Control>(this, 'ʤ', 718);
            }
        }

        /// <summary>
        /// The list index is cast straight to SearchField, so list order must match the enum values
        /// 0 to 9.
        /// </summary>
        private void onSelectedIndexChanged(object sender, EventArgs e)
        {
            int index = CStyle.GetSelectedIndex<ListControl>(lstFields, 157, 228);
            if (index < 0)
                return;
            enmSearch = (SearchField)index;
            fillValues();
        }

        /// <summary>
        /// A point accepted at the prompt becomes InsertPoint and turns on EnableCheck, which
        /// onApplyClick reads to decide on drawing lines. Any other status restores the default
        /// point and turns the option off.
        /// </summary>
        private void onPickPointClick(object sender, EventArgs e)
        {
            IconResources.SetControlVisible<Control>(this, 'Ϭ', 901);
            Editor ed = IconResources.GetEditor('Ͻ', 914);
            PromptPointOptions opts = new PromptPointOptions(EtikTip.DecodeString(8L, 0, 1548108395, typeof(LANTAVO.DemMetraj.fBalon)));
            PromptPointResult res = BlockPlacementJig.PromptForPoint(ed, opts, 523, 'Ɉ');
            IconResources.SetControlVisible<Control>(this, '\u031C', 886);
            if ((int)fObjectProp.GetStatus<PromptResult>(res, 'ɍ', 549) == (int)PromptStatus.OK)
            {
                formControls.InsertPoint = res.Value;
                formControls.EnableCheck.Checked = true;
            }
            else
            {
                formControls.InsertPoint = BlockPlacementJig.OriginPoint(378, 357);
                formControls.EnableCheck.Checked = false;
            }
        }

        /// <summary>
        /// Reads both the match mode and the text value before filtering, so doSelect always sees a
        /// matching pair.
        /// </summary>
        private void dpValueChanged(object sender, EventArgs e)
        {
            enmMatch = (MatchMode)CStyle.GetSelectedIndex<ListControl>(cbSearch, 209, 168);
            Value = DbReacKir.ReadTextBoxReal(tbSearch, '˖', 650);
            doSelect();
        }

        /// <summary>
        /// The form is closed before the null check, so Apply closes it even when nothing is
        /// selected. Lines are drawn only when EnableCheck is on, after highlighting.
        /// </summary>
        private void onApplyClick(object sender, EventArgs e)
        {
            ModifyEx.CloseForm<Form>(this, 'Ⱦ', 'Ɉ');
            if (DemirsSelected == null)
                return;
            goHighlight();
            if (DatabaseHelper.IsChecked<CheckBox>(formControls.EnableCheck, 646, '˜'))
                goDimension();
        }

        /// <summary>
        /// The two guards put a message in the unit label instead of filtering when no field or no
        /// match mode has been chosen.
        /// </summary>
        private void tbSearchTextChanged(object sender, EventArgs e)
        {
            if (enmSearch == SearchField.None)
            {
                CStyle.SetControlText<string, Control>(formControls.UnitLabel, RebarNative.DecodeString(17, 1, 312221245, 16), 504, 399);
                return;
            }
            if (CStyle.GetSelectedIndex<ListControl>(cbSearch, 156, 229) < 0)
            {
                CStyle.SetControlText<string, Control>(formControls.UnitLabel, RebarNative.DecodeString(8, 4, 312221240, 31), 821, 834);
                return;
            }
            Value = XStr.getReal(tbSearch);
            doSelect();
        }

        /// <summary>
        /// Same guards as tbSearchTextChanged, plus a third for an empty combo selection. The
        /// selected item goes into Value as it is, and each filter converts it.
        /// </summary>
        private void cbMakLenItemChanged(object sender, EventArgs e)
        {
            if (enmSearch == SearchField.None)
            {
                CStyle.SetControlText<string, Control>(formControls.UnitLabel, RebarNative.DecodeString(26, 3, 312221247, 10), 243, 132);
                return;
            }
            if (CStyle.GetSelectedIndex<ListControl>(cbSearch, 999, 926) < 0)
            {
                CStyle.SetControlText<string, Control>(formControls.UnitLabel, RebarNative.DecodeString(15, 8, 312221236, 6), 91, 44);
                return;
            }
            if (ABlock.GetSelectedItem(formControls.UnitCombo, 651, 648) == null)
            {
                formControls.UnitLabel.Text = RebarNative.DecodeString(1, 1, 312221245, 30);
                return;
            }
            Value = formControls.UnitCombo.SelectedItem;
            doSelect();
        }

        /// <summary>
        /// Disposes formControls.Components only when called with disposing set and the container
        /// exists, then always runs the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (formControls.Components != null)
                {
                    formControls.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The values are the cbSearch indexes in matchTexts order; dpValueChanged casts the index
        /// directly, so reordering either one changes which comparison runs.
        /// </summary>
        internal enum MatchMode
        {
            Equal = 0,
            NotEqual = 1,
            Greater = 2,
            Less = 3,
            NoFilter = 4,
            Contains = 5
        }
        /// <summary>
        /// Int-based so a lstFields index can be cast to it; -1 stands for no field chosen.
        /// </summary>
        internal enum SearchField : int
        {
            None = -1,
            Revision = 0,
            Name = 1,
            GroupCount = 2,
            Note = 3,
            Diameter = 4,
            Position = 5,
            Quantity = 6,
            QuantityRepeat = 7,
            AvLength = 8,
            GapText = 9
        }
    }
}
