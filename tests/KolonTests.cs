using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Braviro.Acad;
using Braviro.Rebar;
using LANTAVO.Kolon;
using LANTAVO.Main;
using Xunit;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

using static Tests.Reflect;

namespace Tests
{
    /// <summary>
    /// The column designer behind the licence gate: the project, layers and support path Kolon's
    /// start-up sets once its checks pass (from the support drawings), then fKolon's own controls and handlers on a new drawing.
    /// </summary>
    public class KolonTests : IDisposable
    {
        readonly fKolon form;

        public KolonTests()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Editor.Output = TextWriter.Null;
            // A message box the code shows is answered from Editor.Input (closed at its end).
            Autodesk.AutoCAD.ApplicationServices.DialogInput.Install();
            SupportDrawings.NewDrawing();
            form = new fKolon();
            form.Show();
        }

        public void Dispose()
        {
            if (!form.IsDisposed) form.Dispose();
            Editor.Input = null;
            Editor.Output = Console.Out;
        }

        static string Text(fKolon f, string box) { return ((Control)Get(f, box)).Text; }

        static CKolon Column(fKolon f) { return (CKolon)Get(f, "model.ProjectIndex"); }

        static List<CDonati> Bars(fKolon f) { return (List<CDonati>)Get(f, "model.Items"); }

        /// <summary>Types the text into the box (its tab brought to front) and leaves it, as the user does.</summary>
        static void Enter(fKolon f, string box, string text)
        {
            var c = (Control)Get(f, box);
            for (var p = c.Parent; p != null; p = p.Parent)
                if (p is TabPage) ((TabControl)p.Parent).SelectedTab = (TabPage)p;
            c.Text = text;
            Call(c, "OnLeave", EventArgs.Empty);
        }

        /// <summary>Types the value into a beam cell (rows left, right, top, bottom; columns H, B, S, level) and ends the edit.</summary>
        void Beam(int row, int col, string value) { Input(form, "!CELL dataGrid " + row + " " + col + " " + value); }

        /// <summary>Clicks the bar of the preview at that position and number.</summary>
        void ClickBar(ColBarPos pos, int no)
        {
            var bar = Bars(form).Single(d => d.Pos == pos && d.No == no);
            Input(form, "!CLICK PreviewBox " + (int)bar.x + "," + (int)bar.y);
        }

        void Enter(string box, string text) { Enter(form, box, text); }

        static void Section(fKolon f, string a, string b, string h)
        {
            Enter(f, "model.ValueBox", a);
            Enter(f, "model.NameBox", b);
            Enter(f, "model.HeightBox", h);
        }

        void Section(string a, string b, string h) { Section(form, a, b, h); }

