/*
 * Runs the Tekniker start-up and the position form against a scripted editor, with output captured
 * in a writer and input fed from a reader. Each test resets both in a finally so later tests start
 * clean. One test checks that the start-up stops before a document reactor exists; the other draws
 * a bar, picks it and reads which labels land in the form's boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Braviro.Rebar;
using LANTAVO.Main;
using LANTAVO.Tekniker;
using Xunit;

namespace Tests
{
    public class TeknikerTests
    {
        [Fact]
        public void StartUpWithNoKeyShowsTheRefusalAndStopsBeforeTheReactor()
        {
            var output = new StringWriter();
            Editor.Output = output;
            // Lines starting with "!" act on the open form: the shown message form is listed into
            // the output, then closed.
            Editor.Input = new StringReader("!LIST\n!CLOSE\n");
            DialogInput.Install();
            // Cleared first so the null check below proves that Initialize did not set it.
            ProjectGlobals._DOCREAC = null;
            try { new Tekniker().Initialize(); }
            finally { Editor.Output = Console.Out; Editor.Input = null; }

            string shown = output.ToString();
            Assert.Contains("[MessageBoxForm]", shown);
            // IndexOf gives -1 for missing text, so this also fails if the loaded message never
            // prints.
            Assert.True(shown.IndexOf("[MessageBoxForm]") < shown.IndexOf(Messages.TeknikerModuleLoaded));
            Assert.Null(ProjectGlobals._DOCREAC);
        }

        [Fact]
        public void PickingABarReadsItsLabelsIntoTheSizeBoxesUpToItsLegCount()
        {
            var db = Application.DocumentManager.Add("acad.dwt").Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var bar = new Donati();
                double[] xy = { 5000, 50, 5000, 0, 5300, 0, 5300, 50 };
                for (int i = 0; i < 4; i++) bar.AddVertexAt(i, new Point2d(xy[2 * i], xy[2 * i + 1]), 0, 0, 0);
                // Three legs but four labels: 999 has no leg and must not reach any box.
                bar.B1T = "50"; bar.B2T = "300"; bar.B3T = "50"; bar.B4T = "999";
                ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(bar);
                tr.AddNewlyCreatedDBObject(bar, true);
                // Committed before the form opens so the pick can find the bar in the drawing.
                tr.Commit();
            }
            using (var form = new PositionForm())
            {
                form.Show();
                Func<string, Control> control = name => form.Controls.Find(name, true)[0];
                control("NoteCodeTextBox").Text = "kept";
                // The pick point 5150,0 lies on the middle leg, between x 5000 and 5300.
                Editor.Input = new StringReader("5150,0\n");
                try { ((Button)control("pickButton")).PerformClick(); }
                finally { Editor.Input = null; }

                Assert.Equal("50", control("AtBox").Text);
                Assert.Equal("300", control("BtBox").Text);
                Assert.Equal("50", control("ScaleTextBox").Text);
                // Picking a bar must leave unrelated fields as they were.
                Assert.Equal("kept", control("NoteCodeTextBox").Text);
            }
        }
    }
}
