/*
 * Presents a fixed tool window with a grid of image tiles. It returns the tile the user clicks as
 * a string in TIP. InitializeComponent builds each tile through SetupPicture and wires it to its
 * own click handler. Every handler passes a decoded string to SelectType, which stores it, sets
 * DialogResult to OK and closes the form, so a caller shows the form, checks for OK, then reads
 * TIP. The remaining static generics forward to a member of an AutoCAD, WinForms, HASP or
 * application object, and several of them pick that member from two key arguments.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Aladdin.HASP;
using App.Icons;
using Braviro.Rebar;
using telvar = Autodesk.AutoCAD.DatabaseServices;
using geoalan = Autodesk.AutoCAD.Geometry;
using editor = Autodesk.AutoCAD.EditorInput;

namespace LANTAVO.Main
{
    public partial class fDemirTip : Form
    {
        /// <summary>
        /// Stays null until a tile is clicked. If a modal ShowDialog is closed any other way, it
        /// returns Cancel and this field is left unset, so callers should check the result before
        /// using it.
        /// </summary>
        public string TIP;
        #region Visual Elements
        /// <summary>
        /// Tiles kept as fields on the form. The remaining tiles live on the icons object, and both
        /// kinds are laid out and added to Controls the same way.
        /// </summary>
        private PictureBox pbType00;
        private PictureBox pbType03;
        private PictureBox pbType04;
        private PictureBox pbType05;
        private PictureBox pbType09;
        private PictureBox pbType12;
        private PictureBox pbType14;
        private PictureBox pbType17;
        private PictureBox pbType19;
        private PictureBox pbType20;
        private PictureBox pbType24;
        private PictureBox pbType25;
        private PictureBox pbType27;
        private PictureBox pbType32;
        private PictureBox pbType33;
        private PictureBox pbType38;
        #endregion
        /// <summary>
        /// Holds the IconBox tiles that InitializeComponent creates and places. Dispose releases
        /// its Components when present.
        /// </summary>
        private RebarNative.ButtonIcons icons = new RebarNative.ButtonIcons();

        public fDemirTip()
        {
            InitializeComponent();
        }

        /// <summary>
        /// TIP is set before DialogResult so the value is in place by the time ShowDialog returns.
        /// On a modal form, assigning DialogResult already ends the dialog. Close also covers a
        /// form shown with Show, where DialogResult alone would not hide it.
        /// </summary>
        private void SelectType(string type)
        {
            this.TIP = type;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The handlers below differ only in the string they pass. The decoding call and its
        /// arguments decide what ends up in TIP, so changing a tile's result means changing that
        /// call, not SelectType.
        /// </summary>
        private void Type00_Click(object sender, EventArgs e)
        {
            SelectType(RebarNative.DecodeString(27, 2, 312221282, 17));
        }

        private void Type01_Click(object sender, EventArgs e)
        {
            SelectType(TableTemplate.DecodeString(963052102, null, 0));
        }

        private void Type02_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711583, 'Ö', 2, null));
        }

        private void Type03_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711600, '\u0081', 1, sender));
        }

        private void Type04_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711291, 'Õ', 7, null));
        }

        private void Type06_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711602, 'P', 8, sender));
        }

        private void Type07_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711599, 'K', 1, sender));
        }

        private void Type08_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711232, '©', 7, sender));
        }

        private void Type09_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711248, 'w', 3, null));
        }

        private void Type10_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711252, 'C', 0, sender));
        }

        private void Type11_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711261, 'r', 4, sender));
        }

        private void Type12_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711237, '¼', 7, null));
        }

        private void Type13_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711232, '6', 8, sender));
        }

        private void Type14_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711240, '\v', 5, null));
        }

        private void Type15_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711266, 'F', 3, null));
        }

        private void Type16_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711273, '¼', 3, sender));
        }

        private void Type17_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711275, 'y', 4, null));
        }

        private void Type18_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711180, ':', 7, null));
        }

        private void Type19_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711176, 'ù', 4, null));
        }

        private void Type20_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711211, 't', 1, sender));
        }

        private void Type21_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711218, 'H', 3, null));
        }

        private void Type22_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711362, '³', 4, sender));
        }

        /// <summary>
        /// Wired to IconBox25, the tile at (542, 276) with tab index 41, even though it sits among
        /// the lower-numbered handlers here.
        /// </summary>
        private void Type41_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711556, '\b', 2, sender));
        }

        private void Type23_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711584, 'ü', 0, sender));
        }

        private void Type05_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711587, '\u0085', 6, sender));
        }

        private void Type31_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711227, 'w', 4, sender));
        }

        private void Type24_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711561, 'ÿ', 2, null));
        }

        private void Type25_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711212, '\u008E', 3, null));
        }

        private void Type26_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711387, '£', 6, sender));
        }

        private void Type27_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711175, 'B', 1, null));
        }

        private void Type28_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711186, 'É', 8, null));
        }

        private void Type30_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711198, '/', 2, null));
        }

        private void Type32_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711225, 'ã', 3, null));
        }

        private void Type33_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711281, '\u0010', 7, null));
        }

        private void Type34_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711565, 'r', 1, sender));
        }

        private void Type35_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711381, '\u001A', 5, null));
        }

        private void Type36_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711374, '\u0003', 5, null));
        }

        private void Type37_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711288, 'Þ', 3, sender));
        }

        private void Type38_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711612, 'û', 3, null));
        }

        private void Type39_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711191, 'Í', 7, sender));
        }

        private void Type40_Click(object sender, EventArgs e)
        {
            SelectType(StringTables.DecodeString(1776711207, '&', 7, null));
        }

        /// <summary>
        /// Releases the icons component container only when disposing is true. It then always calls
        /// the base, which disposes the form's own controls, including every tile added to
        /// Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.icons.Components != null)
            {
                this.icons.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the layout shared by all tiles: a 100 by 60 background image at the given point,
        /// plus a name, a tab index and a click handler. TabStop is false, so tiles never take
        /// keyboard focus and the tab index only records order. Click is attached with +=, so
        /// calling this twice on one box would run its handler twice per click.
        /// </summary>
        private static void SetupPicture(PictureBox box, Image image, System.Drawing.Point location, string name, int tabIndex, EventHandler click)
        {
            box.BackgroundImage = image;
            box.Location = location;
            box.Name = name;
            box.Size = new System.Drawing.Size(100, 60);
            box.TabIndex = tabIndex;
            box.TabStop = false;
            box.Click += click;
        }

        /// <summary>
        /// Batches setup inside BeginInit/EndInit and SuspendLayout/ResumeLayout so nothing relays
        /// out per property change. Tiles sit on a grid of six columns and seven rows. Columns step
        /// by 106 (12, 118, ..., 542) and rows by 66 (12, 78, ..., 408), which is the 100 by 60
        /// tile plus a 6 pixel gap. The last column ends near 642 and the last row at 468, inside
        /// the 655 by 486 client area. Tiles anchored Top|Right would keep their distance from the
        /// right edge if the client area changed width.
        /// </summary>
        private void InitializeComponent()
        {
            this.icons.IconBox24 = new PictureBox();
            this.icons.IconBox23 = new PictureBox();
            this.pbType38 = new PictureBox();
            this.icons.IconBox22 = new PictureBox();
            this.icons.IconBox21 = new PictureBox();
            this.icons.IconBox20 = new PictureBox();
            this.icons.IconBox19 = new PictureBox();
            this.pbType33 = new PictureBox();
            this.pbType32 = new PictureBox();
            this.icons.IconBox18 = new PictureBox();
            this.icons.IconBox17 = new PictureBox();
            this.icons.IconBox16 = new PictureBox();
            this.pbType27 = new PictureBox();
            this.icons.IconBox15 = new PictureBox();
            this.pbType25 = new PictureBox();
            this.pbType24 = new PictureBox();
            this.icons.IconBox14 = new PictureBox();
            this.icons.IconBox13 = new PictureBox();
            this.icons.IconBox12 = new PictureBox();
            this.pbType20 = new PictureBox();
            this.pbType19 = new PictureBox();
            this.icons.IconBox11 = new PictureBox();
            this.pbType17 = new PictureBox();
            this.icons.IconBox10 = new PictureBox();
            this.icons.IconBox09 = new PictureBox();
            this.pbType14 = new PictureBox();
            this.icons.IconBox08 = new PictureBox();
            this.pbType12 = new PictureBox();
            this.icons.IconBox07 = new PictureBox();
            this.icons.IconBox06 = new PictureBox();
            this.pbType09 = new PictureBox();
            this.icons.IconBox05 = new PictureBox();
            this.icons.IconBox04 = new PictureBox();
            this.icons.IconBox03 = new PictureBox();
            this.pbType05 = new PictureBox();
            this.pbType04 = new PictureBox();
            this.pbType03 = new PictureBox();
            this.icons.IconBox02 = new PictureBox();
            this.icons.IconBox01 = new PictureBox();
            this.pbType00 = new PictureBox();
            this.icons.IconBox25 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox24).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox23).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType38).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox22).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox21).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox20).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox19).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType33).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType32).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox18).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox17).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox16).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType27).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox15).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType25).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType24).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox14).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox13).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType20).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType19).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox11).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType17).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox09).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType14).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox08).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox07).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox06).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType09).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox05).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox04).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox03).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType05).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType04).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType03).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox02).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox01).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType00).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox25).BeginInit();
            this.SuspendLayout();
            SetupPicture(this.icons.IconBox24, IconResources.IconImage15, new System.Drawing.Point(223, 408), StringTables.DecodeString(1776709808, '!', 3, null), 40, new EventHandler(this.Type40_Click));
            SetupPicture(this.icons.IconBox23, IconResources.IconImage14, new System.Drawing.Point(118, 408), RebarNative.DecodeString(11, 1, 312221399, 16), 39, new EventHandler(this.Type39_Click));
            SetupPicture(this.pbType38, IconResources.IconImage50, new System.Drawing.Point(331, 342), TableTemplate.DecodeString(963052400, null, 3), 38, new EventHandler(this.Type38_Click));
            SetupPicture(this.icons.IconBox22, IconResources.IconImage49, new System.Drawing.Point(225, 342), TableTemplate.DecodeString(963052410, null, 4), 37, new EventHandler(this.Type37_Click));
            this.icons.IconBox21.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SetupPicture(this.icons.IconBox21, IconResources.IconImage45, new System.Drawing.Point(436, 276), StringTables.DecodeString(1776710998, '\u0094', 1, null), 36, new EventHandler(this.Type36_Click));
            SetupPicture(this.icons.IconBox20, IconResources.IconImage43, new System.Drawing.Point(224, 276), RebarNative.DecodeString(14, 7, 312221403, 29), 35, new EventHandler(this.Type35_Click));
            SetupPicture(this.icons.IconBox19, IconResources.IconImage20, new System.Drawing.Point(436, 12), TableTemplate.DecodeString(963053015, null, 0), 34, new EventHandler(this.Type34_Click));
            SetupPicture(this.pbType33, IconResources.IconImage47, new System.Drawing.Point(11, 342), EtikTip.DecodeString(1L, 2, 1548110681, typeof(PositionFinderForm.DiameterFilter)), 33, new EventHandler(this.Type33_Click));
            SetupPicture(this.pbType32, IconResources.IconImage48, new System.Drawing.Point(118, 342), StringTables.DecodeString(1776711000, '\u0089', 0, null), 32, new EventHandler(this.Type32_Click));
            SetupPicture(this.icons.IconBox18, IconResources.IconImage53, new System.Drawing.Point(11, 408), EtikTip.DecodeString(9L, 4, 1548110682, typeof(PositionFinderForm.RevisionFilter)), 31, new EventHandler(this.Type31_Click));
            SetupPicture(this.icons.IconBox17, IconResources.IconImage17, new System.Drawing.Point(435, 408), RebarNative.DecodeString(16, 2, 312221401, 29), 30, new EventHandler(this.Type30_Click));
            SetupPicture(this.icons.IconBox16, IconResources.IconImage16, new System.Drawing.Point(329, 408), EtikTip.DecodeString(14L, 2, 1548111105, typeof(LANTAVO.DemMetraj.Metraj.LoopState)), 28, new EventHandler(this.Type28_Click));
            SetupPicture(this.pbType27, IconResources.IconImage23, new System.Drawing.Point(118, 78), RebarNative.DecodeString(18, 0, 312219317, 2), 27, new EventHandler(this.Type27_Click));
            SetupPicture(this.icons.IconBox15, IconResources.IconImage22, new System.Drawing.Point(12, 78), RebarNative.DecodeString(0, 4, 312219547, 29), 26, new EventHandler(this.Type26_Click));
            SetupPicture(this.pbType25, IconResources.IconImage21, new System.Drawing.Point(543, 12), EtikTip.DecodeString(13L, 8, 1548108377, typeof(PositionFinderForm.QuantityFilter)), 25, new EventHandler(this.Type25_Click));
            this.pbType24.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SetupPicture(this.pbType24, IconResources.IconImage19, new System.Drawing.Point(330, 12), TableTemplate.DecodeString(963054401, null, 2), 24, new EventHandler(this.Type24_Click));
            this.icons.IconBox14.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SetupPicture(this.icons.IconBox14, IconResources.IconImage51, new System.Drawing.Point(437, 342), EtikTip.DecodeString(9L, 2, 1548108649, typeof(fDemirTip)), 23, new EventHandler(this.Type23_Click));
            this.icons.IconBox13.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SetupPicture(this.icons.IconBox13, IconResources.IconImage44, new System.Drawing.Point(330, 276), EtikTip.DecodeString(13L, 0, 1548108654, typeof(IconResources)), 22, new EventHandler(this.Type22_Click));
            SetupPicture(this.icons.IconBox12, IconResources.IconImage41, new System.Drawing.Point(11, 276), StringTables.DecodeString(1776710222, 'n', 5, null), 21, new EventHandler(this.Type21_Click));
            SetupPicture(this.pbType20, IconResources.IconImage40, new System.Drawing.Point(543, 210), TableTemplate.DecodeString(963054396, null, 4), 20, new EventHandler(this.Type20_Click));
            SetupPicture(this.pbType19, IconResources.IconImage39, new System.Drawing.Point(436, 210), RebarNative.DecodeString(22, 2, 312219544, 19), 19, new EventHandler(this.Type19_Click));
            SetupPicture(this.icons.IconBox11, IconResources.IconImage38, new System.Drawing.Point(330, 210), TableTemplate.DecodeString(963053032, null, 4), 18, new EventHandler(this.Type18_Click));
            SetupPicture(this.pbType17, IconResources.IconImage37, new System.Drawing.Point(224, 210), EtikTip.DecodeString(8L, 6, 1548111296, typeof(PositionFinderForm.QuantityRepeatFilter)), 17, new EventHandler(this.Type17_Click));
            SetupPicture(this.icons.IconBox10, IconResources.IconImage36, new System.Drawing.Point(118, 210), StringTables.DecodeString(1776710095, '\u0086', 5, null), 16, new EventHandler(this.Type16_Click));
            SetupPicture(this.icons.IconBox09, IconResources.IconImage35, new System.Drawing.Point(12, 210), StringTables.DecodeString(1776710098, '\u009D', 0, null), 15, new EventHandler(this.Type15_Click));
            SetupPicture(this.pbType14, IconResources.IconImage34, new System.Drawing.Point(542, 144), TableTemplate.DecodeString(963052981, null, 2), 14, new EventHandler(this.Type14_Click));
            SetupPicture(this.icons.IconBox08, IconResources.IconImage33, new System.Drawing.Point(437, 144), TableTemplate.DecodeString(963052972, null, 0), 13, new EventHandler(this.Type13_Click));
            SetupPicture(this.pbType12, IconResources.IconImage32, new System.Drawing.Point(330, 144), StringTables.DecodeString(1776710084, '"', 5, null), 12, new EventHandler(this.Type12_Click));
            SetupPicture(this.icons.IconBox07, IconResources.IconImage31, new System.Drawing.Point(224, 144), RebarNative.DecodeString(18, 3, 312219972, 15), 11, new EventHandler(this.Type11_Click));
            SetupPicture(this.icons.IconBox06, IconResources.IconImage30, new System.Drawing.Point(118, 144), StringTables.DecodeString(1776710101, 'n', 2, null), 10, new EventHandler(this.Type10_Click));
            SetupPicture(this.pbType09, IconResources.IconImage29, new System.Drawing.Point(12, 144), RebarNative.DecodeString(3, 0, 312220056, 14), 9, new EventHandler(this.Type09_Click));
            SetupPicture(this.icons.IconBox05, IconResources.IconImage28, new System.Drawing.Point(542, 78), RebarNative.DecodeString(0, 7, 312219274, 27), 8, new EventHandler(this.Type08_Click));
            SetupPicture(this.icons.IconBox04, IconResources.IconImage27, new System.Drawing.Point(437, 78), EtikTip.DecodeString(2L, 8, 1548110987, typeof(MarkerNames)), 7, new EventHandler(this.Type07_Click));
            SetupPicture(this.icons.IconBox03, IconResources.IconImage26, new System.Drawing.Point(330, 78), EtikTip.DecodeString(5L, 3, 1548111063, typeof(IconResources)), 6, new EventHandler(this.Type06_Click));
            SetupPicture(this.pbType05, IconResources.IconImage52, new System.Drawing.Point(543, 342), StringTables.DecodeString(1776709816, 'Ä', 4, null), 5, new EventHandler(this.Type05_Click));
            SetupPicture(this.pbType04, IconResources.IconImage42, new System.Drawing.Point(118, 276), EtikTip.DecodeString(7L, 5, 1548111034, typeof(TurkishLabels)), 4, new EventHandler(this.Type04_Click));
            SetupPicture(this.pbType03, IconResources.IconImage25, new System.Drawing.Point(224, 78), RebarNative.DecodeString(12, 0, 312219377, 31), 3, new EventHandler(this.Type03_Click));
            SetupPicture(this.icons.IconBox02, IconResources.IconImage18, new System.Drawing.Point(224, 12), TableTemplate.DecodeString(963052768, null, 6), 2, new EventHandler(this.Type02_Click));
            SetupPicture(this.icons.IconBox01, IconResources.IconImage13, new System.Drawing.Point(118, 12), TableTemplate.DecodeString(963052720, null, 3), 1, new EventHandler(this.Type01_Click));
            SetupPicture(this.pbType00, IconResources.IconImage12, new System.Drawing.Point(12, 12), StringTables.DecodeString(1776709795, '»', 3, null), 0, new EventHandler(this.Type00_Click));
            this.icons.IconBox25.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SetupPicture(this.icons.IconBox25, IconResources.IconImage46, new System.Drawing.Point(542, 276), StringTables.DecodeString(1776709766, '\u0001', 6, null), 41, new EventHandler(this.Type41_Click));
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(655, 486);
            this.Controls.Add(this.icons.IconBox25);
            this.Controls.Add(this.icons.IconBox24);
            this.Controls.Add(this.icons.IconBox23);
            this.Controls.Add(this.pbType38);
            this.Controls.Add(this.icons.IconBox22);
            this.Controls.Add(this.icons.IconBox21);
            this.Controls.Add(this.icons.IconBox20);
            this.Controls.Add(this.icons.IconBox19);
            this.Controls.Add(this.pbType33);
            this.Controls.Add(this.pbType32);
            this.Controls.Add(this.icons.IconBox18);
            this.Controls.Add(this.icons.IconBox17);
            this.Controls.Add(this.icons.IconBox16);
            this.Controls.Add(this.pbType27);
            this.Controls.Add(this.icons.IconBox15);
            this.Controls.Add(this.pbType25);
            this.Controls.Add(this.pbType24);
            this.Controls.Add(this.icons.IconBox14);
            this.Controls.Add(this.icons.IconBox13);
            this.Controls.Add(this.icons.IconBox12);
            this.Controls.Add(this.pbType20);
            this.Controls.Add(this.pbType19);
            this.Controls.Add(this.icons.IconBox11);
            this.Controls.Add(this.pbType17);
            this.Controls.Add(this.icons.IconBox10);
            this.Controls.Add(this.icons.IconBox09);
            this.Controls.Add(this.pbType14);
            this.Controls.Add(this.icons.IconBox08);
            this.Controls.Add(this.pbType12);
            this.Controls.Add(this.icons.IconBox07);
            this.Controls.Add(this.icons.IconBox06);
            this.Controls.Add(this.pbType09);
            this.Controls.Add(this.icons.IconBox05);
            this.Controls.Add(this.icons.IconBox04);
            this.Controls.Add(this.icons.IconBox03);
            this.Controls.Add(this.pbType05);
            this.Controls.Add(this.pbType04);
            this.Controls.Add(this.pbType03);
            this.Controls.Add(this.icons.IconBox02);
            this.Controls.Add(this.icons.IconBox01);
            this.Controls.Add(this.pbType00);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = RebarNative.DecodeString(30, 1, 312219536, 7);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = RebarNative.DecodeString(8, 5, 312219552, 13);
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox24).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox23).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType38).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox22).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox21).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox20).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox19).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType33).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType32).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox18).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox17).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox16).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType27).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox15).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType25).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType24).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox14).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox13).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox12).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType20).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType19).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox11).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType17).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox10).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox09).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType14).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox08).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType12).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox07).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox06).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType09).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox05).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox04).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox03).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType05).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType04).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType03).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox02).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox01).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbType00).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.icons.IconBox25).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A static constructor runs once, before the first instance or any static member is used,
        /// including the helpers below. Resolver registration therefore precedes all of them.
        /// </summary>
        static fDemirTip()
        {
            fProject.RegisterResolvers();
        }

        /// <summary>
        /// This and the other one-line helpers below forward to a single member of the given
        /// object. The generic constraint lets any subclass of the named type be passed.
        /// </summary>
        internal static void AddTypedValue<T0>(T0 buffer, telvar.TypedValue value, char key1, short key2) where T0 : telvar.ResultBuffer
        {
            buffer.Add(value);
        }

        internal static int ReadIntegerResult<T0>(T0 result, int key1, char key2) where T0 : editor.PromptIntegerResult
        {
            return result.Value;
        }

        internal static ListBox.ObjectCollection GetListItems<T0>(T0 listBox, int key1, int key2) where T0 : ListBox
        {
            return listBox.Items;
        }

        internal static void CommitTransaction<T0>(T0 transaction, short key1, int key2) where T0 : telvar.Transaction
        {
            transaction.Commit();
        }

        /// <summary>
        /// Chooses the field by (key2 ^ key1) - 6. Only results 0 to 7 read a field; anything else,
        /// including negative values, returns a fixed constant. Example: key1 = 0 and key2 =
        /// (char)8 give 8 - 6 = 2, which returns MaxHt. Key1 = 1 and key2 = (char)6 give 7 - 6 = 1,
        /// which returns AvLen.
        /// </summary>
        internal static double ReadDonatiValue<T0>(T0 donati, int key1, char key2) where T0 : Donati
        {
            switch ((key2 ^ key1) - 6)
            {
                case 0:
                    return donati.AraMax;
                case 1:
                    return donati.AvLen;
                case 2:
                    return donati.MaxHt;
                case 3:
                    return donati.MaxWd;
                case 4:
                    return donati.B2max;
                case 5:
                    return donati.B3max;
                case 6:
                    return donati.B8max;
                case 7:
                    return donati.B8min;
                default:
                    return 4.577115712753944;
            }
        }

        /// <summary>
        /// Uses the same scheme with offset 46 and cases 0 to 3. Case 0 returns B1max while the
        /// other cases return min fields. Example: key1 = '0' (48) and key2 = 0 give 48 - 46 = 2,
        /// which returns B4min. Key1 = '.' (46) and key2 = 0 return B1max.
        /// </summary>
        internal static double ReadDonatiMinValue<T0>(T0 donati, char key1, int key2) where T0 : Donati
        {
            switch ((key1 ^ key2) - 46)
            {
                case 0:
                    return donati.B1max;
                case 1:
                    return donati.B3min;
                case 2:
                    return donati.B4min;
                case 3:
                    return donati.B5min;
                default:
                    return 0.27237295077952645;
            }
        }

        /// <summary>
        /// Uses offset 38 with cases 0 to 5. Example: key1 = '+' (43) and key2 = 0 give 5, which
        /// returns Ara. Key1 = '&amp;' (38) and key2 = 5 give 35 - 38 = -3, which falls to the
        /// fixed default.
        /// </summary>
        internal static double ReadDonatiMaxValue<T0>(T0 donati, char key1, int key2) where T0 : Donati
        {
            switch ((key1 ^ key2) - 38)
            {
                case 0:
                    return donati.B1min;
                case 1:
                    return donati.B2min;
                case 2:
                    return donati.B4max;
                case 3:
                    return donati.B5max;
                case 4:
                    return donati.B7min;
                case 5:
                    return donati.Ara;
                default:
                    return 0.5543741530004246;
            }
        }

        internal static geoalan.Point2d GetPoint2dAt<T0>(T0 points, int index, short key1, char key2) where T0 : geoalan.Point2dCollection
        {
            return points[index];
        }

        /// <summary>
        /// Setting AutomaticDelay also resets the other tooltip delays from it. For 500,
        /// InitialDelay becomes 500, ReshowDelay 100 and AutoPopDelay 5000.
        /// </summary>
        internal static void SetToolTipDelay<T0>(T0 toolTip, int delay, short key1, int key2) where T0 : ToolTip
        {
            toolTip.AutomaticDelay = delay;
        }

        internal static void SetLinkLabelTabStop<T0>(T0 linkLabel, bool tabStop, int key1, short key2) where T0 : LinkLabel
        {
            linkLabel.TabStop = tabStop;
        }

        /// <summary>
        /// Uses offset 24: an XOR of 24 reads BenzerAdet, 25 reads BkmSay, and anything else
        /// returns 0. A caller cannot tell that 0 apart from a real zero count. Example: key1 = 25
        /// and key2 = 0 give 1, which returns BkmSay.
        /// </summary>
        internal static uint ReadBalonCount<T0>(T0 balon, int key1, short key2) where T0 : Balon
        {
            switch ((key2 ^ key1) - 24)
            {
                case 0:
                    return balon.BenzerAdet;
                case 1:
                    return balon.BkmSay;
                default:
                    return 0;
            }
        }

        internal static void SetRowHeight<T0>(T0 row, double height, char key1, char key2) where T0 : telvar.Row
        {
            row.Height = height;
        }

        internal static telvar.Cell GetCellFromRange<T0>(T0 range, int row, int column, short key1, short key2) where T0 : telvar.CellRange
        {
            return range[row, column];
        }

        /// <summary>
        /// Returns the status from Read unchanged. Because value is passed by ref, whatever Read
        /// stores in it reaches the caller's variable directly.
        /// </summary>
        internal static HaspStatus ReadHaspFile<T0>(T0 file, ref byte value, int key1, int key2) where T0 : HaspFile
        {
            return file.Read(ref value);
        }

        internal static long ReadBalonChildId<T0>(T0 balon, int key1, short key2) where T0 : Balon
        {
            return balon.ChildId1;
        }

        /// <summary>
        /// Stream.Write throws if offset plus count runs past the end of buffer or the stream
        /// cannot be written. Nothing is caught here.
        /// </summary>
        internal static void WriteBytesToStream<T0>(T0 stream, byte[] buffer, int offset, int count, char key1, short key2) where T0 : Stream
        {
            stream.Write(buffer, offset, count);
        }

        /// <summary>
        /// Uses offset 83: 'S' (83) with key2 = 0 reads EtrAra1, and 'T' (84) with key2 = 0 reads
        /// EtrAra2. Any other pair returns a fixed constant.
        /// </summary>
        internal static double ReadProjectEtrAra<T0>(T0 project, char key1, int key2) where T0 : CProject
        {
            switch ((key2 ^ key1) - 83)
            {
                case 0:
                    return project.EtrAra1;
                case 1:
                    return project.EtrAra2;
                default:
                    return 0.5069228321472933;
            }
        }

        internal static void SetProjectUnits<T0>(T0 project, DpUnit units, int key1, char key2) where T0 : CProject
        {
            project.Units = units;
        }

        internal static void SetTabMultiline<T0>(T0 tabControl, bool multiline, short key1, char key2) where T0 : TabControl
        {
            tabControl.Multiline = multiline;
        }

        internal static geoalan.Point3d ReadBlockPosition<T0>(T0 block, char key1, int key2) where T0 : telvar.BlockReference
        {
            return block.Position;
        }
    }
}
