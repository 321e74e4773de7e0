using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using Braviro.Rebar;
using LANTAVO.Kiris;
using LANTAVO.Main;
using Xunit;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

using static Tests.Reflect;

namespace Tests
{
    /// <summary>
    /// The beam designer behind the licence gate: the project, style layers and paths Kiris's
    /// start-up leaves once its checks pass (from the support drawings), then KirisForm's own
    /// controls and handlers on a new drawing that holds a main axis name K, two axis lines with their names A and B (500 apart)
    /// and a beam label "K1 25/50".
    /// </summary>
    public class KirisTests : IDisposable
    {
        readonly KirisForm form;
        readonly Database db;
        readonly StringWriter output = new StringWriter();
        readonly ObjectId lineA, lineB;

        public KirisTests()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Editor.Output = output;
            Autodesk.AutoCAD.ApplicationServices.DialogInput.Install();
            db = SupportDrawings.NewDrawing();
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                foreach (var e in new Entity[] {
                    new DBText { Position = new Point3d(0, 1000, 0), Height = 10, TextString = "K" },
                    new DBText { Position = new Point3d(0, 700, 0), Height = 10, TextString = "A" },
                    new DBText { Position = new Point3d(500, 700, 0), Height = 10, TextString = "B" },
                    new DBText { Position = new Point3d(250, 800, 0), Height = 10, TextString = "K1 25/50" } })
                {
                    ms.AppendEntity(e);
                    tr.AddNewlyCreatedDBObject(e, true);
                }
                lineA = ms.AppendEntity(new Line(new Point3d(0, 0, 0), new Point3d(0, 600, 0)));
                lineB = ms.AppendEntity(new Line(new Point3d(500, 0, 0), new Point3d(500, 600, 0)));
                tr.Commit();
            }
            form = new KirisForm();
            form.Show();
        }

        public void Dispose()
        {
            if (!form.IsDisposed) form.Dispose();
            Editor.Input = null;
            Editor.Output = Console.Out;
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in All(c)) yield return d;
            }
        }

        /// <summary>Clicks the named button (its page brought to front) or menu item; its prompts and dialogs read the input lines.</summary>
        void Click(string name, string input) { Click(form, name, input); }

        static void Click(KirisForm f, string name, string input)
        {
            Editor.Input = new StringReader(input);
            object target = All(f).FirstOrDefault(c => c.Name == name) ?? Get(f, name);
            var control = target as Control;
            if (control == null)
            {
                ((ToolStripItem)target).PerformClick();
                return;
            }
            for (var p = control.Parent; p != null; p = p.Parent)
                if (p is TabPage) ((TabControl)p.Parent).SelectedTab = (TabPage)p;
            ((Button)control).PerformClick();
        }

        List<DBObject> Entities()
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                return ms.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).ToList();
            }
        }

        List<CAks> Axes { get { return AxesOf("K"); } }
        List<CAks> AxesOf(string mainAxis) { return ((List<CAks>)Get(form, "aksList")).Where(a => a.MainAxis == mainAxis).OrderBy(a => a.Index).ToList(); }
        List<CKiris> Beams { get { return (List<CKiris>)Get(form, "KIRS"); } }
        DataGridView Bars { get { return (DataGridView)Get(form, "axisSettings.BarGrid"); } }

        /// <summary>Main axis K picked from its text; its axes A and B, each a name text, a line and two column faces.</summary>
        void AddAxes()
        {
            Click("ApplyButton", "0,1000\n");
            Click("actionButton", "0,700\n0,300\n20\n30\n500,700\n500,300\n\n\nESC\n");
        }

        /// <summary>Group G named in the group box and added.</summary>
        static void AddGroup(KirisForm f)
        {
            ((ComboBox)Get(f, "AxisComboBox")).Text = "G";
            Click(f, "addGroupButton", "");
        }

        /// <summary>Group G; the main axis, level 0 and section picked from the drawing; beam K1 picked from A (left support) to B (right support), the span prompt answered (the offered span accepted).</summary>
        void AddBeam(string span = "")
        {
            var group = (ComboBox)Get(form, "AxisComboBox");
            AddGroup(form);
            Click("applyButton", "0,1000\n0\n250,800\n");
            ((TextBox)Get(form, "valueTextBox2")).Text = "1";
            Click("pickBeamButton", "K1\n0,300\n$26550483\n500,300\n$26552763\n" + span + "\n");
            // The group chosen again shows its beams and their bars.
            group.SelectedIndex = -1;
            group.SelectedIndex = 0;
        }

        /// <summary>The bar counts and diameters typed into the beam's row of the bar grid, by column.</summary>
        void SetBars(params int[] values)
        {
            for (int i = 0; i < values.Length; i++)
                Bars[i + 1, 0].Value = values[i];
        }

        /// <summary>The draw button: it stores the beams and drags the sheet's frame (from the support library) to 0,-1920, 0.8 m above the drawing's base point 0,-2000.</summary>
        List<DBObject> Draw()
        {
            Click("ActionButton", "0,-1920\n");
            return Entities();
        }

        static string Describe(Donati d) { return d.Dia + "x" + d.Qty + ":" + d.AvLen; }

        static IEnumerable<string> Vertices(Donati d) { return Enumerable.Range(0, d.NumberOfVertices).Select(i => d.GetPoint2dAt(i).X + "," + d.GetPoint2dAt(i).Y); }

        [Fact]
        public void WithoutAKeyTheStartUpIsRefusedAndHooksNothing()
        {
            string key = AcadLicenseState.HKE;
            ProjectGlobals._DOCREAC = null;
            output.GetStringBuilder().Clear();
            try
            {
                new Kiris().Initialize();
                Assert.Null(ProjectGlobals._DOCREAC);
                // The code's own refusal (a hidden text: its token).
                Assert.Contains("$26553899", output.ToString());
            }
            finally
            {
                AcadLicenseState.HKE = key;
            }
        }

        [Fact]
        public void KirKirisOpensTheBeamDesigner()
        {
            new cmdKiris().cmd_KIR_KIRIS();
            var opened = System.Windows.Forms.Application.OpenForms.OfType<KirisForm>().Last();
            Assert.NotSame(form, opened);
            Assert.True(opened.Visible);
            opened.Dispose();
        }

        [Fact]
        public void AxesAddedToAMainAxisAreStoredOnTheirLinesAndReadBackWhenABeamIsPicked()
        {
            AddAxes();

            Assert.Equal(new[] { "A 1 20 30", "B 2 20 20" }, Axes.Select(a => a.Name + " " + a.Index + " " + a.S1A + " " + a.S2A));
            string name = null;
            Assert.True(XData.XDreadString(lineB, "$660537658", ref name));
            Assert.Equal("B", name);

            // The beam's supports come from the lines alone (no name text is asked for).
            AddBeam();
            var beam = Beams.Single();
            Assert.Equal("A-B 20/30 20/20 G", beam.AksL + "-" + beam.AksR + " " + beam.S1BL + "/" + beam.S2BL + " " + beam.S1BR + "/" + beam.S2BR + " " + beam.Grup);
        }

        [Fact]
        public void ABeamPickedBetweenTwoAxesGetsTheirDistanceAsItsSpan()
        {
            AddAxes();
            AddBeam();

            var beam = Beams.Single();
            Assert.Equal("K1 K 25x50 at 0 span 500", beam.Name + " " + beam.MainAxis + " " + beam.b + "x" + beam.h + " at " + beam.Elev + " span " + beam.L);
            Assert.Contains("<500>", output.ToString());
        }

        [Fact]
        public void ABeamWhoseSpanPromptIsCancelledIsNotAdded()
        {
            AddAxes();

            AddBeam("ESC");

            Assert.Empty(Beams);
        }

        [Fact]
        public void DrawingASmallBeamAddsItsOutlineBarsAndDimensions()
        {
            AddAxes();
            AddBeam();
            // Montage 2Ø12, span 3Ø14, web 1 row of 2Ø10.
            SetBars(2, 12, 0, 0, 0, 0, 3, 14, 0, 0, 0, 0, 1, 2, 10);

            var all = Draw();

            var bars = all.OfType<Donati>().ToList();
            // Montage and span bars run from face to face less 7.5, hooked by 1.2Ø+0.8 rounded
            // up (15 and 17); the web bar is straight, 2.5 inside the faces.
            Assert.Contains("12x2:555", bars.Select(Describe));
            Assert.Contains("14x3:559", bars.Select(Describe));
            Assert.Contains("10x2:535", bars.Select(Describe));
            var top = bars.Single(d => d.Dia == 12);
            Assert.Equal(new[] { "7.5,-2337.5", "7.5,-2322.5", "532.5,-2322.5", "532.5,-2337.5" }, Vertices(top));
            // The span bar lies a cover above the beam's bottom (50 below the top at -2320), its
            // hooks rising inside the beam.
            Assert.Equal(new[] { "7.5,-2350.5", "7.5,-2367.5", "532.5,-2367.5", "532.5,-2350.5" }, Vertices(bars.Single(d => d.Dia == 14)));
            // Stirrups Ø10 in three zones (dense at the ends).
            Assert.Equal(new uint[] { 11, 15, 11 }, bars.Where(d => d.Layer == ProjectGlobals.LAYS[LayName.AralikOk]).Select(d => d.Qty));
            // The span dimension from axis A to axis B and the beam's faces in the elevation.
            Assert.Contains(all.OfType<RotatedDimension>(), d => Math.Abs(d.XLine1Point.X - 20) < 1e-9 && Math.Abs(d.XLine2Point.X - 520) < 1e-9);
            Assert.True(all.OfType<Line>().Count(l => l.Layer == ProjectGlobals.LAYS[LayName.Kiris]) >= 4);
            // Each axis gets the style drawing's axis mark with its name; the beam its level mark.
            Assert.Equal(new[] { "DIM_103B A 20", "DIM_103B B 520", "$660537967 ±0.00 300" }, all.OfType<BlockReference>().Select(b =>
                b.Name + " " + ((AttributeReference)b.AttributeCollection.Cast<ObjectId>().Single().GetObject(OpenMode.ForRead)).TextString + " " + b.Position.X));
        }

        [Fact]
        public void AMontageBarWhoseAnchorageFitsInAWideRightSupportEndsThereStraight()
        {
            Click("ApplyButton", "0,1000\n");
            // Axis B is 40/40 wide, more than the Ø12 montage bar's anchorage.
            Click("actionButton", "0,700\n0,300\n20\n30\n500,700\n500,300\n40\n40\n\nESC\n");
            AddBeam();
            SetBars(2, 12, 0, 0, 0, 0, 3, 14);

            var top = Draw().OfType<Donati>().Single(d => d.Dia == 12);

            Assert.Equal(new[] { "7.5,-2337.5", "7.5,-2322.5", "540,-2322.5" }, Vertices(top));
        }

        [Fact]
        public void ATopBarOverAMiddleSupportIsDrawnOnlyWhereTypedAndBesideTheEndOnes()
        {
            // Axes C and D, 300 apart beyond B, each a name text and a line.
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                foreach (var x in new[] { 800, 1100 })
                    foreach (var e in new Entity[] { new DBText { Position = new Point3d(x, 700, 0), Height = 10, TextString = x == 800 ? "C" : "D" },
                                                     new Line(new Point3d(x, 0, 0), new Point3d(x, 600, 0)) })
                    {
                        ms.AppendEntity(e);
                        tr.AddNewlyCreatedDBObject(e, true);
                    }
                tr.Commit();
            }
            Click("ApplyButton", "0,1000\n");
            Click("actionButton", "0,700\n0,300\n20\n30\n500,700\n500,300\n20\n20\n800,700\n800,300\n\n\n1100,700\n1100,300\n\n\nESC\n");
            AddBeam();
            Click("pickBeamButton", "K2\n500,300\n$26550483\n800,300\n$26552763\n\n");
            Click("pickBeamButton", "K3\n800,300\n$26550483\n1100,300\n$26552763\n\n");
            var group = (ComboBox)Get(form, "AxisComboBox");
            group.SelectedIndex = -1;
            group.SelectedIndex = 0;
            // Montage 2Ø12 and span bars; top bars 2Ø16 over A (K1), C (K2, K3) and D (K3), none over B.
            int[][] rows = { new[] { 2, 12, 2, 16, 0, 0, 3, 14 }, new[] { 2, 12, 0, 0, 2, 16, 4, 18 }, new[] { 2, 12, 2, 16, 2, 16, 3, 14 } };
            for (int r = 0; r < rows.Length; r++)
                for (int i = 0; i < rows[r].Length; i++)
                    Bars[i + 1, r].Value = rows[r][i];

            var bars = Draw().OfType<Donati>().ToList();

            Assert.DoesNotContain(bars, d => d.Dia == 0 || d.Qty == 0);
            var top = bars.Where(d => d.Dia == 16).ToList();
            Assert.Equal(3, top.Count);
            // The bar over C (at 820) runs straight at the level of the hooked ones over A and D.
            Assert.Equal(new[] { "735,-2260", "905,-2260" }, Vertices(top[1]));
            Assert.All(top, d => Assert.Contains(-2260, Enumerable.Range(0, d.NumberOfVertices).Select(i => d.GetPoint2dAt(i).Y)));
        }

        [Fact]
        public void ABeamWiderThanTheTripleStirrupWidthGetsAllThreeStirrups()
        {
            AddAxes();
            AddBeam();
            Beams.Single().b = 120;
            SetBars(2, 12, 0, 0, 0, 0, 3, 14);

            var stirrups = Draw().OfType<Donati>().Where(d => d.Layer == ProjectGlobals.LAYS[LayName.AralikOk]).ToList();

            // Outer, the doubled inner pair and the middle one in each of the three zones.
            Assert.Equal(9, stirrups.Count);
            Assert.NotEqual(ObjectId.Null, Beams.Single().IdEtr3[0]);
            // Each is labelled with its own width (115, 46 and 23), as a stirrup view.
            Assert.Equal(new[] { "115", "46", "23" }, stirrups.Take(3).Select(d => d.B2T));
            Assert.All(stirrups, d => Assert.Equal(d.B2.ToString(), d.B2T));
            Assert.All(stirrups, d => Assert.Equal((uint)EtiketTipi.EtrGorunus, d.LblType));
        }

        [Fact]
        public void ASectionOfABeamWiderThanTheTripleStirrupWidthSizesItsInnerStirrupsWhateverTheDoubleStirrupType()
        {
            AddAxes();
            AddBeam();
            ProjectGlobals.CurrentProject.DblEtrType = 1;
            var beam = Beams.Single();
            beam.b = 120;
            beam.useSection = true;
            SetBars(6, 12, 0, 0, 0, 0, 6, 14);

            var texts = Draw().OfType<DBText>().Select(t => t.TextString).ToList();

            // The section's two inner stirrups in each of its two views, 46 wide, as drawn.
            Assert.Equal(4, texts.Count(t => t == "46"));
            Assert.DoesNotContain("0", texts);
        }

        [Fact]
        public void ABottomBarAddedAtTheLastRightSupportBendsUpByWhatItsSupportLacksOfItsAnchorage()
        {
            AddAxes();
            AddBeam();
            Beams.Single().h = 30;
            // Span 3Ø14; 2Ø32 added at the bottom of the right end.
            SetBars(2, 12, 0, 0, 0, 0, 3, 14, 0, 0, 2, 32);

            var bar = Draw().OfType<Donati>().Single(d => d.Dia == 32);

            // Its bend length (38 × 3.2 = 121.6) less the support (40 less the 7.5 gap) and the
            // depth less cover (27.5) leaves a top leg of 61.6.
            Assert.Equal(new[] { "392.5,-2335", "537.5,-2335", "537.5,-2307.5", "475.9,-2307.5" }, Vertices(bar));
        }

        [Fact]
        public void AMainAxisCopiedToAnotherTakesItsAxesAndADeletedOneLeavesNone()
        {
            AddAxes();

            Click("imageButton", "!SET noteTextBox L\n!CLICK ButtonOk\n");

            Assert.Equal("L", Get(form, "axisSettings.MainAxis"));
            Assert.Equal(new[] { "A", "B" }, AxesOf("L").Select(a => a.Name));
            Assert.Equal(new[] { "A", "B" }, AxesOf("K").Select(a => a.Name));

            Click("axisSettings.toolStripButton", "!CLICK OK\n");
            Assert.Empty(AxesOf("L"));
            Assert.Equal("K", Get(form, "axisSettings.MainAxis"));
        }

        [Fact]
        public void AnAxisMovedDownSwapsItsPlaceAndADeletedOneClosesTheGap()
        {
            AddAxes();
            Click("ApplyButton", "0,700\n");
            // Main axis A (its name picked): axes K, A and B (the name texts) on the two lines.
            Click("actionButton", "0,1000\n0,300\n10\n10\n0,700\n0,300\n\n\n500,700\n500,300\n\n\nESC\n");
            var grid = (DataGridView)Get(form, "axisSettings.AxisGrid");
            Assert.Equal(3, grid.Rows.Count);

            // The first row clicked, then the menu's move down.
            Input(form, "!CLICK AxisGrid 0 2\n!CLICK RenameMenuItem\n");
            Assert.Equal(new[] { "A", "K", "B" }, AxesOf("A").Select(a => a.Name));

            Input(form, "!CLICK AxisGrid 1 2\n!CLICK contextMenuItem\n!CLICK Yes\n");
            Assert.Equal(new[] { "A 1", "B 2" }, AxesOf("A").Select(a => a.Name + " " + a.Index));
            Assert.Equal(2, grid.Rows.Count);
        }

        [Fact]
        public void ABeamTypedIntoTheGridTakesItsSupportsFromItsAxes()
        {
            AddAxes();
            AddGroup(form);
            Input(form, "!SET ElevationTextBox 0\n!SET WidthTextBox 25\n!SET valueTextBox 50\n!SET valueTextBox2 1\n");
            var grid = (DataGridView)Get(form, "axisSettings.Grid");
            grid.Rows.Add();
            foreach (var cell in new[] { Tuple.Create(0, "k3"), Tuple.Create(3, "A"), Tuple.Create(4, "B"), Tuple.Create(9, "480") })
            {
                grid[cell.Item1, 0].Value = cell.Item2;
                Call(form, "OnGridCellActivated", grid, new DataGridViewCellEventArgs(cell.Item1, 0));
            }

            var beam = Beams.Single();
            Assert.Equal("K3 K G A-B 20/30 20/20 480", beam.Name + " " + beam.MainAxis + " " + beam.Grup + " " + beam.AksL + "-" + beam.AksR + " " + beam.S1BL + "/" + beam.S2BL + " " + beam.S1BR + "/" + beam.S2BR + " " + beam.L);
            Assert.Equal("K3", grid[0, 0].Value);

            // A beam typed below it takes its level, width and depth from the row above.
            Input(form, "!CELL Grid 1 0 k4\n");
            Assert.Equal(new object[] { "±0.00", "K4", 0.0, 25.0, 50.0 }, new object[] { grid[6, 0].Value, Beams[1].Name, Beams[1].Elev, Beams[1].b, Beams[1].h });
        }

        [Fact]
        public void ASizeCellClearedByTheUserReadsAsZero()
        {
            AddAxes();
            AddBeam();
            var grid = (DataGridView)Get(form, "axisSettings.Grid");

            // An emptied text cell ends its edit with no value.
            grid[9, 0].Value = null;
            Call(form, "OnGridCellActivated", grid, new DataGridViewCellEventArgs(9, 0));

            Assert.Equal(0.0, Beams.Single().L);
            Assert.Equal(0.0, grid[9, 0].Value);
        }

        [Fact]
        public void AGroupsSystemNameIsKeptInTheDrawingAndReadBack()
        {
            AddAxes();
            AddBeam();
            ((TextBox)Get(form, "axisSettings.SistemTextBox")).Text = "K1-K9";

            using (var again = new KirisForm())
            {
                again.Show();
                // The axes are picked again (they are not read back, see the report); the beams are.
                Click(again, "ApplyButton", "0,1000\n");
                Click(again, "actionButton", "0,700\n0,300\n20\n30\n500,700\n500,300\n\n\nESC\n");
                AddGroup(again);
                Assert.Equal("K1", ((List<CKiris>)Get(again, "KIRS")).Single().Name);
                Assert.Equal("K1-K9", ((TextBox)Get(again, "axisSettings.SistemTextBox")).Text);
            }
        }

        [Fact]
        public void TheBarDialogOpensOnItsBarAndOkDrawsTheBarItDescribes()
        {
            var dialog = new fBar();
            bool typeShown = false;
            // The bar's type (a web bar) is shown by its radio, checked after the radio images load.
            dialog.Shown += (s, e) => typeShown = ((RadioButton)Get(dialog, "type8Radio")).Checked;

            Editor.Input = new StringReader("!SET diameterTextBox 12\n!SET quantityTextBox 4\n!SET ValueTextBox 300\n!CLICK OkButton\n100,50\n");
            AcApp.ShowModalDialog(dialog);

            Assert.True(typeShown);
            var bar = Entities().OfType<Donati>().Single();
            Assert.Equal("12x4:300 " + ProjectGlobals.LAYS[LayName.Donati], Describe(bar) + " " + bar.Layer);
            Assert.Equal(new[] { new Point2d(100, 50), new Point2d(400, 50) }, Enumerable.Range(0, bar.NumberOfVertices).Select(bar.GetPoint2dAt));
        }

        [Fact]
        public void TheBarDialogsOkMeasuresTheBarWithTheQuantityTypedAfterItsLength()
        {
            Editor.Input = new StringReader("!SET diameterTextBox 12\n!SET ValueTextBox 300\n!SET quantityTextBox 4\n!CLICK OkButton\n100,50\n");
            AcApp.ShowModalDialog(new fBar());

            Assert.Equal("12x4:300", Describe(Entities().OfType<Donati>().Single()));
        }

        [Fact]
        public void TheStirrupDialogShowsTheBeamsTwoHeightsRefusesATooSmallDiameterAndCancelLeavesTheBeam()
        {
            AddAxes();
            AddBeam();
            var beam = Beams.Single();
            int dia = beam.EtrDia1;

            // The button of column 10 opens the stirrup dialog: Ø6 is refused (the dialog stays), Cancel closes it.
            Input(form, "!CLICK Grid 0 10\n!LIST\n!SET etrDia1TextBox 6\n!CLICK confirmButton\n!CLOSE\n!CLICK button1\n");

            // The dense zone's length by the 2h rule: twice the beam's depth of 50.
            Assert.Contains("lcTextBox (TextBox) = 100", output.ToString());
            Assert.Equal(dia, beam.EtrDia1);

            Input(form, "!CLICK Grid 0 10\n!SET etrDia1TextBox 12\n!CLICK confirmButton\n");

            Assert.Equal(12, beam.EtrDia1);
        }
    }
}
