/*
 * A fixed-size dialog collects a comma-separated list of destination names for a source name held
 * in SOURCE, which it shows read-only. Each edit of the destination box rebuilds DESTS, and
 * KatlariKontrol decides whether OK may be used. OK is blocked when a destination matches SOURCE.
 * When a destination appears in MAINS, the Len checkbox is shown and must be ticked before OK is
 * enabled. A caller sets SOURCE, MAINS and DESTS before showing the form and reads DESTS after a
 * Yes result. The class also carries static pass-through helpers, a few of which choose a branch
 * from their key arguments, and the FormControls state holder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using Braviro.Acad;

namespace LANTAVO.Kiris
{
    public partial class fCopyMainAxis : Form
    {
        /// <summary>
        /// Filled from a lookup in the constructor before InitializeComponent runs. FormLoad copies
        /// it into the read-only box, so a caller's own value must be assigned before the form
        /// loads. KatlariKontrol tests every destination against it.
        /// </summary>
        public string SOURCE;
        public List<CAks> AKSS;
        /// <summary>
        /// KatlariKontrol calls Contains on this list for every destination, so it must be non-null
        /// once the user types. A hit brings up the Len confirmation.
        /// </summary>
        public List<string> MAINS;
        /// <summary>
        /// The constructor never creates this list, but DestTextChanged clears and refills it on
        /// every edit. A caller must therefore assign a list before the destination box can change.
        /// </summary>
        public List<string> DESTS;

        private IContainer components;
        private Label AçıklamaLabel;
        private Button ButtonCancel;
        private Button ButtonOk;
        private CheckBox Len;
        /// <summary>
        /// Created before InitializeComponent runs. That method then stores new text boxes and a
        /// label in this object's fields and adds them to this form, so the form's inputs are
        /// reached through promptForm.
        /// </summary>
        private BeamPrompts.TextPromptForm promptForm;

        /// <summary>
        /// Runs once, before the first instance is built, so the resolver is registered before
        /// InitializeComponent loads any resources.
        /// </summary>
        static fCopyMainAxis()
        {
            KirisHelper.RegisterResourceResolver();
        }

        public fCopyMainAxis()
        {
            promptForm = new BeamPrompts.TextPromptForm();
            SOURCE = KirisForm.LookupCachedString(26551023, typeof(KirisMessages), 6);
            InitializeComponent();
        }

        /// <summary>
        /// Works only from DESTS, MAINS and Len. The text argument is not read, so the caller must
        /// refresh DESTS before calling.
        /// </summary>
        private void KatlariKontrol(string sDests)
        {
            bool ö;
            ö = false;
            // Walks the destinations in order. A match against SOURCE ends the walk at once, so no
            // later entry changes the Len state in that case.
            foreach (object k in DESTS)
            {
                // A destination that matches SOURCE leaves OK blocked through
                // Section.SetControlFlags with false. The early return also skips the Len
                // visibility update.
                if (KirisMessages.ContainsText((string)k, SOURCE, 248, 222))
                {
                    Section.SetControlFlags(this.ButtonOk, false, 1017, 'Ζ');
                    return;
                }
                else
                {
                    // ö becomes true if any destination so far is a main name, and it stays true
                    // once set.
                    ö |= MAINS.Contains((string)k);
                }
            }

            // Reached only when no destination matched SOURCE, so OK is first released here. The
            // next step may narrow that again.
            Section.SetControlFlags(this.ButtonOk, true, 1009, 'Ξ');
            // Len is shown only when some destination is in MAINS. For example, DESTS {"A","B"}
            // with MAINS {"B"} shows Len and enables OK only after it is ticked.
            ControlHelpers.SetControlVisible(Len, ö, 'Ÿ', 344);
            if (ö)
                this.ButtonOk.Enabled = Len.Checked;
            else
            {
                // With no main destination, any earlier tick is cleared. The change raises
                // CheckedChanged only if Len was ticked, so LenCheckedChanged re-enters this
                // method once and then stops.
                Len.Checked = false;
            }
        }

        private void FormLoad(object sender, EventArgs e)
        {
            // Shows SOURCE in the read-only box, replacing whatever text InitializeComponent set
            // there, and puts focus on the destination box.
            BeamPrompts.SetControlText(promptForm.valueTextBox, SOURCE, 4, 'L');
            BeamPrompts.TryFocusControl(promptForm.noteTextBox, 'ϓ', 'Κ');
            Len.Visible = false;
            // OK starts disabled and Len hidden. They change only after the destination text
            // changes.
            this.ButtonOk.Enabled = false;
        }

        private void DestTextChanged(object sender, EventArgs e)
        {
            string i;
            StringCollection S;
            i = ControlHelpers.GetControlText(promptForm.noteTextBox, 498, 'ƽ');

            // A null or empty text clears DESTS and returns to the load state, with OK disabled and
            // the confirmation hidden.
            if (i == null)
            {
                DESTS.Clear();
                this.ButtonOk.Enabled = false;
                Len.Visible = false;
                return;
            }

            // Empty text is treated like null: DESTS is emptied and the form returns to its load
            // state.
            if (BeamPrompts.GetStringLength(i, 952, 920) < 1)
            {
                DESTS.Clear();
                this.ButtonOk.Enabled = false;
                Len.Visible = false;
                return;
            }
            else
            {
                S = new StringCollection();
                // If the split on commas reports false, the whole text is added to S as a single
                // entry.
                if (!App.Icons.FlagState.SplitStringList(i, ',', ref S, 886, '̐'))
                    AddToCollection(S, i, 330, 259);
                // DESTS is emptied before the copy so that no names from the previous text remain.
                // The entries keep the order of S and any duplicates.
                DESTS.Clear();
                foreach (string STR in S)
                {
                    DESTS.Add(STR);
                }
            }

            // Runs only for non-empty text. The null and empty branches return before this call
            // and set the buttons themselves.
            KatlariKontrol(i);
        }
        private void OkClick(object sender, EventArgs e)
        {
            // The OK button is set up with DialogResult.Yes, so the caller can tell a confirmed
            // close from Cancel, which gives DialogResult.Cancel.
            ModifyEx.CloseForm(this, '̷', '͈');
        }
        private void LenCheckedChanged(object sender, EventArgs e)
        {
            // Ticking or unticking Len re-runs the whole check, so OK follows the checkbox only
            // while a main destination is listed.
            KatlariKontrol(ControlHelpers.GetControlText(promptForm.noteTextBox, 451, 'ƌ'));
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Builds every control and adds it to this form. The destination box gets its text before
        /// its handler is attached through fBar.AddEventHandler, so no DestTextChanged call runs
        /// while DESTS may still be null. Cancel is also the form's CancelButton, so Esc closes the
        /// form with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources;
            resources = new System.ComponentModel.ComponentResourceManager(typeof(fCopyMainAxis));
            promptForm.valueTextBox = new System.Windows.Forms.TextBox();
            promptForm.promptLabel = new System.Windows.Forms.Label();
            AçıklamaLabel = new System.Windows.Forms.Label();
            promptForm.noteTextBox = new System.Windows.Forms.TextBox();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOk = new System.Windows.Forms.Button();
            Len = new System.Windows.Forms.CheckBox();
            fEtriye.PrepareControl(this, 'Ͽ', 'ψ');
            fBar.SetLocation(promptForm.valueTextBox, new System.Drawing.Point(102, 12), 793, '͌');
            BeamPrompts.SetControlText(promptForm.valueTextBox, KirisForm.LookupCachedString(26550663, typeof(KirisHelper.Ⴍ), 1), 819, 'ͺ');
            SetReadOnly(promptForm.valueTextBox, true, 'Y', '@');
            cmdKiris.SetControlSize(promptForm.valueTextBox, new System.Drawing.Size(100, 20), 731, 'ʹ');
            PointListHelper.SetTabIndex(promptForm.valueTextBox, 0, 'u', 'M');
            Section.SetControlFlags(promptForm.promptLabel, true, 164, 'Ê');
            fBar.SetLocation(promptForm.promptLabel, new System.Drawing.Point(12, 15), 359, 'Ĳ');
            BeamPrompts.SetControlText(promptForm.promptLabel, cmdKiris.DecodeString(null, '¯', 660538302, 3), 540, 'ɕ');
            cmdKiris.SetControlSize(promptForm.promptLabel, new System.Drawing.Size(84, 13), 758, 'ʔ');
            PointListHelper.SetTabIndex(promptForm.promptLabel, 1, 'r', 'J');
            BeamPrompts.SetControlText(promptForm.promptLabel, KirisForm.LookupCachedString(26552886, typeof(Section.BlockHost), 6), 37, 'm');
            Section.SetControlFlags(this.AçıklamaLabel, true, 260, 'Ū');
            fBar.SetLocation(this.AçıklamaLabel, new System.Drawing.Point(12, 41), 58, 'o');
            BeamPrompts.SetControlText(this.AçıklamaLabel, cmdKiris.DecodeString(null, 'Û', 660538149, 4), 448, 'Ɖ');
            cmdKiris.SetControlSize(this.AçıklamaLabel, new System.Drawing.Size(69, 13), 890, '̘');
            PointListHelper.SetTabIndex(this.AçıklamaLabel, 3, '˹', 'ˁ');
            BeamPrompts.SetControlText(this.AçıklamaLabel, KirisForm.LookupCachedString(26552865, typeof(KirisHelper.Ⴍ), 0), 13, 'E');
            fBar.SetLocation(promptForm.noteTextBox, new System.Drawing.Point(102, 38), 562, 'ɧ');
            BeamPrompts.SetControlText(promptForm.noteTextBox, KirisForm.LookupCachedString(26553221, typeof(KirisForm.FallbackAxisMatcher), 2), 699, '˲');
            cmdKiris.SetControlSize(promptForm.noteTextBox, new System.Drawing.Size(100, 20), 795, '\u0379');
            PointListHelper.SetTabIndex(promptForm.noteTextBox, 2, 'ɞ', 'ɦ');
            fBar.AddEventHandler(promptForm.noteTextBox, new System.EventHandler(DestTextChanged), 246, 175);
            Section.SetButtonDialogResult(this.ButtonCancel, System.Windows.Forms.DialogResult.Cancel, '-', '\u001B');
            fBar.SetLocation(this.ButtonCancel, new System.Drawing.Point(220, 140), 549, 'ɰ');
            BeamPrompts.SetControlText(this.ButtonCancel, cmdKiris.DecodeString(null, 'Þ', 660540227, 0), 185, 'ð');
            cmdKiris.SetControlSize(this.ButtonCancel, new System.Drawing.Size(75, 23), 179, 'Ñ');
            PointListHelper.SetTabIndex(this.ButtonCancel, 4, 'Ǟ', 'Ǧ');
            BeamPrompts.SetControlText(this.ButtonCancel, cmdKiris.DecodeString(null, 'Ù', 660538152, 1), 983, 'Ο');
            BeamPrompts.SetButtonVisualStyle(this.ButtonCancel, true, 424, 399);
            Section.SetButtonDialogResult(this.ButtonOk, System.Windows.Forms.DialogResult.Yes, '̬', '̚');
            fBar.SetLocation(this.ButtonOk, new System.Drawing.Point(139, 140), 274, 'Ň');
            BeamPrompts.SetControlText(this.ButtonOk, KirisForm.LookupCachedString(26551230, typeof(fBar), 8), 68, '\r');
            cmdKiris.SetControlSize(this.ButtonOk, new System.Drawing.Size(75, 23), 497, 'Ɠ');
            PointListHelper.SetTabIndex(this.ButtonOk, 5, '˲', 'ˊ');
            BeamPrompts.SetControlText(this.ButtonOk, KirisForm.LookupCachedString(26552912, typeof(KirisForm.AxisNameMatcher), 0), 757, 'ʽ');
            BeamPrompts.SetButtonVisualStyle(this.ButtonOk, true, 584, 623);
            fBar.AddEventHandler(this.ButtonOk, new System.EventHandler(OkClick), 466, 394);
            fBar.SetLocation(Len, new System.Drawing.Point(15, 64), 1019, 'ή');
            BeamPrompts.SetControlText(Len, KirisForm.LookupCachedString(26551259, typeof(KirisForm.HeaderFontKey), 1), 850, '̛');
            cmdKiris.SetControlSize(Len, new System.Drawing.Size(280, 47), 834, '̠');
            Len.TabIndex = 6;
            Len.Text = cmdKiris.DecodeString(null, '#', 660538173, 0);
            Len.UseVisualStyleBackColor = true;
            Len.CheckedChanged += new System.EventHandler(LenCheckedChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = this.ButtonCancel;
            ClientSize = new System.Drawing.Size(307, 175);
            this.Controls.Add(Len);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(AçıklamaLabel);
            this.Controls.Add(promptForm.noteTextBox);
            this.Controls.Add(promptForm.promptLabel);
            this.Controls.Add(promptForm.valueTextBox);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)(resources.GetObject(cmdKiris.DecodeString(null, ',', 660539955, 4)));
            this.Name = KirisForm.LookupCachedString(26552920, typeof(KirisForm.LabelFormat), 2);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = KirisForm.LookupCachedString(26552909, typeof(KirisForm.LabelStrings), 7);
            Load += new System.EventHandler(FormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Both arguments are cast to string, so any other type throws InvalidCastException. A null
        /// part counts as empty in string.Concat.
        /// </summary>
        internal static string ConcatStrings<T0, T1>(T1 first, T0 second, int key1, int key2) where T0 : class where T1 : class
        {
            return string.Concat((string)(object)first, (string)(object)second);
        }

        /// <summary>
        /// The field is picked by (key1 ^ key2) - 121. For example, key1 = 120 and key2 = (char)1
        /// give 121 - 121 = 0, which returns PasPay, while key1 = 122 and key2 = (char)0 give 1,
        /// which returns TamBoyCm. Any result outside 0 to 6 returns the fixed constant in the
        /// default branch.
        /// </summary>
        internal static double ReadProjectParameter<T0>(T0 project, int key1, char key2) where T0 : CProject
        {
            switch ((key1 ^ key2) - 121)
            {
                case 0:
                    return project.PasPay;
                case 1:
                    return project.TamBoyCm;
                case 2:
                    return project.POF;
                case 3:
                    return project.DIMLFAC;
                case 4:
                    return project.MinGonBoy;
                case 5:
                    return project.EtrBos;
                case 6:
                    return project.EtrAra1;
                default:
                    return 0.27091730627810146;
            }
        }

        /// <summary>
        /// The function is chosen by (key2 ^ key1) - 109. With key1 = 'm' (109) and key2 = 0 the
        /// result is 0, giving Math.Sqrt. With key2 = 3, 109 ^ 3 = 110 gives case 1, Math.Sin. Any
        /// other result returns value unchanged.
        /// </summary>
        internal static double ApplyMathFunction(double value, char key1, short key2)
        {
            switch ((key2 ^ key1) - 109)
            {
                case 0:
                    return Math.Sqrt(value);
                case 1:
                    return Math.Sin(value);
                case 2:
                    return Math.Tan(value);
                default:
                    return value;
            }
        }

        internal static string ToStringOrNull<T0>(T0 value, short key1, int key2)
        {
            // A null value (an empty cell, a row with no tag) gives null.
            return value == null ? null : ((object)value).ToString();
        }

        /// <summary>
        /// from is passed by reference only to avoid a copy. It is read but not changed.
        /// </summary>
        internal static Vector2d GetVectorBetween(ref Point2d from, Point2d to, int key1, char key2)
        {
            return from.GetVectorTo(to);
        }

        internal static void SetButtonImage<T0, T1>(T1 button, T0 image, short key1, char key2) where T0 : System.Drawing.Image where T1 : ButtonBase
        {
            button.Image = image;
        }

        /// <summary>
        /// Returns the index at which StringCollection.Add placed the item. A non-string item
        /// throws InvalidCastException.
        /// </summary>
        internal static int AddToCollection<T0, T1>(T1 collection, T0 item, int key1, int key2) where T0 : class where T1 : StringCollection
        {
            return collection.Add((string)(object)item);
        }

        internal static string JoinText<T0, T1>(T1 first, T0 second, int key1, int key2) where T0 : class where T1 : class
        {
            return string.Concat((string)(object)first, (string)(object)second);
        }

        internal static void SetReadOnly<T0>(T0 textBox, bool readOnly, char key1, char key2) where T0 : TextBoxBase
        {
            textBox.ReadOnly = readOnly;
        }

        /// <summary>
        /// The format is given a single argument, so it may use only {0}. A {1} placeholder makes
        /// string.Format throw FormatException.
        /// </summary>
        internal static string FormatText<T0, T1>(T0 format, T1 arg, short key1, char key2) where T0 : class
        {
            return string.Format((string)(object)format, (object)arg);
        }

        internal static double GetUnitLength(ref SBoyut size, char key1, short key2)
        {
            return size.UnitLen;
        }

        /// <summary>
        /// The property is chosen by (key2 ^ key1) - 90. key1 = 90 and key2 = 1 give 91 - 90 = 1,
        /// which sets ReadOnly. key2 = 2 gives 88 - 90 = -2, which matches no case, so the band is
        /// left unchanged.
        /// </summary>
        internal static void ApplyBandState<T0>(T0 band, bool state, short key1, int key2) where T0 : DataGridViewBand
        {
            switch ((key2 ^ key1) - 90)
            {
                case 0:
                    band.Selected = state;
                    break;
                case 1:
                    band.ReadOnly = state;
                    break;
                case 2:
                    band.Frozen = state;
                    break;
            }
        }

        internal static ToolStripItemCollection GetToolStripItems<T0>(T0 toolStrip, char key1, short key2) where T0 : ToolStrip
        {
            return toolStrip.Items;
        }

        internal static void SetEntityLayer<T0, T1>(T1 entity, T0 layer, char key1, char key2) where T0 : class where T1 : Entity
        {
            entity.Layer = (string)(object)layer;
        }

        internal static void SetBandVisible<T0>(T0 band, bool visible, short key1, int key2) where T0 : DataGridViewBand
        {
            band.Visible = visible;
        }

        internal static void SetFlatStyle<T0>(T0 column, FlatStyle style, int key1, char key2) where T0 : DataGridViewButtonColumn
        {
            column.FlatStyle = style;
        }

        /// <summary>
        /// The bool result comes from XdBase.XdSave2Entity for the entity id. name must be a
        /// string, or the cast throws.
        /// </summary>
        internal static bool SaveXData<T0, T1>(T0 xdata, ObjectId id, T1 name, int key1, char key2) where T0 : XdBase where T1 : class
        {
            return xdata.XdSave2Entity(id, (string)(object)name);
        }

        internal static string FormatElevation(double elevation, short key1, char key2)
        {
            return XStr.formatElevation(elevation);
        }

        internal static DataGridViewComboBoxCell.ObjectCollection GetComboItems<T0>(T0 cell, int key1, char key2) where T0 : DataGridViewComboBoxCell
        {
            return cell.Items;
        }

        internal static Point3d GetPromptPoint<T0>(T0 result, char key1, int key2) where T0 : PromptPointResult
        {
            return result.Value;
        }

        /// <summary>
        /// Shows the dialog modally with owner as its parent and returns the button the user chose.
        /// </summary>
        internal static DialogResult ShowCommonDialog<T0, T1>(T1 dialog, T0 owner, short key1, char key2) where T0 : IWin32Window where T1 : CommonDialog
        {
            return dialog.ShowDialog(owner);
        }

        internal static System.Collections.IEnumerator GetCollectionEnumerator<T0>(T0 collection, int key1, int key2) where T0 : BaseCollection
        {
            return collection.GetEnumerator();
        }

        internal static DataGridViewCellStyle GetCellStyle<T0>(T0 cell, int key1, short key2) where T0 : DataGridViewCell
        {
            return cell.Style;
        }

        /// <summary>
        /// Both appName and value are cast to string before XData.appendXData is called. The result
        /// is passed straight through.
        /// </summary>
        internal static bool AppendXData<T0, T1>(ObjectId id, T0 appName, T1 value, char key1, int key2) where T0 : class where T1 : class
        {
            return XData.appendXData(id, (string)(object)appName, (string)(object)value);
        }

        internal static string GetFileName<T0>(T0 dialog, short key1, int key2) where T0 : FileDialog
        {
            return dialog.FileName;
        }

        /// <summary>
        /// KirisForm's own state (its controls beyond the designer's, the axis and beam selection
        /// and the drawing settings), reached through KirisForm.axisSettings.
        /// </summary>
        internal sealed class FormControls
        {
            /// <summary>
            /// Because the constructor is empty and no field has an initializer, every reference
            /// here, including these lists and the dictionary, stays null until a caller assigns
            /// it.
            /// </summary>
            internal List<string> MainAxes;
            internal List<string> GroupNames;
            internal Dictionary<string, double> AxisPositions;
            internal string MainAxis;
            internal IContainer components;
            internal ToolTip toolTip;
            internal DataGridView Grid;
            internal Label StatusText;
            internal TabControl Tabs;
            internal TabPage firstTabPage;
            internal ToolStripMenuItem CopyItem;
            internal ToolStripMenuItem DeleteBeamItem;
            internal PictureBox SeatPicture;
            internal DataGridViewTextBoxColumn column1;
            internal DataGridViewTextBoxColumn column2;
            internal DataGridViewTextBoxColumn column3;
            internal DataGridViewTextBoxColumn column4;
            internal Label UnitLabel;
            internal Label label2;
            internal Label label3;
            internal Label label4;
            internal TextBox FirstBeamText;
            internal TextBox SistemTextBox;
            internal Label label5;
            internal DataGridView AxisGrid;
            internal ToolStripMenuItem ClearUiItem;
            internal ToolStripMenuItem ClearAiItem;
            internal ToolStripMenuItem ClearGovItem;
            internal ToolStripMenuItem CopyBarsItem;
            internal ToolStripMenuItem menuItem7;
            internal TabPage secondTabPage;
            internal TextBox BarBeamText;
            internal DataGridView BarGrid;
            internal TextBox WidthTextBox;
            internal Label label6;
            internal Label label7;
            internal DataGridViewTextBoxColumn column5;
            internal DataGridViewTextBoxColumn column6;
            internal DataGridViewTextBoxColumn column7;
            internal DataGridViewTextBoxColumn column8;
            internal DataGridViewTextBoxColumn column9;
            internal DataGridViewTextBoxColumn column10;
            internal DataGridViewTextBoxColumn column11;
            internal DataGridViewTextBoxColumn column12;
            internal DataGridViewTextBoxColumn column13;
            internal DataGridViewTextBoxColumn column14;
            internal DataGridViewTextBoxColumn column15;
            internal DataGridViewTextBoxColumn column16;
            internal DataGridViewTextBoxColumn column17;
            internal DataGridViewTextBoxColumn column18;
            internal ToolStripMenuItem menuItem8;
            internal ToolStripSeparator separator;
            internal ToolStripMenuItem menuItem9;
            internal ToolStripMenuItem menuItem10;
            internal ToolStripMenuItem menuItem11;
            internal ToolStripMenuItem menuItem12;
            internal DataGridViewComboBoxColumn SeatRightColumn;
            internal DataGridViewTextBoxColumn column19;
            internal DataGridViewTextBoxColumn column20;
            internal DataGridViewButtonColumn StirrupColumn;
            /// <summary>
            /// These beam references start as null. Code that reads them must check them or set
            /// them first.
            /// </summary>
            internal CKiris FirstBeam;
            internal CKiris LastBeam;
            internal CKiris CurrentKiris;
            /// <summary>
            /// An ObjectId field starts as its default value, not as an id from any drawing.
            /// </summary>
            internal ObjectId LastId;
            internal double Scale;
            internal double Cover;
            internal double MaxLength;
            internal double MFB2;
            internal double MFH;
            internal double TopElevation;
            internal double UstAdvSabit;
            internal double UstAdvUzunluk;
            internal double AltAdvAraligi;
            internal double lineScale;
            internal double spaceLabel;
            internal double MinOffset;
            internal double SavedMinOffset;
            internal double LayerSpacing;
            internal Point3d BasePoint;
            internal int AksIndex;
            internal bool isSelected;
            internal bool Updating;
            internal CKiris beam4;
            internal CKiris beam5;
            internal CKirGrp KirGroup;
            internal bool NewRow;
            internal bool AutoFill;
            internal CAks CurrentAks;
            internal string AksName;
            internal bool active;
            internal int jumpFrom;
            internal int jumpTo;
            // Names the callers use beyond the fields above.
            internal string mainAxisType;
            internal string Caption;
            internal TextBox ElevationTextBox;
            internal ToolStripButton toolStripButton;
            internal Button imageButton;
            internal int AksRowCount;
            internal int BarRow;
            internal bool showText;
            internal bool boolKrsTxt;
            // Layout values the tree never sets (they stay 0 / false).
            internal bool HasSecondLayer;
            internal double LabelOffset;
            internal double BandHeight;
            internal double BandShift;
            internal double BarSpacing;
            internal double BottomOffset;
            internal double DimensionOffset;
            internal double HookLength;
            internal double KsLsm;
            internal double LevelOffset;
            internal double Offset;
            internal double RightItemsHeight;
            internal double RulerHeight;
            internal bool ShowRuler;
            internal bool HasSlab;
            internal double SlabThickness;
            internal double TextOffset;
            internal double BarDimOffset;
            internal double kancaKot;
            internal double kaydirma;

            /// <summary>
            /// Sets nothing, so all numbers start at 0 and all flags at false until a caller
            /// assigns them.
            /// </summary>
            internal FormControls()
            {
            }
        }
    }
}
