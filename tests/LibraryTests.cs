/*
 * Tests bar numbering, quantity-text parsing, switching the active document, and a style drawing's
 * round trip, each on a drawing opened from the template. Prompt answers are scripted through
 * Editor.Input as a StringReader and set back to null once the calls that read them are done.
 * Tests that change Editor.Output or add a reactor undo that in a finally block, so a failed
 * assert does not leave it set for the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Braviro.Rebar;
using LANTAVO.Main;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Builds a Donati polyline from flat x,y pairs, so xy.Length / 2 vertices are added:
        /// 0,0,300,0,300,40 gives three vertices. It then sets PozNo and Dia, appends the bar to
        /// the current space, commits and returns its id.
        /// </summary>
        static ObjectId AddBar(Database db, uint pozNo, uint dia, params double[] xy)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                var d = new Donati();
                for (int i = 0; i < xy.Length / 2; i++) d.AddVertexAt(i, new Point2d(xy[2 * i], xy[2 * i + 1]), 0, 0, 0);
                d.PozNo = pozNo;
                d.Dia = dia;
                var id = ms.AppendEntity(d);
                tr.AddNewlyCreatedDBObject(d, true);
                tr.Commit();
                return id;
            }
        }

        [Fact]
        public void NumberingFindsTheLastNumberAndTheNumberOfAnEqualBar()
        {
            var db = Application.DocumentManager.Add("acad.dwt").Database;
            AddBar(db, 7, 16, 0, 0, 300, 0, 300, 40);
            AddBar(db, 3, 12, 0, 100, 250, 100);
            AddBar(db, 5, 10, 0, 200, 400, 200);
            // Scripted answers for the prompts of the next calls: "ALL" followed by an empty line,
            // given twice.
            Editor.Input = new StringReader("ALL\n\nALL\n\n");

            // The bars are numbered 7, 3 and 5, so the last number is the largest, 7.
            Assert.Equal(7, Poz.getLast());

            var numbered = new Dictionary<ObjectId, CDemir>();
            Assert.True(Poz.PickPozCollection(numbered, true));
            Editor.Input = null;
            var same = new CDemir();
            // Same shape and 16 mm diameter as the bar numbered 7, only moved 1000 along x. It has
            // number 0, so it can only match through its shape.
            Assert.True(Utils.dmrFromDonati(AddBar(db, 0, 16, 1000, 0, 1300, 0, 1300, 40), ref same));
            var other = new CDemir();
            Assert.True(Utils.dmrFromDonati(AddBar(db, 0, 20, 1000, 100, 1300, 100), ref other));

            // The moved copy finds 7. The straight 20 mm bar matches no numbered bar and gives -1.
            Assert.Equal(7, Poz.FindPozNo(numbered, same));
            Assert.Equal(-1, Poz.FindPozNo(numbered, other));
        }

        [Fact]
        public void QuantityTextsParseAndAMalformedBarTextIsRefused()
        {
            var qty = new SBoyut();
            // A plain count "4" parses to a minimum of 4 with a multiplier of 1.
            Assert.True(Utils.evalQtyText("4", ref qty));
            Assert.Equal(4, qty.Min);
            Assert.Equal(1, qty.Multiplier);

            var doc = Application.DocumentManager.Add("acad.dwt");
            // Messages go to a StringWriter instead of the console. The finally block restores
            // Console.Out and clears the input.
            var output = new StringWriter();
            Editor.Output = output;
            // The bar text answered at the prompt is "4-16/20", and UpdateDimensionQuantity must
            // return false for it.
            Editor.Input = new StringReader("4-16/20\n");
            try
            {
                Assert.False(ModifyEx.UpdateDimensionQuantity());
            }
            finally { Editor.Output = Console.Out; Editor.Input = null; }
        }

        [Fact]
        public void DocumentThatBecomesCurrentLoadsItsStoredProject()
        {
            var reactor = new DocReac();
            try
            {
                var docs = Application.DocumentManager;
                var first = docs.Add("acad.dwt");
                var stored = ProjectGlobals.CurrentProject;
                // The first drawing is saved to a file before a second drawing is added and the
                // current project is replaced.
                first.Database.SaveAs(Path.Combine(Path.GetTempPath(), "DocReacTest.dwg"), DwgVersion.Current);
                docs.Add("acad.dwt");
                ProjectGlobals.CurrentProject = new CProject();

                // Making the first drawing active again must swap in a different project object,
                // whose FirstDrawingVersion is today's short date.
                docs.MdiActiveDocument = first;

                Assert.NotSame(stored, ProjectGlobals.CurrentProject);
                Assert.Equal(DateTime.Today.ToShortDateString(), ProjectGlobals.CurrentProject.FirstDrawingVersion);
            }
            finally { reactor.Undo(); }
        }

        [Fact]
        public void ANewDrawingTakesTheStyleDrawingsProjectAndASavedDrawingReadsBackAsItWas()
        {
            var db = SupportDrawings.NewDrawing();
            // The reactor gave the new drawing the style drawing's project: its column classes chosen.
            ProjectGlobals.CurrentProject = null;
            Assert.True(Utils.dicGetProject(db));
            Assert.Equal("C30 S420", CProject.CONCRT[ProjectGlobals.CurrentProject.KolBetIdx] + " " + CProject.STEEL[ProjectGlobals.CurrentProject.KolCelIdx]);
            Assert.True(new Braviro.Acad.Block(db, ProjectGlobals.SUPTPATH, "$219060144", "$219060109").prepareExt());

            // Saved, then read as a style drawing and as a block library: the same project, layers and block.
            string file = Path.Combine(Path.GetTempPath(), "SavedDrawing.dwg");
            db.SaveAs(file, DwgVersion.Current);
            var other = Application.DocumentManager.Add("acad.dwt").Database;
            // STILDWG points at the saved file, so the settings and the style import below read
            // that drawing.
            ProjectGlobals.STILDWG = file;
            CProject back = null;
            Assert.True(Utils.dicGetProjectSettings(ref back));
            Assert.Equal(ProjectGlobals.CurrentProject.KolBetIdx, back.KolBetIdx);
            // Copy of the layer list taken before the import, so the import can be checked to
            // leave it unchanged.
            var layers = new List<string>(ProjectGlobals.LAYS);
            Assert.True(Utils.importStyleDwg(other));
            Assert.Equal(layers, ProjectGlobals.LAYS);
            Assert.True(new Braviro.Acad.Block(other, Path.GetDirectoryName(file), "$219060144", "SavedDrawing").prepareExt());
        }
    }
}
