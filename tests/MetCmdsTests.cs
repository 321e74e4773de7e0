/*
 * Drives the quantity commands and their helpers against a drawing. The commands come from
 * cmdMetraj, the static Metraj routines, ModifyEx, Poz, the bar context menu and the balloon
 * dialog. Add, Bar and Balloon build entities, each in its own committed transaction, and Read and
 * All reopen them read-only so each test can check what a job changed. Run points Editor.Input at
 * scripted answer lines and captures Editor.Output while the job runs. ProjectGlobals and
 * MetrajTexts are static and shared between tests, so the constructor replaces the project, and
 * tests that change the style drawing or the session texts put them back in finally. The last test
 * runs the command through a separate host process instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Braviro.Rebar;
using LANTAVO.Main;
using App.ContextMenus;
using LANTAVO.MetCmds;
using Xunit;
using DMet = LANTAVO.DemMetraj.Metraj;

namespace Tests
{
    /// <summary>
    /// The quantity commands (004) behind their licence gate: each test runs what its command runs
    /// after the check, on a new drawing with a default project and scripted prompt answers.
    /// </summary>
    public class MetCmdsTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own freshly added
        /// drawing here.
        /// </summary>
        readonly Database db;

        public MetCmdsTests()
        {
            // A new document from the acad.dwt template becomes the drawing that every helper
            // below reads and writes.
            db = Application.DocumentManager.Add("acad.dwt").Database;
            // A fresh default project stops earlier tests' changes from leaking in, such as a null
            // project, an odd table kind or a revision number.
            ProjectGlobals.CurrentProject = new CProject();
        }

        /// <summary>
        /// Appends the entity to the current space and commits before returning the id, so a later
        /// Read in a new transaction sees it.
        /// </summary>
        ObjectId Add(Entity e)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var id = ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(e);
                // Registers the new object with the transaction so that the commit stores it along
                // with the block record change.
                tr.AddNewlyCreatedDBObject(e, true);
                tr.Commit();
                return id;
            }
        }

        /// <summary>
        /// Bar coordinates come as flat x,y pairs, and xy.Length / 2 vertices are made. For
        /// example, (0,100, 300,100, 300,140) gives a three-vertex bent bar, and a trailing odd
        /// value would be ignored.
        /// </summary>
        ObjectId Bar(uint pozNo, uint dia, params double[] xy)
        {
            var d = new Donati();
            // Each vertex gets a bulge of 0 and widths of 0, so every segment is straight.
            for (int i = 0; i < xy.Length / 2; i++) d.AddVertexAt(i, new Point2d(xy[2 * i], xy[2 * i + 1]), 0, 0, 0);
            d.PozNo = pozNo;
            d.Dia = dia;
            return Add(d);
        }

        /// <summary>The shipped style drawing chosen and imported into the drawing as start-up imports it: its 26 layers and styles.</summary>
        void StyleLayers()
        {
            // Points the project at the support style drawing, so the import reads its layers and
            // styles; the assert fails the test if the import reports failure.
            ProjectGlobals.STILDWG = SupportDrawings.StyleDrawing;
            Assert.True(Utils.importStyleDwg(db));
        }

        /// <summary>
        /// Each read opens its own short transaction, so it shows only what earlier transactions
        /// committed.
        /// </summary>
        T Read<T>(ObjectId id) where T : DBObject
        {
            using (var tr = db.TransactionManager.StartTransaction()) return (T)tr.GetObject(id, OpenMode.ForRead);
        }

        List<T> All<T>() where T : Entity
        {
            // Walks the current space and keeps only the entities of type T, in the order the
            // block record yields them.
            using (var tr = db.TransactionManager.StartTransaction())
                return ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead)).Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<T>().ToList();
        }

        /// <summary>Runs the job with the input lines as the prompts' answers; returns what it wrote.</summary>
        static string Run(string input, Action job)
        {
            // Everything the job writes to Editor.Output while it runs is collected here and
            // returned as one string.
            var output = new StringWriter();
            Editor.Output = output;
            // Each prompt consumes the next line. An empty line ends a selection, and "ALL"
            // selects everything in the drawing.
            Editor.Input = new StringReader(input);
            try { job(); }
            finally { Editor.Output = Console.Out; Editor.Input = null; }
            return output.ToString();
        }

        [Fact]
        public void StartUpWithNoKeyShowsTheRefusalThenRegistersTheMenuAndSaysReady()
        {
            // The refusal message box is answered from Editor.Input. "!LIST" writes the open
            // dialog's form name to the output and "!CLOSE" dismisses it.
            DialogInput.Install();
            // Clearing the reactor first lets the null check below show that Initialize did not
            // hook one.
            ProjectGlobals._DOCREAC = null;
            var ui = new MetrajUI();
            string shown = Run("!LIST\n!CLOSE\n", ui.Initialize);

            // The refusal's form name must appear before the ready message, so the box was shown
            // before loading finished.
            Assert.True(shown.IndexOf("[MessageBoxForm]") < shown.IndexOf(Messages.QuantityModuleLoaded));
            Assert.Null(ProjectGlobals._DOCREAC);
            // A context menu for the Donati class must be registered even though the key was
            // refused.
            Assert.NotEmpty(Application.ObjectContextMenusFor(RXObject.GetClass(typeof(Donati))));
            ui.Terminate();
        }

        [Fact]
        public void LabelMenuWorksOnOneSelectedBarOnly()
        {
            // Builds the label position menu, then takes the most recently added menu for Donati,
            // which is the one just built.
            LabelPositionMenu.GetInstance().BuildMenu();
            var menu = Application.ObjectContextMenusFor(RXObject.GetClass(typeof(Donati))).Last();
            var bar = Bar(1, 12, 0, 0, 300, 0);
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            // Items are fetched by index after OnPopup, since the popup sets their enabled state
            // for the current selection.
            Func<int, MenuItem> item = i => (MenuItem)menu.MenuItems[i];

            // Selecting two bars must disable the first item, because the menu acts only on a
            // single bar.
            ed.SetImpliedSelection(new[] { bar, Bar(2, 12, 0, 50, 300, 50) });
            menu.OnPopup();
            Assert.False(item(0).Enabled);

            ed.SetImpliedSelection(new[] { bar });
            menu.OnPopup();
            // With one bar selected, item 0 sets the label position to 1 and item 1 sets it back
            // to 0.
            item(0).PerformClick();
            Assert.Equal(1, Read<Donati>(bar).PozLblPos);
            item(1).PerformClick();
            Assert.Equal(0, Read<Donati>(bar).PozLblPos);
            // Item 4 leaves a position of 0 as it is. After the position is forced to 1000, the
            // same item turns it into -1.
            item(4).PerformClick();
            Assert.Equal(0, Read<Donati>(bar).PozLblPos);
            using (var tr = db.TransactionManager.StartTransaction()) { ((Donati)tr.GetObject(bar, OpenMode.ForWrite)).PozLblPos = 1000; tr.Commit(); }
            item(4).PerformClick();
            Assert.Equal(-1, Read<Donati>(bar).PozLblPos);
        }

        [Fact]
        public void MET_HATGOS_SelectsTheBarsThatShareANumberButDiffer()
        {
            // Bars a and b share number 5 and Ø16 but differ in shape (two vertices against
            // three). The third bar matches a exactly and bar 6 has a number of its own.
            var a = Bar(5, 16, 0, 0, 300, 0);
            var b = Bar(5, 16, 0, 100, 300, 100, 300, 140);
            Bar(5, 16, 0, 200, 300, 200);
            Bar(6, 12, 0, 300, 200, 300);

            // "ALL" picks every bar, and the empty line ends the selection.
            string said = Run("ALL\n\n", new cmdMetraj().MET_HATGOS);

            // The command leaves its result as the implied (pickfirst) selection, which is read
            // back here. Only a and b are expected, compared in handle order.
            var picked = Application.DocumentManager.MdiActiveDocument.Editor.SelectImplied().Value.GetObjectIds();
            Assert.Equal(new[] { a, b }.OrderBy(i => i.Handle.Value), picked.OrderBy(i => i.Handle.Value));
            Assert.EndsWith(MetrajTexts.BununulEr, said);
        }

        [Fact]
        public void MET_HATGOS_WithoutAProjectSelectsNothing()
        {
            Bar(5, 16, 0, 0, 300, 0);
            Bar(5, 16, 0, 100, 300, 100, 300, 140);
            // The project is removed only after the bars exist, so the command has bars to
            // consider but no project.
            ProjectGlobals.CurrentProject = null;

            Run("ALL\n\n", new cmdMetraj().MET_HATGOS);

            // A status other than OK means the command left no implied selection.
            Assert.NotEqual(PromptStatus.OK, Application.DocumentManager.MdiActiveDocument.Editor.SelectImplied().Status);
        }

        [Fact]
        public void MET_GRUPLA_WarnsWhenTheProjectHasNoTableType()
        {
            // The value 99 is cast to TableType, so the project holds a table kind the command
            // does not handle. It then writes only the warning, and the empty script shows it
            // asked for nothing.
            ProjectGlobals.CurrentProject.MetTablo = (TableType)99;

            string said = Run("", new cmdMetraj().MET_GRUPLA);

            Assert.Equal(MetrajTexts.GruplaUyari, said);
        }

        /// <summary>
        /// Bars as the beam designer leaves them (number, diameter, length, count, one of a group,
        /// system, name): two alike of Ø12 × 300 (4 and 2 bars) and one of Ø16 × 400 (3 bars).
        /// </summary>
        ObjectId[] TableBars(uint a, uint b, uint c)
        {
            // The bar at index 0 is Ø12 × 300, index 1 is Ø16 × 400 and index 2 is Ø12 × 300.
            // Index 0 takes number a, index 1 takes b and index 2 takes c.
            var ids = new[] { Bar(a, 12, 0, 0, 300, 0), Bar(b, 16, 0, 100, 400, 100), Bar(c, 12, 0, 200, 300, 200) };
            using (var tr = db.TransactionManager.StartTransaction())
            {
                for (int i = 0; i < 3; i++)
                {
                    var d = (Donati)tr.GetObject(ids[i], OpenMode.ForWrite);
                    // The counts are taken by index, so the three bars hold 4, 3 and 2.
                    d.Qty = new uint[] { 4, 3, 2 }[i];
                    d.BenzerAdet = 1;
                    d.Sistem = "A";
                    // The name becomes K12 or K16; the description table kind shows it in column
                    // 5.
                    d.DemIsmi = "K" + d.Dia;
                }
                tr.Commit();
            }
            return ids;
        }

        /// <summary>
        /// Returns the text of the given row's cells, in the order of the given column indexes.
        /// </summary>
        static string[] Row(Table t, int row, params int[] columns) { return columns.Select(c => t.Cells[row, c].TextString).ToArray(); }

        [Fact]
        public void DP_METRAJ_InsertsTheQuantityTableOfTheChosenBars()
        {
            StyleLayers();
            // The table style is looked up by name in the imported dictionary, so the inserted
            // table can be checked against it.
            ObjectId style = Read<DBDictionary>(db.TableStyleDictionaryId).GetAt("$963054355");
            // English is chosen so the header row can be compared with EnglishLabels.
            ProjectGlobals.CurrentProject.MetrajDili = MetLang.English;
            // Numbers 1, 2, 1 give the two Ø12 bars one number, so that number's row sums 4 + 2
            // bars.
            TableBars(1, 2, 1);

            // Title, 2 as the number the counts are multiplied by, all bars, base point.
            Run("B1\n2\nALL\n\n0,500\n", () => Assert.True(new DMet().cmdMetraj()));

            // Exactly one table must exist, placed at the typed base point on the project's table
            // layer.
            var t = Assert.Single(All<Table>());
            Assert.Equal(new Point3d(0, 500, 0), t.Position);
            Assert.Equal(ProjectGlobals.LAYS[LayName.MetTablo], t.Layer);
            Assert.Equal(style, t.TableStyle);
            Assert.Equal("B1", t.Cells[0, 0].TextString);
            // Row 1 holds the first five standard headers, then one column per diameter used, in
            // order: Ø12 in column 5 and Ø16 in column 6.
            Assert.Equal(EnglishLabels.NormalHeaders.Take(5).Concat(new[] { "{\\OΣth=12}", "{\\OΣth=16}" }), Row(t, 1, 0, 1, 2, 3, 4, 5, 6));
            // A row per bar number: the number, its count (2 × (4 + 2) and 2 × 3), its length, and
            // its metres in its diameter's column only.
            Assert.Equal(new[] { "1", "12", "300" }, Row(t, 2, 0, 2, 3));
            Assert.Equal(new[] { "2", "6", "400" }, Row(t, 3, 0, 2, 3));
            // Number 1 (Ø12) has metres only in column 5, and number 2 (Ø16) only in column 6.
            Assert.Equal(new[] { true, false, false, true }, new[] { t.Cells[2, 5], t.Cells[2, 6], t.Cells[3, 5], t.Cells[3, 6] }.Select(c => c.TextString != ""));
            // The totals per diameter under the diameters' columns, the grand total under the first.
            Assert.Equal(8, t.Rows.Count);
            Assert.Equal(7, t.Columns.Count);
            // Rows 4 to 6 carry totals under both diameter columns, and row 7 carries the grand
            // total under column 5, giving 8 rows in all.
            Assert.DoesNotContain("", Enumerable.Range(4, 3).SelectMany(r => Row(t, r, 5, 6)).Concat(Row(t, 7, 5)));
        }

        /// <summary>
        /// Each case gives, for its table kind, the first bar row and the columns holding the
        /// number, the count and the length. For example, the Russian kind starts a row lower and
        /// keeps the number in column 1.
        /// </summary>
        [Theory]
        [InlineData(TableType.WithDesc, 2, 0, 2, 3)]
        [InlineData(TableType.TGType, 2, 0, 2, 3)]
        [InlineData(TableType.GapInfo, 2, 0, 5, 4)]
        [InlineData(TableType.Russian, 3, 1, 5, 6)]
        public void DP_METRAJ_EveryTableKindListsEachBarNumbersCountAndLength(TableType kind, int row, int number, int count, int length)
        {
            StyleLayers();
            ProjectGlobals.CurrentProject.MetTablo = kind;
            TableBars(1, 2, 1);

            Run("B1\n2\nALL\n\n0,500\n", () => Assert.True(new DMet().cmdMetraj()));

            var t = Assert.Single(All<Table>());
            // The counts are the same as in the English table: 2 × (4 + 2) = 12 and 2 × 3 = 6.
            Assert.Equal(new[] { "1", "12", "300" }, Row(t, row, number, count, length));
            Assert.Equal(new[] { "2", "6", "400" }, Row(t, row + 1, number, count, length));
            // Only the description kind puts the bar's name in column 5, in place of a metre
            // column.
            if (kind == TableType.WithDesc) Assert.Equal(new[] { "K12", "K16" }, new[] { t.Cells[2, 5].TextString, t.Cells[3, 5].TextString });
        }

        [Fact]
        public void MET_GRUPLA_NumbersAlikeBarsAsOneAndListsThem()
        {
            StyleLayers();
            // Three different numbers are given, although bars 0 and 2 are alike.
            var bars = TableBars(7, 3, 4);

            Run("B1\n2\nALL\n\n0,500\n", new cmdMetraj().MET_GRUPLA);

            // After grouping, the alike Ø12 bars share number 1 and the Ø16 bar gets 2, the same
            // order as the table rows below.
            Assert.Equal(new uint[] { 1, 2, 1 }, bars.Select(id => Read<Donati>(id).PozNo));
            var t = Assert.Single(All<Table>());
            Assert.Equal(new[] { "1", "12", "300" }, Row(t, 2, 0, 2, 3));
            Assert.Equal(new[] { "2", "6", "400" }, Row(t, 3, 0, 2, 3));
        }

        [Fact]
        public void DP_METRAJ_RefusesAStartNumberBelowOne()
        {
            StyleLayers();
            var bars = TableBars(7, 3, 4);

            // The script stops after the second answer; a 0 there makes the routine return false.
            Run("B1\n0\n", () => Assert.False(new DMet().cmdMetraj()));

            // Nothing is inserted and the bars keep their numbers 7, 3 and 4.
            Assert.Empty(All<Table>());
            Assert.Equal(new uint[] { 7, 3, 4 }, bars.Select(id => Read<Donati>(id).PozNo));
        }

        [Fact]
        public void DP_CAPDEG_GivesTheChosenBarsTheNewDiameter()
        {
            var a = Bar(1, 12, 0, 0, 300, 0);
            var b = Bar(2, 16, 0, 100, 300, 100);
            var c = Bar(3, 16, 0, 200, 300, 200);

            // The new diameter 20 comes first, then picks at the midpoints of bars a (y = 0) and b
            // (y = 100); bar c at y = 200 is never picked.
            Run("20\n150,0\n150,100\n\n", new cmdMetraj().DP_CAPDEG);

            Assert.Equal(20u, Read<Donati>(a).Dia);
            Assert.Equal(20u, Read<Donati>(b).Dia);
            Assert.Equal(16u, Read<Donati>(c).Dia);
        }

        [Fact]
        public void DP_CAPARADEG_ChangesOnlyTheBarsOfTheOldDiameter()
        {
            var a = Bar(1, 12, 0, 0, 300, 0);
            var b = Bar(2, 16, 0, 100, 300, 100);

            // Old diameter 16, new diameter 20, all bars: only the Ø16 bar changes.
            Run("16\n20\nALL\n\n", new cmdMetraj().DP_CAPARADEG);

            Assert.Equal(12u, Read<Donati>(a).Dia);
            Assert.Equal(20u, Read<Donati>(b).Dia);
        }

        [Fact]
        public void MET_BALKOY_PutsAnUnnumberedBalloonAtTheTypedPoint()
        {
            StyleLayers();

            // A single point is the whole script, and the balloon it places carries number 0 on
            // the label layer.
            Run("40,25\n", new cmdMetraj().MET_BALKOY);

            var balon = Assert.Single(All<Balon>());
            Assert.Equal(new Point3d(40, 25, 0), balon.Center);
            Assert.Equal(0u, balon.PozNo);
            Assert.Equal(ProjectGlobals.LAYS[LayName.PozLbl], balon.PozBalLay);
        }

        [Fact]
        public void TheBarMarkDialogOpensWithItsBalloonsValuesAndOkPutsTheBalloonInItsPlace()
        {
            StyleLayers();
            DialogInput.Install();
            string[] legs = { "250", "40", "30" };
            // The balloon already holds number 7, Ø12, a count of 4 and three legs each with
            // factor 1, so the dialog can be filled from it.
            var old = Balloon(0, 0, b =>
            {
                b.PozNo = 7; b.Dia = 12; b.Qty = 4; b.QtyText = "4";
                b.PozType = TableTemplate.DecodeString(963052096, null, 6);
                for (int i = 0; i < 3; i++) { b.set_GonTxt(i, legs[i]); b.set_GonFac(i, 1); }
            });
            var source = new CDemir();
            // dmrFromBalon copies the balloon's values into the source object that the dialog
            // opens with.
            Assert.True(Utils.dmrFromBalon(old, ref source));
            var form = new LANTAVO.DemMetraj.fBalon { Source = source, _hasPoz = true };
            // The boxes are fetched before showing, so the Shown handler can record what the user
            // first sees, writing "hidden" for each invisible box.
            var boxes = new[] { "placement.DescriptionBox", "placement.WidthBox", "placement.NoteBox", "placement.RotationBox", "placement.ScaleBox", "textBoxLabelD" }
                .Select(n => (System.Windows.Forms.Control)Reflect.Get(form, n)).ToList();
            string shown = null;
            form.Shown += (s, e) => shown = string.Join(" ", boxes.Select(c => c.Visible ? c.Text : "hidden"));

            // A message box at opening would take these lines. The diameter items all read as one
            // token (their format text is hidden), so the diameter is picked again.
            Run("!PICK StyleCombo 2\n!CLICK ColorButton\n100,50\n", () => Application.ShowModalDialog(form));

            // The three legs of the shape are shown, the fourth is not.
            Assert.Equal("7 4 250 40 30 hidden", shown);
            // Only one balloon remains, and it sits at the typed point with the old balloon's
            // values.
            var balon = Assert.Single(All<Balon>());
            Assert.Equal(new Point3d(100, 50, 0), balon.Center);
            Assert.Equal("7 12 4 250 40 30", string.Join(" ", balon.PozNo, balon.Dia, balon.Qty, balon.get_GonTxt(0), balon.get_GonTxt(1), balon.get_GonTxt(2)));
        }

        [Fact]
        public void DP_EN_AndDP_TR_SwitchTheMenuTexts()
        {
            var cmd = new cmdMetraj();
            try
            {
                cmd.cmd_DP_EN();
                Assert.IsType<EnglishSettings>(MetrajTexts.Session);
                cmd.cmd_DP_TR();
                Assert.IsType<LabelResources>(MetrajTexts.Session);
            }
            finally { MetrajTexts.Session = new LabelResources(); }
        }

        /// <summary>
        /// A radius of 5 lets a pick at the centre hit the balloon. The set action runs before the
        /// add, so its values are committed with the balloon.
        /// </summary>
        ObjectId Balloon(double x, double y, Action<Balon> set = null)
        {
            var b = new Balon();
            b.Center = new Point3d(x, y, 0);
            b.BalonRadius = 5;
            if (set != null) set(b);
            return Add(b);
        }

        [Fact]
        public void MET_HEPREN_RenumbersEveryBarFromOne()
        {
            var a = Bar(7, 16, 0, 0, 300, 0);
            var b = Bar(9, 12, 0, 100, 200, 100);
            var c = Bar(3, 16, 0, 200, 300, 200);

            // The old numbers 7, 9 and 3 play no part in the result.
            Run("ALL\n\n", () => Assert.True(DMet.ResetPozNumbers2()));

            // Here the Ø12 bar gets 1, and the two Ø16 × 300 bars are alike, so they share 2.
            Assert.Equal(new uint[] { 2, 1, 2 }, new[] { a, b, c }.Select(id => Read<Donati>(id).PozNo));
        }

        [Fact]
        public void MET_REVREN_RenumbersOnlyTheCurrentRevisionAfterTheLastNumber()
        {
            // The project is at revision 1, and only the bar marked below belongs to it; the other
            // bar keeps its default revision.
            ProjectGlobals.CurrentProject.RevNo = 1;
            var old = Bar(4, 16, 0, 0, 300, 0);
            var current = Bar(2, 12, 0, 100, 200, 100);
            using (var tr = db.TransactionManager.StartTransaction()) { ((Donati)tr.GetObject(current, OpenMode.ForWrite)).RevNo = 1; tr.Commit(); }

            // The script answers two selections, each with "ALL" and an empty line.
            Run("ALL\n\nALL\n\n", () => Assert.True(DMet.ResetPozNumbersByRevision()));

            Assert.Equal(4u, Read<Donati>(old).PozNo);
            // The current-revision bar is numbered from one past the highest number in the
            // drawing: 4 + 1 = 5.
            Assert.Equal(5u, Read<Donati>(current).PozNo);
        }

        [Fact]
        public void MET_POZSIL_ClearsTheNumbersOfTheChosenBars()
        {
            var a = Bar(4, 16, 0, 0, 300, 0);
            var b = Bar(5, 12, 0, 100, 200, 100);

            // The pick at 150,0 hits bar a's midpoint only.
            Run("150,0\n\n", () => Poz.cmdPozSil(false));

            Assert.Equal(0u, Read<Donati>(a).PozNo);
            Assert.Equal(5u, Read<Donati>(b).PozNo);
        }

        [Fact]
        public void MET_REVRST_StartsRevisionZeroAndClearsTheNumbers()
        {
            ProjectGlobals.CurrentProject.RevNo = 3;
            var a = Bar(4, 16, 0, 0, 300, 0);

            Run("ALL\n\n", () => Assert.True(DMet.cmdRevReset()));

            // The project revision and the bar's number and revision all return to 0.
            Assert.Equal(0, ProjectGlobals.CurrentProject.RevNo);
            Assert.Equal(0u, Read<Donati>(a).PozNo);
            Assert.Equal(0u, Read<Donati>(a).RevNo);
        }

        [Fact]
        public void MET_POZRST_ClearsTheNumbersOfTheCurrentRevisionOnly()
        {
            ProjectGlobals.CurrentProject.RevNo = 2;
            var old = Bar(4, 16, 0, 0, 300, 0);
            var current = Bar(5, 12, 0, 100, 200, 100);
            // Only the bar marked with the project's revision 2 loses its number.
            using (var tr = db.TransactionManager.StartTransaction()) { ((Donati)tr.GetObject(current, OpenMode.ForWrite)).RevNo = 2; tr.Commit(); }

            Run("ALL\n\n", () => Assert.True(DMet.cmdPozReset()));

            Assert.Equal(4u, Read<Donati>(old).PozNo);
            Assert.Equal(0u, Read<Donati>(current).PozNo);
        }

        [Fact]
        public void MET_BALBAG_LinksTheSecondBalloonToTheFirst()
        {
            var source = Balloon(0, 0);
            var second = Balloon(100, 0);

            // The source balloon is picked first, then the balloon to link to it.
            string said = Run("0,0\n100,0\n", new cmdMetraj().MET_BALBAG);

            // The link is stored as the second balloon's OldIdPtr widened to a 64-bit value.
            Assert.Equal(second.OldIdPtr.ToInt64(), Read<Balon>(source).ChildId1);
            Assert.False(Read<Balon>(second).IsHighlighted);
            Assert.EndsWith(Messages.ConnectedPozWarning, said);
        }

        [Fact]
        public void DP_BALCPY_PlacesABalloonLinkedToThePickedBar()
        {
            StyleLayers();
            var bar = Bar(3, 16, 0, 0, 300, 0);
            // This string is the option text the command expects at its second prompt; it is read
            // from the string table.
            string normal = TableTemplate.DecodeString(963051793, null, 2);

            // The script picks the bar at its midpoint, answers the option and then gives the drag
            // point.
            string said = Run("150,0\n" + normal + "\n150,60\n", new cmdMetraj().DP_BALCPY);

            var balon = Assert.Single(All<Balon>());
            Assert.Equal(new Point3d(150, 60, 0), balon.Center);
            Assert.Equal(3u, balon.PozNo);
            // The copy takes the bar's number 3, is left out of the bill, and the bar's Child1
            // points back to it.
            Assert.False(balon.InclBom);
            Assert.Equal(balon.ObjectId.OldIdPtr.ToInt64(), Read<Donati>(bar).Child1);
            Assert.Contains(Messages.ConnectedPozWarning, said);
        }

        [Fact]
        public void DP_BALCPY_FromABalloonLinksTheCopyInTheBalloonsFreeSlot()
        {
            // The source's ChildId1 already holds a balloon at 50,50, so the copy must go into
            // ChildId2.
            var source = Balloon(0, 0, b => { b.PozNo = 4; b.ChildId1 = Balloon(50, 50).OldIdPtr.ToInt64(); });
            StyleLayers();

            Run("0,0\n" + TableTemplate.DecodeString(963051793, null, 2) + "\n0,60\n", new cmdMetraj().DP_BALCPY);

            // Three balloons exist now, so the copy is found by its centre.
            var copy = All<Balon>().Single(b => b.Center == new Point3d(0, 60, 0));
            Assert.Equal(4u, copy.PozNo);
            Assert.Equal(copy.ObjectId.OldIdPtr.ToInt64(), Read<Balon>(source).ChildId2);
        }

        [Fact]
        public void DP_BALCPY_CancelledDragAddsNothingAndSaysNothingLinked()
        {
            StyleLayers();
            var bar = Bar(3, 16, 0, 0, 300, 0);

            // "ESC" at the drag prompt cancels the placement.
            string said = Run("150,0\n" + TableTemplate.DecodeString(963051793, null, 2) + "\nESC\n", new cmdMetraj().DP_BALCPY);

            Assert.Empty(All<Balon>());
            // The bar's link slot stays 0 and no connection message is written.
            Assert.Equal(0, Read<Donati>(bar).Child1);
            Assert.DoesNotContain(Messages.ConnectedPozWarning, said);
        }

        [Fact]
        public void MET_ARALIK_PlacesASpacingBalloonAtTheDraggedPoint()
        {
            StyleLayers();
            // The second answer, 12, becomes the balloon's diameter, and the last line is the
            // dragged point.
            Run("5\n12\n20\n0\n100,100\n", () => Assert.True(DMet.cmdAralık()));

            var balon = Assert.Single(All<Balon>());
            Assert.True(balon.IsGapDim);
            Assert.Equal(12u, balon.Dia);
            Assert.Equal(new Point3d(100, 100, 0), balon.Center);
        }

        [Fact]
        public void MET_ARLTOP_LinksTheSpacingBalloonsToTheChosenOne()
        {
            Action<Balon> gap = b => { b.IsGapDim = true; b.Dia = 12; b.Qty = 3; };
            var g1 = Balloon(0, 0, gap);
            var g2 = Balloon(100, 0, gap);
            var target = Balloon(200, 0);

            // Both spacing balloons are picked, "ESC" ends that selection, and then the target is
            // picked.
            Run("0,0\n100,0\nESC\n200,0\n", () => Assert.True(DMet.cmdAralıkTopla()));

            Assert.Equal(target.OldIdPtr.ToInt64(), Read<Balon>(g1).ChildId1);
            Assert.Equal(target.OldIdPtr.ToInt64(), Read<Balon>(g2).ChildId1);
        }

        [Fact]
        public void DP_STA2DNT_RefusesAPickedTextWithoutTheDiameterSign()
        {
            // The text lacks the diameter sign, so picking it must be refused.
            Add(new DBText { Position = new Point3d(0, 0, 0), Height = 2.5, TextString = "4x16/20" });

            // The routine returns false and writes the refusal message, which ends the output.
            string said = Run("0,0\n", () => Assert.False(ModifyEx.UpdateDimensionQuantity()));

            Assert.EndsWith(App.Icons.RebarNative.DecodeString(18, 5, 312217679, 20), said);
        }

        [Fact]
        public void DP_ETRKANCA_GivesTheStirrupsOfTheDiameterTheNewHook()
        {
            string stirrup = StringTables.DecodeString(1776711295, '\u0014', 3, null);
            var a = Balloon(0, 0, b => { b.PozType = stirrup; b.Dia = 10; });
            var b2 = Balloon(100, 0, b => { b.PozType = stirrup; b.Dia = 8; });

            // Diameter 10 and hook 15 are answered, and all balloons are offered, but only the Ø10
            // stirrup changes. Its leg 2 holds the hook, and the message reports a count of 1.
            string said = Run("10\n15\nALL\n\n", new cmdMetraj().DP_ETRKANCA);

            Assert.Equal("15", Read<Balon>(a).get_GonTxt(2));
            Assert.NotEqual("15", Read<Balon>(b2).get_GonTxt(2));
            Assert.EndsWith(string.Format(Messages.StirrupsChangedMessage, 1), said);
        }

        [Fact]
        public void DP_ETRBOYUT_GivesTheStirrupsTheNewSize()
        {
            string stirrup = StringTables.DecodeString(1776711288, '=', 4, null);
            var a = Balloon(0, 0, b => b.PozType = stirrup);
            var other = Balloon(100, 0);

            // The size 30 × 50 goes into legs 0 and 1 of the stirrup balloon only; the untyped
            // balloon is left alone.
            Run("30\n50\nALL\n\n", new cmdMetraj().DP_ETRBOYUT);

            Assert.Equal("30", Read<Balon>(a).get_GonTxt(0));
            Assert.Equal("50", Read<Balon>(a).get_GonTxt(1));
            Assert.NotEqual("30", Read<Balon>(other).get_GonTxt(0));
        }

        [Fact]
        public void DP_OLCEK_RescalesTheProjectToTheNewDrawingScale()
        {
            var prj = ProjectGlobals.CurrentProject;
            prj.PaftaOlcek = 50;
            prj.BalonScale = 10;
            Bar(1, 12, 0, 0, 300, 0);

            // The new scale 100 is answered and all entities are selected.
            Run("100\nALL\n\n", new cmdMetraj().DP_OLCEK);

            Assert.Equal(100, prj.PaftaOlcek);
            // The balloon scale follows the ratio of the new scale to the old one: 10 × 100 / 50 =
            // 20.
            Assert.Equal(20, prj.BalonScale);
        }

        [Fact]
        public void DP_STIL_TakesTheChosenStyleDrawingsLayersAndStyles()
        {
            string style = SupportDrawings.StyleDrawing, before = ProjectGlobals.STILDWG;
            // With no style drawing set, the command must ask for one through the file dialog.
            ProjectGlobals.STILDWG = null;
            DialogInput.Install();
            try
            {
                // The folder is set and opened first, then the file name is set and opened.
                string said = Run("!LIST\n!SET fileNameComboBox " + Path.GetDirectoryName(style) + "\n!CLICK openSaveButton\n!SET fileNameComboBox " + Path.GetFileName(style) + "\n!CLICK openSaveButton\n", new cmdMetraj().DP_STIL);

                // The listed dialog's line carries the session's style drawing text after its
                // closing bracket.
                Assert.Contains("] " + MetrajTexts.Session.STILDWG, said);
                Assert.Equal(style, ProjectGlobals.STILDWG);
                // The 26 layers in the style drawing's order, and the styles the jobs look up.
                Assert.Equal(typeof(LayName).GetFields().Where(f => f.IsLiteral && f.Name != "Max").OrderBy(f => (int)f.GetValue(null)).Select(f => f.Name), ProjectGlobals.LAYS);
                Assert.True(ProjectGlobals.stylesReady);
                Assert.True(Read<DimStyleTable>(db.DimStyleTableId).Has("$219060123"));
                Assert.True(Read<TextStyleTable>(db.TextStyleTableId).Has("$660539892"));
                Assert.True(Read<DBDictionary>(db.TableStyleDictionaryId).Contains("$963054355"));
            }
            finally { ProjectGlobals.STILDWG = before; }
        }

        [Fact]
        public void DP_DBGOSTER_AndDP_DBGIZLE_ShowAndHideTheLegTexts()
        {
            // The bar has three vertices, so it has two legs with texts to show.
            var bar = Bar(1, 12, 0, 0, 300, 0, 300, 50);
            var cmd = new cmdMetraj();

            cmd.DP_DBGOSTER();
            Assert.True(ProjectGlobals.CurrentProject.ShowBkmTxt);
            // Showing sets the project flag and the flag on every existing bar, and hiding clears
            // both.
            Assert.True(Read<Donati>(bar).UseDbText);
            cmd.DP_DBGIZLE();
            Assert.False(ProjectGlobals.CurrentProject.ShowBkmTxt);
            Assert.False(Read<Donati>(bar).UseDbText);
        }

        [Fact]
        public void DP_ARLOKU_StoresTheArrowTypeAndGivesItToTheBars()
        {
            var bar = Bar(1, 12, 0, 0, 300, 0);

            // Arrow type 2 is stored on the project and given to the existing bar.
            Run("2\n", () => Assert.True(ModifyEx.PromptAndSaveAraOku()));

            Assert.Equal(2, ProjectGlobals.CurrentProject.AraOku);
            Assert.Equal(2u, Read<Donati>(bar).AraOku);
        }

        [Fact]
        public void DP_ETKDEG_GivesTheChosenBalloonTheLabelType()
        {
            var b = Balloon(0, 0);

            // The label type 3 is answered first, then the balloon is picked at its centre.
            Run("3\n0,0\n", () => Assert.True(ModifyEx.PromptLabelTypeAndApply()));

            Assert.Equal(3u, Read<Balon>(b).LblType);
        }

        [Fact]
        public void DP_ETKLGOS_ShowsTheTotalOnTheChosenBalloon()
        {
            var b = Balloon(0, 0);

            Run("0,0\n", () => Assert.True(ModifyEx.ShowBalloonTotal()));

            Assert.True(Read<Balon>(b).ShowTotal);
        }

        [Fact]
        public void LANTAVO_DENEME_PrintsItsUnitTrial()
        {
            // No input is read, and the whole output is compared.
            string said = Run("", new cmdMetraj().lantavo_deneme);

            // The format is a hidden string's token: the unit values follow it.
            Assert.Equal(MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(0, 1265350399, null) + " 0.0002 20", said);
        }

        [Fact]
        public void MET_SONPOZ_ShowsTheLastNumber()
        {
            Bar(3, 12, 0, 0, 300, 0);
            Bar(7, 16, 0, 100, 300, 100);

            string said = Run("ALL\n\n", new cmdMetraj().cmd_MET_SONPOZ);

            // The reported number is the highest in the drawing: 7, not 3.
            Assert.EndsWith(MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(3, 1265350345, null) + " 7", said);
        }

        [Fact]
        public void MET_SONPOZ_RunsFromTheHostInput()
        {
            // The test host runs under mono from the test assembly's folder, with stdin and stdout
            // redirected so the script can be fed in and the output read.
            var host = new ProcessStartInfo("mono", Path.Combine(Path.GetDirectoryName(typeof(MetCmdsTests).Assembly.Location), "AcadHost.exe"))
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            using (var p = Process.Start(host))
            {
                // The four "!CLOSE" lines are consumed by dialogs shown before the command prompt.
                // An empty line answers the selection, and QUIT ends the host.
                p.StandardInput.Write("!CLOSE\n!CLOSE\n!CLOSE\n!CLOSE\nMET_SONPOZ\n\nQUIT\n");
                // Closing stdin marks the end of the script. Reading all output before waiting
                // keeps a full pipe from blocking the child.
                p.StandardInput.Close();
                string shown = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // The echoed command and the empty selection prompt come before the last-number
                // message; this drawing has no bars.
                Assert.Contains("Command: MET_SONPOZ\nSelect objects: \n" + MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(3, 1265350345, null), shown);
            }
        }
    }
}