        /// <summary>OK, the frame placed at 1000,0 (its blocks from the support drawings); the drawing's entities after.</summary>
        List<DBObject> Ok()
        {
            var db = AcApp.DocumentManager.MdiActiveDocument.Database;
            Editor.Input = new StringReader("1000,0\n");
            ((Button)Get(form, "ApplyButton")).PerformClick();
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                return ms.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).ToList();
            }
        }

        [Fact]
        public void BarsPerSideGiveTheBarCountAndTheLapLength()
        {
            Section("40", "60", "300");

            // Bars at most 25 cm apart: 3 on a side of 40, 4 on a side of 60, the corners shared.
            Assert.Equal(3, Column(form).BarXRep);
            Assert.Equal(4, Column(form).BarYRep);
            Assert.Equal(10, Bars(form).Count);
            Assert.Equal(4, Bars(form).Count(d => d.Stat == ColBarStat.Covered));
            Enter("BarXRepBox", "4");
            Assert.Equal(12, Bars(form).Count);
            Enter("BarXRepBox", "2");
            Assert.True(((Control)Get(form, "Canvas")).Visible);
            Assert.Equal(4, Column(form).BarXRep);
            // The lap is 50 bar diameters (16 mm) when that beats 1.5 anchorage lengths.
            Assert.Equal("80", Text(form, "model.OriginXBox"));
            Assert.Equal(80, (double)Get(form, "BarLength"));
            // A new diameter gives a new lap, and the bottom zone that holds it follows.
            Enter("BarDiaBox", "20");
            Assert.Equal("100", Text(form, "model.OriginXBox"));
            Assert.Equal(100, (double)Get(form, "BarLength"));
            Assert.Equal("100", Text(form, "ConcreteTextBox"));
        }

        [Theory]
        [InlineData("40", "60", "600", 100)]
        [InlineData("40", "60", "300", 60)]
        [InlineData("25", "25", "240", 50)]
        public void AConfinementZoneIsASixthOfTheClearHeightTheWiderSideOrHalfAMetreWhicheverIsLargest(string a, string b, string h, double zone)
        {
            Section(a, b, h);

            Assert.Equal(zone, Column(form).SarTop);
            Assert.Equal(zone.ToString("F3"), Text(form, "model.LimitBox"));
            // The bottom zone also holds the 80 cm lap of the bars coming from below.
            Assert.Equal(Math.Max(zone, 80), Column(form).SarBot);
        }

        [Fact]
        public void BeamsTypedIntoTheGridSetTheClearHeightAndAHeightNotAboveThemIsRefused()
        {
            Section("40", "40", "400");
            Beam(0, 1, "50");
            Beam(0, 2, "30");

            // The clear height runs up to the beam's underside (its top at the column's top,
            // +4.00 m, less 50): a sixth of it sets the confinement zone.
            Assert.Equal(350, Column(form).Ln, 6);
            Assert.Equal("58", Text(form, "model.ToleranceBox"));
            Assert.Equal("58.333", Text(form, "model.LimitBox"));
            Enter("model.HeightBox", "45");
            Assert.True(((Control)Get(form, "Canvas")).Visible);
            Assert.Equal(400, Column(form).H);
        }

        [Fact]
        public void ChoosingTheCircleTypeStartsANewCircularColumn()
        {
            Section("40", "25", "300");

            Input(form, "!PICK UnitCombo 1\n");

            Assert.Equal(KolonTipi.Circle, Column(form).Tip);
            Assert.Equal(1, ((ComboBox)Get(form, "model.UnitCombo")).SelectedIndex);
        }

        [Fact]
        public void ADesignSavedToA3dcolFileLoadsBackEqual()
        {
            Section("40", "25", "300");
            ClickBar(ColBarPos.Top, 1);
            ClickBar(ColBarPos.Bottom, 1);
            ((Button)Get(form, "ApplyButton2")).PerformClick();
            Beam(1, 1, "50");
            Beam(1, 2, "25");
            string file = Path.Combine(Path.GetTempPath(), "kolon-" + Guid.NewGuid().ToString("N") + ".3dcol");
            try
            {
                Call(form, "SaveBinary", file);
                using (var other = new fKolon())
                {
                    other.Show();
                    // The library menu's items carry a column named by its file.
                    var item = new ToolStripMenuItem { Tag = new CKolon(EDistanceUnits.eCentimeters) { FileName = file } };
                    Call(other, "OnRecentFileClicked", other, new ToolStripItemClickedEventArgs(item));

                    CKolon a = Column(form), b = Column(other);
                    Assert.Equal(new object[] { a.A, a.B, a.H, a.BarXRep, a.BarYRep, a.KirR.H, a.KirR.B, a.KirR.Elev, a.SarTop, a.SarBot },
                                 new object[] { b.A, b.B, b.H, b.BarXRep, b.BarYRep, b.KirR.H, b.KirR.B, b.KirR.Elev, b.SarTop, b.SarBot });
                    Assert.Equal(Bars(form).Select(d => d.Stat + " " + d.Pos + d.No), Bars(other).Select(d => d.Stat + " " + d.Pos + d.No));
                    Assert.Equal(ColEtrType.Ciroz, ((List<CColEtr>)Get(other, "Columns")).Single().Tip);
                    Assert.Equal("25", Text(other, "model.NameBox"));
                    Assert.Equal("300", Text(other, "model.HeightBox"));
                    // The right beam's top at the column's top, in the grid's level column.
                    Assert.Equal("+3.00", ((DataGridView)Get(other, "dataGrid"))[4, 1].Value);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void OkDrawsTheBarsStirrupsTiesAndBalloons()
        {
            Section("40", "25", "300");
            Editor.Input = new StringReader("");
            ((Button)Get(form, "ApplyButton")).PerformClick();
            // Refused while the two middle bars are held by no tie.
            Assert.False(form.IsDisposed);

            // The two middle bars get a cross tie on the preview; then every bar is held.
            ClickBar(ColBarPos.Top, 1);
            ClickBar(ColBarPos.Bottom, 1);
            ((Button)Get(form, "ApplyButton2")).PerformClick();

            var all = Ok();

            // 6 column bars 300 + 80 long; per zone one hoop (2 x 35 + 2 x 20 + 2 hooks of 10) and
            // one cross tie (35 + 2 hooks): 8, 7 and 6 of each in the three zones.
            Assert.Equal(new[] { "16x6:380", "10x8:130", "10x8:55", "10x7:130", "10x7:55", "10x6:130", "10x6:55" },
                         all.OfType<Donati>().Select(d => d.Dia + "x" + d.Qty + ":" + d.AvLen));
            Assert.Equal(2, all.OfType<Balon>().Count());
            // From the support libraries: the section's bar symbol at each of the 6 bars, and the level mark.
            Assert.Equal(6, all.OfType<BlockReference>().Count(b => b.Name == "$219060144" && b.Layer == ProjectGlobals.LAYS[LayName.Donati]));
            Assert.Equal("±0.00", ((AttributeReference)all.OfType<BlockReference>().Single(b => b.Name == "$963052091").AttributeCollection.Cast<ObjectId>().Single().GetObject(OpenMode.ForRead)).TextString);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void OnAFoundationOkTakesTheBottomZoneTheFormShows()
        {
            ((ComboBox)Get(form, "AltCombo")).SelectedIndex = 0;
            Section("25", "25", "240");
            Assert.Equal(KolonOturma.Temel, Column(form).Alt);
            // The lap of the bars from below is not held in a column standing on a foundation.
            Assert.Equal("50", Text(form, "ConcreteTextBox"));

            Ok();

            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void AtASectionChangeAFaceIsCrankedOnlyWithinASixthOfItsOwnBeamsDepth()
        {
            Section("25", "25", "300");
            // A middle bar on the top and on the bottom face, held by a cross tie.
            Enter("BarXRepBox", "3");
            ClickBar(ColBarPos.Top, 1);
            ClickBar(ColBarPos.Bottom, 1);
            ((Button)Get(form, "ApplyButton2")).PerformClick();
            Beam(0, 1, "60");
            Beam(0, 2, "25");
            Beam(1, 1, "20");
            Beam(1, 2, "25");
            ((ComboBox)Get(form, "GradeComboBox")).SelectedIndex = 1;
            Assert.Equal(KolonOturma.Boyut, Column(form).Ust);
            // The column above is 15 wide: 5 cm off on the left and on the right.
            Enter("model.DepthBox", "15");

            var bars = Ok().OfType<Donati>().Where(d => d.Dia == 16).ToList();

            // Left: 5 over a 60 deep beam, cranked (up to the beam's underside, across, up); right:
            // 5 over a 20 deep beam, anchored in the beam (up, then across it); the middle bars of
            // top and bottom go straight on, 300 + 80 long. The corner bars go with left and right.
            Assert.Equal(new[] { "2:4", "2:3", "2:2" }, bars.Select(d => d.Qty + ":" + d.NumberOfVertices));
            Assert.Equal(240, bars[0].GetPoint2dAt(1).Y - bars[0].GetPoint2dAt(0).Y, 6);
            Assert.Equal(380, bars[2].AvLen);
        }

        [Fact]
        public void WithoutAKeyTheStartUpIsRefusedAndHooksNothing()
        {
            AcadLicenseState.HKE = "";
            ProjectGlobals._DOCREAC = null;
            var app = new Kolon();
            try
            {
                Assert.Throws<Autodesk.AutoCAD.Runtime.Exception>(() => app.Initialize());
                Assert.Null(ProjectGlobals._DOCREAC);
                app.Terminate();
            }
            finally
            {
                AcadLicenseState.HKE = "";
            }
        }
    }
}
