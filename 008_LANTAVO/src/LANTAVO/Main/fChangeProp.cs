/*
 * Edits the properties of one rebar item in a two-column grid and writes them back to a drawing
 * entity when OK is pressed. On load, SetUnits builds the 17 fixed property rows plus one row per
 * consecutive positive segment size, and uPropsVal fills their values from CurrentItem. Each
 * finished cell edit passes through uPropEx, which parses the text into CurrentItem, recomputes
 * lengths where needed and rewrites the cell with the accepted value; CellBeginEdit keeps the
 * prior value so a rejected segment edit can be restored. On OK, CurrentItem is written inside a
 * database transaction to the entity named by EntityId, as a Donati when IsNewEntity is true and
 * otherwise as a Balon. CurrentItem and EntityId must be set before the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;

namespace LANTAVO.Main
{
    public partial class fChangeProp : Form
    {
        /// <summary>
        /// Index of the value column; column 0 holds the property labels and is read-only.
        /// </summary>
        private const int ColValue = 1;
        /// <summary>
        /// Fixed row layout of the grid; these indices must match the order of
        /// LocalizedLabels.PROPNAMES, because SetUnits takes row i's label from entry i.
        /// </summary>
        private const int RowPozNo = 0;
        private const int RowQty = 1;
        private const int RowDia = 2;
        private const int RowGap = 3;
        private const int RowNote = 4;
        private const int RowName = 5;
        private const int RowInfo = 6;
        private const int RowBom = 7;
        private const int RowGroup = 8;
        private const int RowSystem = 9;
        private const int RowCode = 10;
        private const int RowParentCode = 11;
        private const int RowRevNo = 12;
        private const int RowRevDate = 13;
        private const int RowRevNote = 14;
        private const int RowAvLen = 15;
        private const int RowTotLen = 16;
        /// <summary>
        /// Number of fixed rows. Segment rows L1 to L8 are appended from this index on, and uPropEx
        /// subtracts it to turn a grid row into a segment index, so row 18 edits segment 1
        /// (LabelB/SizeB).
        /// </summary>
        private const int RowCount = 17;

        /// <summary>
        /// PozType values that choose the segment rules in UpdateSegment; any other type goes
        /// through the measured-length check.
        /// </summary>
        private const string PozTypeStirrup = "POZTYPE_1";
        private const string PozTypeSimple = "POZTYPE_2";
        /// <summary>
        /// The BOM row shows exactly one of these two strings. On edit, any text other than
        /// NotIncludedText counts as included.
        /// </summary>
        private const string IncludedText = "Toplam Demire Dahil";
        private const string NotIncludedText = "Dahil Deðil";

        /// <summary>
        /// The item being edited. Every edit writes into it, and the OK handler copies it to the
        /// entity.
        /// </summary>
        internal CDemir CurrentItem;
        /// <summary>
        /// Entity opened for write on OK; it stays ObjectId.Null unless the caller sets it.
        /// </summary>
        internal ObjectId EntityId;
        /// <summary>
        /// True selects the Donati write path (Suvar) and enables segment-row edits; false selects
        /// the Balon path (CheckDia), and segment edits are reverted.
        /// </summary>
        internal bool IsNewEntity;
        /// <summary>
        /// Static, so every construction overwrites it from the current project; it is used only
        /// for the default fillet radius in Suvar.
        /// </summary>
        private static double scale;
        private IContainer components;
        private DataGridViewTextBoxColumn columnValue;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// Holds the grid, its first column and Tag, the value a cell had when editing began.
        /// </summary>
        private DicHelpers.GridHandles gridHandles;

        /// <summary>
        /// Defaults to a new entity with no id. The scale is taken from the current project, so a
        /// project must be loaded before the form is constructed.
        /// </summary>
        public fChangeProp()
        {
            this.EntityId = ObjectId.Null;
            this.IsNewEntity = true;
            this.gridHandles.Tag = string.Empty;
            this.InitializeComponent();
            fChangeProp.scale = 0.01 / ProjectGlobals.CurrentProject.UF;
        }

        /// <summary>
        /// Builds the summary text from quantity label, diameter and, when the gap has a positive
        /// length, the gap text. For example, label "5", Dia 12 and gap "20" give "5Ø12/20". When
        /// ShowTotal is set, a space and ALenT are appended. The text goes both to ptx and to the
        /// info row.
        /// </summary>
        private void uQtyText(ref string ptx)
        {
            string text;
            if (this.CurrentItem.GapEx.UnitLen > 0.0)
                text = string.Format("{0}Ø{1}/{2}", this.CurrentItem.QtyLabel, (object)this.CurrentItem.Dia, this.CurrentItem.GapEx.Text);
            else
                text = string.Format("{0}Ø{1}", this.CurrentItem.QtyLabel, (object)this.CurrentItem.Dia);
            if (this.CurrentItem.ShowTotal)
                text = text + string.Format(" {0}", this.CurrentItem.ALenT);
            ptx = text;
            this.gridHandles.Grid.Rows[RowInfo].Cells[ColValue].Value = (object)text;
        }

        /// <summary>
        /// Copies every property of CurrentItem into the value column. It returns without work when
        /// CurrentItem is null, and it needs the rows that SetUnits has already added.
        /// </summary>
        private void uPropsVal()
        {
            if (this.CurrentItem == null)
                return;
            DataGridView grid = this.gridHandles.Grid;
            string ptx = "-";
            grid[ColValue, RowPozNo].Value = (object)this.CurrentItem.PozNo;
            grid[ColValue, RowQty].Value = (object)this.CurrentItem.QtyLabel;
            grid[ColValue, RowDia].Value = (object)this.CurrentItem.Dia;
            grid[ColValue, RowGap].Value = (object)this.CurrentItem.GapEx._text;
            grid[ColValue, RowNote].Value = (object)this.CurrentItem.Note;
            grid[ColValue, RowName].Value = (object)this.CurrentItem.DemIsmi;
            // Fills the info row; the out text in ptx is not used here.
            this.uQtyText(ref ptx);
            // The boolean is shown as one of the two fixed strings so that uPropEx can parse it
            // back.
            grid[ColValue, RowBom].Value = this.CurrentItem.IncludeBOM ? IncludedText : NotIncludedText;
            grid[ColValue, RowGroup].Value = (object)this.CurrentItem.GrpAdet;
            grid[ColValue, RowSystem].Value = (object)this.CurrentItem.Sistem;
            grid[ColValue, RowCode].Value = (object)this.CurrentItem.Code;
            grid[ColValue, RowParentCode].Value = (object)this.CurrentItem.ParentCode;
            grid[ColValue, RowRevNo].Value = (object)this.CurrentItem.RevNo;
            // RevDate is stored as a 64-bit integer and shown as day/month/year without zero
            // padding, such as "5/3/2021".
            DateTime dateTime = global::Utils.Int64ToDateTime(this.CurrentItem.RevDate);
            grid[ColValue, RowRevDate].Value = (object)string.Format("{0}/{1}/{2}", (object)dateTime.Day, (object)dateTime.Month, (object)dateTime.Year);
            grid[ColValue, RowRevNote].Value = (object)this.CurrentItem.RevNote;
            this.uLength();
        }

        /// <summary>
        /// Refreshes the two read-only length rows from the item's text forms; it is called after
        /// every segment recalculation.
        /// </summary>
        private void uLength()
        {
            this.gridHandles.Grid.Rows[RowAvLen].Cells[ColValue].Value = (object)this.CurrentItem.ALenT;
            this.gridHandles.Grid.Rows[RowTotLen].Cells[ColValue].Value = (object)this.CurrentItem.TLenT;
        }

        /// <summary>
        /// Adds the 17 fixed rows, labels them and greys out the cells the user may not edit. It
        /// must run before uPropsVal, which writes into these rows, and it reads CurrentItem.IsGap,
        /// so CurrentItem must already be set.
        /// </summary>
        private void SetUnits()
        {
            DataGridView grid = this.gridHandles.Grid;
            grid.Rows.Add(RowCount);
            for (int index = 0; index < RowCount; ++index)
            {
                grid.Rows[index].Cells[0].Value = (object)LocalizedLabels.PROPNAMES[index];
                grid.Rows[index].Cells[0].Style.BackColor = LayName.PickColor(378, 378);
            }
            grid[ColValue, RowPozNo].ReadOnly = true;
            grid[ColValue, RowPozNo].Style.BackColor = Color.Gainsboro;
            grid[ColValue, RowInfo].ReadOnly = true;
            grid[ColValue, RowInfo].Style.BackColor = Color.Gainsboro;
            // For a gap item only quantity, gap and the segment rows stay editable; diameter,
            // note, name, BOM, group, system and both codes are locked.
            if (this.CurrentItem.IsGap)
            {
                grid[ColValue, RowDia].ReadOnly = true;
                grid[ColValue, RowDia].Style.BackColor = Color.Gainsboro;
                grid[ColValue, RowNote].ReadOnly = true;
                grid[ColValue, RowNote].Style.BackColor = Color.Gainsboro;
                grid[ColValue, RowName].ReadOnly = true;
                grid[ColValue, RowName].Style.BackColor = Color.Gainsboro;
                grid[ColValue, RowBom].ReadOnly = true;
                grid[ColValue, RowBom].Style.BackColor = Color.Gainsboro;
                grid[ColValue, RowGroup].ReadOnly = true;
                grid[ColValue, RowGroup].Style.BackColor = Color.Gainsboro;
                grid[ColValue, RowSystem].ReadOnly = true;
                grid[ColValue, RowSystem].Style.BackColor = Color.Gainsboro;
                grid[ColValue, RowCode].ReadOnly = true;
                grid[ColValue, RowCode].Style.BackColor = Color.Gainsboro;
                grid[ColValue, RowParentCode].ReadOnly = true;
                grid[ColValue, RowParentCode].Style.BackColor = Color.Gainsboro;
            }
            // Revision fields and computed lengths are always read-only; they change only through
            // the write paths or uLength.
            grid[ColValue, RowRevNo].ReadOnly = true;
            grid[ColValue, RowRevNo].Style.BackColor = Color.Gainsboro;
            grid[ColValue, RowRevDate].ReadOnly = true;
            grid[ColValue, RowRevDate].Style.BackColor = Color.Gainsboro;
            grid[ColValue, RowRevNote].ReadOnly = true;
            grid[ColValue, RowRevNote].Style.BackColor = Color.Gainsboro;
            grid[ColValue, RowAvLen].ReadOnly = true;
            grid[ColValue, RowAvLen].Style.BackColor = Color.Gainsboro;
            grid[ColValue, RowTotLen].ReadOnly = true;
            grid[ColValue, RowTotLen].Style.BackColor = Color.Gainsboro;
            this.UnitsPanel();
        }

        /// <summary>
        /// Appends one row per segment size, starting at RowCount. It stops at the first size whose
        /// UnitLen is not positive, so later sizes are never shown even if they are set. For
        /// example, positive SizeA and SizeB with zero SizeC give rows 17 and 18 labelled "L1
        /// (unit)" and "L2 (unit)".
        /// </summary>
        private void UnitsPanel()
        {
            DataGridView grid = this.gridHandles.Grid;
            int row = RowCount;
            // Short unit name, indexed by the project's unit setting, shown in each segment label.
            object unit = LocalizedLabels.UNTSHORT[(int)ProjectGlobals.CurrentProject.Units];
            if (this.CurrentItem.SizeA.UnitLen <= 0.0)
                return;
            // Rows.Add() appends at the end, so the new row's index equals row only because the
            // fixed rows were added just before.
            grid.Rows.Add();
            grid[0, row].Style.BackColor = Color.Khaki;
            grid[0, row].Value = (object)string.Format("L1 ({0})", unit);
            grid[ColValue, row].Style.BackColor = Color.LemonChiffon;
            grid[ColValue, row].Value = (object)this.CurrentItem.SizeA._text;
            if (this.CurrentItem.SizeB.UnitLen <= 0.0)
                return;
            ++row;
            grid.Rows.Add();
            grid[0, row].Style.BackColor = Color.Khaki;
            grid[0, row].Value = (object)string.Format("L2 ({0})", unit);
            grid[ColValue, row].Style.BackColor = Color.LemonChiffon;
            grid[ColValue, row].Value = (object)this.CurrentItem.SizeB._text;
            if (this.CurrentItem.SizeC.UnitLen <= 0.0)
                return;
            ++row;
            grid.Rows.Add();
            grid[0, row].Style.BackColor = Color.Khaki;
            grid[0, row].Value = (object)string.Format("L3 ({0})", unit);
            grid[ColValue, row].Style.BackColor = Color.LemonChiffon;
            grid[ColValue, row].Value = (object)this.CurrentItem.SizeC._text;
            if (this.CurrentItem.SizeD.UnitLen <= 0.0)
                return;
            ++row;
            grid.Rows.Add();
            grid[0, row].Style.BackColor = Color.Khaki;
            grid[0, row].Value = (object)string.Format("L4 ({0})", unit);
            grid[ColValue, row].Style.BackColor = Color.LemonChiffon;
            grid[ColValue, row].Value = (object)this.CurrentItem.SizeD._text;
            if (this.CurrentItem.SizeE.UnitLen <= 0.0)
                return;
            ++row;
            grid.Rows.Add();
            grid[0, row].Style.BackColor = Color.Khaki;
            grid[0, row].Value = (object)string.Format("L5 ({0})", unit);
            grid[ColValue, row].Style.BackColor = Color.LemonChiffon;
            grid[ColValue, row].Value = (object)this.CurrentItem.SizeE._text;
            if (this.CurrentItem.SizeF.UnitLen <= 0.0)
                return;
            ++row;
            grid.Rows.Add();
            grid[0, row].Style.BackColor = Color.Khaki;
            grid[0, row].Value = (object)string.Format("L6 ({0})", unit);
            grid[ColValue, row].Style.BackColor = Color.LemonChiffon;
            grid[ColValue, row].Value = (object)this.CurrentItem.SizeF._text;
            if (this.CurrentItem.SizeG.UnitLen <= 0.0)
                return;
            ++row;
            grid.Rows.Add();
            grid[0, row].Style.BackColor = Color.Khaki;
            grid[0, row].Value = (object)string.Format("L7 ({0})", unit);
            grid[ColValue, row].Style.BackColor = Color.LemonChiffon;
            grid[ColValue, row].Value = (object)this.CurrentItem.SizeG._text;
            if (this.CurrentItem.SizeH.UnitLen <= 0.0)
                return;
            ++row;
            grid.Rows.Add();
            grid[0, row].Style.BackColor = Color.Khaki;
            grid[0, row].Value = (object)string.Format("L8 ({0})", unit);
            grid[ColValue, row].Style.BackColor = Color.LemonChiffon;
            grid[ColValue, row].Value = (object)this.CurrentItem.SizeH._text;
        }

        /// <summary>
        /// Parses the quantity text. On a parse failure, or when the parsed maximum is below 1, the
        /// previous QtyLabel is put back into the cell and the item is left unchanged.
        /// </summary>
        private void evalQty(string text)
        {
            SBoyut range = new SBoyut();
            if (global::Utils.evalQtyText(text, ref range))
            {
                if (range.Max < 1.0)
                {
                    this.gridHandles.Grid.Rows[RowQty].Cells[ColValue].Value = (object)this.CurrentItem.QtyLabel;
                    return;
                }
                // Qty takes the truncated maximum and QtyRep takes the multiplier. The label is
                // stored in normalized form, and calcLen recomputes lengths before the total row
                // is refreshed from TotLen.
                this.CurrentItem.QtyRep = range.Multiplier;
                this.CurrentItem.Qty = (int)range.Max;
                this.CurrentItem.QtyLabel = ModifyEx.NormalizeString(text, 96, '9');
                Poz.calcLen(ref this.CurrentItem);
                this.gridHandles.Grid.Rows[RowTotLen].Cells[ColValue].Value = (object)this.CurrentItem.TotLen;
            }
            else
                this.gridHandles.Grid.Rows[RowQty].Cells[ColValue].Value = (object)this.CurrentItem.QtyLabel;
        }

        /// <summary>
        /// Parses the gap text with the multiplier preset to 1. On failure the cell reverts to the
        /// current gap text and false is returned. On success IsGap follows whether the parsed
        /// length is positive, so an entry with zero length clears the gap flag.
        /// </summary>
        private bool evalGap(string text)
        {
            SBoyut range = new SBoyut();
            range.Multiplier = 1;
            if (!global::Utils.evalGapText(text, ref range))
            {
                this.gridHandles.Grid.Rows[RowGap].Cells[ColValue].Value = (object)this.CurrentItem.GapEx._text;
                return false;
            }
            this.CurrentItem.IsGap = range.UnitLen > 0.0;
            this.CurrentItem.GapEx = range;
            return true;
        }

        /// <summary>
        /// Accepts only a positive diameter that is a key of ProjectGlobals.DDIAS. Otherwise it
        /// shows a message and leaves Dia unchanged, and the caller then writes the old value back
        /// into the cell.
        /// </summary>
        private bool evalDia(string val)
        {
            int num = (int)PlineSeg.GetNumericValue(val, '\u03E0', '\u039C');
            if (num <= 0 || !ProjectGlobals.DDIAS.ContainsKey(num))
            {
                StringTables.ShowMessage("çapı geçerli bir demir çapý deðil.", '\u0392', 982);
                return false;
            }
            this.CurrentItem.Dia = num;
            return true;
        }

        /// <summary>
        /// Dispatches an edited cell by its row. Fixed rows update CurrentItem directly and then
        /// write back the normalized value. Rows at or past RowCount are segment edits. Quantity,
        /// diameter and gap also refresh the info row, because its text is built from them.
        /// </summary>
        private bool uPropEx(int row, int column)
        {
            DataGridView grid = this.gridHandles.Grid;
            object value = grid[column, row].Value;
            // A cleared cell gives a null value, which is treated as an empty string.
            string text = value != null ? value.ToString() : string.Empty;
            string ptx = "-";
            bool result = false;
            switch (row)
            {
                case RowQty:
                    this.evalQty(text);
                    this.uQtyText(ref ptx);
                    break;
                case RowDia:
                    this.evalDia(text);
                    grid[ColValue, RowDia].Value = (object)this.CurrentItem.Dia;
                    this.uQtyText(ref ptx);
                    break;
                case RowGap:
                    this.evalGap(text);
                    grid[ColValue, RowGap].Value = (object)this.CurrentItem.GapEx._text;
                    this.uQtyText(ref ptx);
                    break;
                case RowNote:
                    this.CurrentItem.Note = text;
                    break;
                case RowName:
                    this.CurrentItem.DemIsmi = text;
                    break;
                case RowBom:
                    this.CurrentItem.IncludeBOM = text != NotIncludedText;
                    grid[ColValue, RowBom].Value = this.CurrentItem.IncludeBOM ? IncludedText : NotIncludedText;
                    break;
                case RowGroup:
                    // Only a positive count different from the current one is stored; the cell is
                    // always rewritten, so invalid input shows the previous count again.
                    int count = (int)PlineSeg.GetNumericValue(text, '\u0326', '\u035A');
                    if (count > 0 && count != this.CurrentItem.GrpAdet)
                        this.CurrentItem.GrpAdet = count;
                    grid[ColValue, RowGroup].Value = (object)this.CurrentItem.GrpAdet;
                    break;
                case RowSystem:
                    this.CurrentItem.Sistem = text;
                    break;
                case RowCode:
                    this.CurrentItem.Code = text;
                    break;
                case RowParentCode:
                    this.CurrentItem.ParentCode = text;
                    break;
                // Segment rows can change only on a new entity. When the update is refused or
                // fails, the value saved in CellBeginEdit is restored. For example, editing row 19
                // calls UpdateSegment(2, text).
                default:
                    if (this.IsNewEntity)
                        result = this.UpdateSegment(row - RowCount, text);
                    if (!result)
                        grid[column, row].Value = this.gridHandles.Tag;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Applies a segment edit under the rules for the item's PozType. It then always
        /// recalculates lengths and refreshes the length rows, even when the edit was rejected.
        /// </summary>
        private bool UpdateSegment(int index, string text)
        {
            bool result;
            string pozType = this.CurrentItem.PozType;
            if (pozType == PozTypeStirrup)
                result = this.SetSegmentStirrup(index, text);
            else if (pozType == PozTypeSimple)
                result = this.SetSegmentSimple(index, text);
            else
                result = this.SetSegmentChecked(index, text);
            Poz.calcLen(ref this.CurrentItem);
            this.uLength();
            return result;
        }

        /// <summary>
        /// Simple type: only segments 0 to 2 (A to C) can be set, and text that fails evalText is
        /// rejected without changing the item.
        /// </summary>
        private bool SetSegmentSimple(int index, string text)
        {
            SBoyut size = new SBoyut();
            size.Multiplier = 1;
            if (!global::Utils.evalText(text, ref size))
                return false;
            switch (index)
            {
                case 0:
                    this.CurrentItem.LabelA = text;
                    this.CurrentItem.SizeA = size;
                    return true;
                case 1:
                    this.CurrentItem.LabelB = text;
                    this.CurrentItem.SizeB = size;
                    return true;
                case 2:
                    this.CurrentItem.LabelC = text;
                    this.CurrentItem.SizeC = size;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Stirrup type: segments 0 to 3 can be set. A and B get multiplier 2 after assignment, and
        /// C and D keep the preset 1, so the first two sides count twice in the length.
        /// </summary>
        private bool SetSegmentStirrup(int index, string text)
        {
            SBoyut size = new SBoyut();
            size.Multiplier = 1;
            if (!global::Utils.evalText(text, ref size))
                return false;
            switch (index)
            {
                case 0:
                    this.CurrentItem.LabelA = text;
                    this.CurrentItem.SizeA = size;
                    this.CurrentItem.SizeA.Multiplier = 2;
                    return true;
                case 1:
                    this.CurrentItem.LabelB = text;
                    this.CurrentItem.SizeB = size;
                    this.CurrentItem.SizeB.Multiplier = 2;
                    return true;
                case 2:
                    this.CurrentItem.LabelC = text;
                    this.CurrentItem.SizeC = size;
                    return true;
                case 3:
                    this.CurrentItem.LabelD = text;
                    this.CurrentItem.SizeD = size;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Other types: the new size must agree with the segment length read from the drawing
        /// entity. The edit is refused when the segment index is not below BkmSay or when no length
        /// can be read.
        /// </summary>
        private bool SetSegmentChecked(int index, string text)
        {
            double length = 0.0;
            if (!this.GetSegmentLength(index, ref length))
                return false;
            SBoyut size = new SBoyut();
            size.Multiplier = 1;
            if (!global::Utils.evalText(text, ref size))
                return false;
            // The size counts as a single value when its spread (from Max minus Min) is below
            // 0.001. Then a deviation from the measured length above 0.001 is rejected. A larger
            // spread needs the measured length within Min..Max; for example, Min 100 and Max 120
            // accept a measured 115 and reject 130 with a warning.
            double range = global::App.Icons.IconResources.ApplyMathOperation(size.Max - size.Min, 971, '\u0393');
            double difference = global::App.Icons.IconResources.ApplyMathOperation(size.UnitLen - length, 26, 'B');
            if (range < 0.001)
            {
                if (difference > 0.001)
                {
                    MessageBox.Show(string.Format("Measured length {0} does not match.", (object)length), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            else if (range > 0.001)
            {
                if (size.Min > length || size.Max < length)
                {
                    MessageBox.Show(string.Format("Measured length {0} is outside {1} - {2}.", (object)length, (object)size.Min, (object)size.Max), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            // Indices 0 to 7 map to segments A to H. A higher index assigns nothing but still
            // returns true.
            switch (index)
            {
                case 0:
                    this.CurrentItem.LabelA = text;
                    this.CurrentItem.SizeA = size;
                    break;
                case 1:
                    this.CurrentItem.LabelB = text;
                    this.CurrentItem.SizeB = size;
                    break;
                case 2:
                    this.CurrentItem.LabelC = text;
                    this.CurrentItem.SizeC = size;
                    break;
                case 3:
                    this.CurrentItem.LabelD = text;
                    this.CurrentItem.SizeD = size;
                    break;
                case 4:
                    this.CurrentItem.LabelE = text;
                    this.CurrentItem.SizeE = size;
                    break;
                case 5:
                    this.CurrentItem.LabelF = text;
                    this.CurrentItem.SizeF = size;
                    break;
                case 6:
                    this.CurrentItem.LabelG = text;
                    this.CurrentItem.SizeG = size;
                    break;
                case 7:
                    this.CurrentItem.LabelH = text;
                    this.CurrentItem.SizeH = size;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Refuses any index at or past the item's BkmSay count, and otherwise reads the length of
        /// that segment of the entity with the item's Id.
        /// </summary>
        private bool GetSegmentLength(int index, ref double length)
        {
            if (index >= this.CurrentItem.BkmSay)
                return false;
            return global::Utils.getSegmentLength(this.CurrentItem.Id, index, ref length);
        }

        /// <summary>
        /// Writes CurrentItem into the Balon at EntityId. Each stored property is compared with the
        /// item, and only differing ones are written; note and name are always written. Any
        /// exception aborts the transaction and returns false, and the finally block disposes the
        /// transaction on every path.
        /// </summary>
        private bool CheckDia()
        {
            Database database = Braviro.Acad.Dbase.Database as Database;
            bool changed = false;
            Transaction transaction = database.TransactionManager.StartTransaction();
            try
            {
                Braviro.Rebar.Balon balon = transaction.GetObject(this.EntityId, OpenMode.ForWrite) as Braviro.Rebar.Balon;
                global::App.Icons.RebarNative.SetBalonFlags(balon, true, 222, '\u00D0');
                if ((int)LANTAVO.DemMetraj.fBalon.GetBalloonValue(balon, '\u0382', 938) != this.CurrentItem.Dia)
                {
                    CStyle.SetDiameter(balon, (uint)this.CurrentItem.Dia, 235, 137);
                    changed = true;
                }
                if (LayProp.GetQtyText(balon, 206, '\u00AB') != this.CurrentItem.QtyLabel)
                {
                    SecDntJig.SetTextField(balon, this.CurrentItem.QtyLabel, 874, '\u0349');
                    changed = true;
                }
                if (MarkerNames.GetAraText(balon, 347, 344) != this.CurrentItem.GapEx._text)
                {
                    dpTableStyle.SetRebarText(balon, this.CurrentItem.GapEx._text, 642, 683);
                    changed = true;
                }
                if (CStyle.GetIncludeBom(balon, 744, '\u02E4') != this.CurrentItem.IncludeBOM)
                {
                    SecDntJig.SetInclBom(balon, this.CurrentItem.IncludeBOM, 623, '\u020C');
                    changed = true;
                }
                // A different group count is written without setting changed, so on its own it
                // does not reset the numbering or the revision.
                if (fDemirTip.ReadBalonCount(balon, 820, 812) != this.CurrentItem.GrpAdet)
                    RebarMessages.SetBalonQuantity(balon, (uint)this.CurrentItem.GrpAdet, 553, 539);
                if (CLabel.GetLabelText(balon, 686, '\u02E7') != this.CurrentItem.Sistem)
                {
                    CLabel.SetLabelNames(balon, this.CurrentItem.Sistem, 698, '\u028B');
                    changed = true;
                }
                if (CLabel.GetLabelText(balon, 1009, '\u03BB') != this.CurrentItem.Code)
                {
                    balon.Code = this.CurrentItem.Code;
                    changed = true;
                }
                if (balon.ParentCode != this.CurrentItem.ParentCode)
                {
                    balon.ParentCode = this.CurrentItem.ParentCode;
                    changed = true;
                }
                balon.Not = this.CurrentItem.Note;
                balon.DemIsmi = this.CurrentItem.DemIsmi;
                // A real change clears PozNo to 0 and stamps the project's current revision
                // number, date and note onto the entity.
                if (changed)
                {
                    balon.PozNo = 0U;
                    balon.RevNo = (uint)ProjectGlobals.CurrentProject.RevNo;
                    balon.RevDate = ProjectGlobals.CurrentProject.RevDate;
                    balon.RevNote = ProjectGlobals.CurrentProject.RevNote;
                }
                // InUpdate is cleared before commit on every successful path, whether or not
                // anything changed.
                balon.InUpdate = false;
                transaction.Commit();
            }
            catch
            {
                transaction.Abort();
                return false;
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Writes CurrentItem into the Donati at EntityId, in the same compare-then-write pattern
        /// as CheckDia but with more fields. After a successful commit it may trigger gap
        /// regeneration and re-filleting, which run after the transaction is disposed.
        /// </summary>
        private bool Suvar()
        {
            Database database = Braviro.Acad.Dbase.Database as Database;
            bool changed = false;
            bool diaChanged = false;
            bool gapChanged = false;
            int segmentCount = 1;
            Transaction transaction = database.TransactionManager.StartTransaction();
            try
            {
                Braviro.Rebar.Donati donati = transaction.GetObject(this.EntityId, OpenMode.ForWrite) as Braviro.Rebar.Donati;
                // segmentCount is read before any write; it starts at 1, so a failed read leaves
                // re-filleting off.
                segmentCount = (int)TableTemplate.GetRebarValue(donati, 1007, 995);
                Numerator.ApplyDonatiFlags(donati, true, 186, 178);
                if ((int)fLisans.GetRebarProperty(donati, '\u02AE', 667) != this.CurrentItem.Dia)
                {
                    dpDimStyle.SetDiameter(donati, (uint)this.CurrentItem.Dia, 264, 324);
                    // The diameter change is tracked on its own because it decides whether corners
                    // are re-filleted after commit.
                    diaChanged = changed = true;
                }
                // When the stored label differs, the repeat multiplier, the quantity and the label
                // are written together, keeping them consistent.
                if (DicHelpers.GetDonatiField(donati, '\u00A6', 221) != this.CurrentItem.QtyLabel)
                {
                    PlineSeg.SetDonatiValues(donati, (uint)this.CurrentItem.QtyRep, 285, 382);
                    fProject.SetFaceQuantities(donati, (uint)this.CurrentItem.Qty, 885, '\u0300');
                    fObjectProp.SetDonatiString(donati, this.CurrentItem.QtyLabel, 311, 265);
                    changed = true;
                }
                if (fDemirTip.ReadDonatiMaxValue(donati, '\t', 34) != this.CurrentItem.GapEx.UnitLen)
                {
                    fProject.SetBlockBounds(donati, this.CurrentItem.GapEx.UnitLen, 695, 677);
                    fObjectProp.SetDonatiDouble(donati, this.CurrentItem.GapEx.Max, 161, 238);
                    Messages.SetRebarDimensions(donati, this.CurrentItem.GapEx.Min, 958, 954);
                    fObjectProp.SetDonatiString(donati, this.CurrentItem.GapEx._text, 155, 163);
                    // A gap change writes length, maximum, minimum and text together, and it
                    // triggers the regeneration calls after commit.
                    gapChanged = changed = true;
                }
                if (global::App.Icons.IconResources.ReadDonatiFlag(donati, '\u02E3', 755) != this.CurrentItem.IncludeBOM)
                {
                    Numerator.ApplyDonatiFlags(donati, this.CurrentItem.IncludeBOM, 835, 836);
                    changed = true;
                }
                if (fLisans.GetRebarProperty(donati, '\u0194', 418) != this.CurrentItem.GrpAdet)
                    Numerator.ApplyBarSettings(donati, (uint)this.CurrentItem.GrpAdet, 928, '\u03F5');
                if (EtikTip.ReadDonatiProperty(donati, '`', 35) != this.CurrentItem.Sistem)
                {
                    StringTables.SetDonatiTexts(donati, this.CurrentItem.Sistem, 370, 308);
                    changed = true;
                }
                if (fProject.ReadRebarField(donati, 194, 247) != this.CurrentItem.Code)
                {
                    Messages.SetRebarProperties(donati, this.CurrentItem.Code, 557, 519);
                    changed = true;
                }
                if (DicHelpers.GetDonatiField(donati, 'k', 23) != this.CurrentItem.ParentCode)
                {
                    fObjectProp.SetDonatiString(donati, this.CurrentItem.ParentCode, 1016, 967);
                    changed = true;
                }
                // Segment sizes A to H are each written (text, maximum, minimum) when their text
                // differs, but they do not set changed. Only a different average length below
                // marks the entity as changed.
                if (fProject.ReadRebarField(donati, 48, 0) != this.CurrentItem.SizeA.Text)
                {
                    fObjectProp.SetDonatiString(donati, this.CurrentItem.SizeA.Text, 71, 126);
                    fObjectProp.SetDonatiValue(donati, this.CurrentItem.SizeA.Max, 934, 913);
                    fObjectProp.SetDonatiValue(donati, this.CurrentItem.SizeA.Min, 984, 992);
                }
                if (fProject.ReadRebarField(donati, 918, 935) != this.CurrentItem.SizeB.Text)
                {
                    StringTables.SetDonatiTexts(donati, this.CurrentItem.SizeB.Text, 410, 473);
                    fObjectProp.SetDonatiDouble(donati, this.CurrentItem.SizeB.Max, 574, 622);
                    fProject.SetBlockBounds(donati, this.CurrentItem.SizeB.Min, 3, 16);
                }
                if (EtikTip.ReadDonatiProperty(donati, '\u0332', 882) != this.CurrentItem.SizeC.Text)
                {
                    StringTables.SetDonatiTexts(donati, this.CurrentItem.SizeC.Text, 271, 331);
                    fProject.SetBlockBounds(donati, this.CurrentItem.SizeC.Max, 274, 263);
                    fProject.SetBlockBounds(donati, this.CurrentItem.SizeC.Min, 606, 584);
                }
                if (DicHelpers.GetDonatiField(donati, '\u0011', 105) != this.CurrentItem.SizeD.Text)
                {
                    fObjectProp.SetDonatiString(donati, this.CurrentItem.SizeD.Text, 397, 439);
                    fProject.SetBlockBounds(donati, this.CurrentItem.SizeD.Max, 719, 728);
                    fProject.SetBlockBounds(donati, this.CurrentItem.SizeD.Min, 753, 745);
                }
                if (DicHelpers.GetDonatiField(donati, '\u028B', 754) != this.CurrentItem.SizeE.Text)
                {
                    fObjectProp.SetDonatiString(donati, this.CurrentItem.SizeE.Text, 145, 170);
                    fProject.SetBlockBounds(donati, this.CurrentItem.SizeE.Max, 882, 875);
                    fObjectProp.SetDonatiDouble(donati, this.CurrentItem.SizeE.Min, 1011, 929);
                }
                if (donati.B6T != this.CurrentItem.SizeF.Text)
                {
                    donati.B6T = this.CurrentItem.SizeF.Text;
                    donati.B6max = this.CurrentItem.SizeF.Max;
                    donati.B6min = this.CurrentItem.SizeF.Min;
                }
                if (donati.B7T != this.CurrentItem.SizeG.Text)
                {
                    donati.B7T = this.CurrentItem.SizeG.Text;
                    donati.B7max = this.CurrentItem.SizeG.Max;
                    donati.B7min = this.CurrentItem.SizeG.Min;
                }
                if (donati.B8T != this.CurrentItem.SizeH.Text)
                {
                    donati.B8T = this.CurrentItem.SizeH.Text;
                    donati.B8max = this.CurrentItem.SizeH.Max;
                    donati.B8min = this.CurrentItem.SizeH.Min;
                }
                if (donati.AvLen != this.CurrentItem.AvLen)
                    changed = true;
                donati.Note = this.CurrentItem.Note;
                donati.DemIsmi = this.CurrentItem.DemIsmi;
                if (changed)
                {
                    donati.PozNo = 0U;
                    donati.RevNo = (uint)ProjectGlobals.CurrentProject.RevNo;
                    donati.RevDate = ProjectGlobals.CurrentProject.RevDate;
                    donati.RevNote = ProjectGlobals.CurrentProject.RevNote;
                }
                donati.InUpdate = false;
                transaction.Commit();
            }
            catch
            {
                transaction.Abort();
                return false;
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
            }
            // The regeneration runs outside the transaction, so it sees the committed gap values.
            if (gapChanged)
            {
                global::Utils._balRegenGap();
                global::App.Icons.RebarNative._dntRegenGap();
            }
            // Re-filleting needs rounded corners enabled in the project, a changed diameter and
            // more than one segment. The project radius is used when positive; otherwise it is Dia
            // × scale / 4, so Dia 16 gives 4 × scale.
            if (ProjectGlobals.CurrentProject.RoundCorners && diaChanged && segmentCount > 1)
            {
                double radius;
                if (ProjectGlobals.CurrentProject.RoundRad > 0.0)
                    radius = ProjectGlobals.CurrentProject.RoundRad;
                else
                    radius = this.CurrentItem.Dia * fChangeProp.scale / 4.0;
                global::Utils.filletDonati(this.EntityId, radius);
            }
            return true;
        }

        /// <summary>
        /// The order matters: SetUnits creates and locks the rows that uPropsVal then fills.
        /// </summary>
        private void fChangeProp_Load(object sender, EventArgs e)
        {
            this.SetUnits();
            this.uPropsVal();
        }

        /// <summary>
        /// Saves the cell's value before editing so that uPropEx can restore it when a segment edit
        /// is refused.
        /// </summary>
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            this.gridHandles.Tag = this.gridHandles.Grid[e.ColumnIndex, e.RowIndex].Value;
        }

        /// <summary>
        /// Every committed cell edit, on any row, is routed through uPropEx.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.uPropEx(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Picks the write path from IsNewEntity. The button's DialogResult closes the dialog after
        /// this handler, and the write result is not checked.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.IsNewEntity)
                this.Suvar();
            else
                this.CheckDia();
        }

        /// <summary>
        /// Disposes the designer component container when it exists, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed dialog with the property grid and OK and Cancel buttons, bound as accept
        /// and cancel buttons. The first column is read-only and holds the labels, the second is
        /// 150 pixels wide and holds the values, and both are unsortable. The grid's begin-edit and
        /// end-edit events and the form's Load event are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridHandles.Grid = new DataGridView();
            this.gridHandles.ValueColumn = new DataGridViewTextBoxColumn();
            this.columnValue = new DataGridViewTextBoxColumn();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((ISupportInitialize)this.gridHandles.Grid).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.gridHandles.Grid.AllowUserToAddRows = false;
            this.gridHandles.Grid.AllowUserToDeleteRows = false;
            this.gridHandles.Grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridHandles.Grid.BorderStyle = BorderStyle.Fixed3D;
            this.gridHandles.Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridHandles.Grid.Columns.AddRange(new DataGridViewColumn[] { this.gridHandles.ValueColumn, this.columnValue });
            this.gridHandles.Grid.Location = new Point(12, 12);
            this.gridHandles.Grid.MultiSelect = false;
            this.gridHandles.Grid.Name = "dataGridView1";
            this.gridHandles.Grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridHandles.Grid.Size = new Size(323, 441);
            this.gridHandles.Grid.TabIndex = 0;
            this.gridHandles.Grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.gridHandles.Grid.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // colProperty
            // 
            this.gridHandles.ValueColumn.HeaderText = "Property";
            this.gridHandles.ValueColumn.Name = "colProperty";
            this.gridHandles.ValueColumn.ReadOnly = true;
            this.gridHandles.ValueColumn.Resizable = DataGridViewTriState.False;
            this.gridHandles.ValueColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.gridHandles.ValueColumn.ToolTipText = "Property";
            // 
            // colValue
            // 
            this.columnValue.HeaderText = "Value";
            this.columnValue.Name = "colValue";
            this.columnValue.Resizable = DataGridViewTriState.False;
            this.columnValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnValue.ToolTipText = "Value";
            this.columnValue.Width = 150;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(179, 468);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(260, 468);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // fChangeProp
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(347, 503);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.gridHandles.Grid);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fChangeProp";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Properties";
            this.Load += new EventHandler(this.fChangeProp_Load);
            ((ISupportInitialize)this.gridHandles.Grid).EndInit();
            this.ResumeLayout(false);
        }
    }
}
