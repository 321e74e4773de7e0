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

namespace Tests
{
    /// <summary>
    /// The beam designer behind the licence gate: the project, style layers and support path that
    /// Kiris's start-up leaves once its checks pass, then KirisForm's own controls and handlers on a
    /// new drawing holding a main axis name, two axis lines with their names and a beam name.
    /// </summary>
    public class KirisTests : IDisposable
    {
        readonly KirisForm form;
        readonly Database db;
        readonly StringWriter output = new StringWriter();

        public KirisTests()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Editor.Output = output;
            Autodesk.AutoCAD.ApplicationServices.DialogInput.Install();
            db = AcApp.DocumentManager.Add("acad.dwt").Database;
            ProjectGlobals.CurrentProject = new CProject();
            Utils.setSupportPath();
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                for (int i = 0; i < 26; i++)
                {
                    var layer = new LayerTableRecord { Name = "KIRIS_" + i };
                    lt.Add(layer);
                    tr.AddNewlyCreatedDBObject(layer, true);
                }
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                foreach (var e in new Entity[] {
                    new DBText { Position = new Point3d(0, 1000, 0), Height = 10, TextString = "K" },
                    new DBText { Position = new Point3d(0, 700, 0), Height = 10, TextString = "A" },
                    new DBText { Position = new Point3d(500, 700, 0), Height = 10, TextString = "B" },
                    new Line(new Point3d(0, 0, 0), new Point3d(0, 600, 0)),
                    new Line(new Point3d(500, 0, 0), new Point3d(500, 600, 0)) })
                {
                    ms.AppendEntity(e);
                    tr.AddNewlyCreatedDBObject(e, true);
                }
                tr.Commit();
            }
            Utils.importStyleDwg(db);
            form = new KirisForm();
            form.Show();
        }

        public void Dispose()
        {
            if (!form.IsDisposed) form.Dispose();
            Editor.Input = null;
            Editor.Output = Console.Out;
        }

        static object Get(object owner, string path)
        {
            foreach (var name in path.Split('.'))
                owner = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
            return owner;
        }

        static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(owner, args);
        }

        /// <summary>Clicks the named button or menu item with the input lines its prompts read.</summary>
        void Click(string name, string input)
        {
            Editor.Input = new StringReader(input);
            object target = All(form).FirstOrDefault(c => c.Name == name) ?? Get(form, name);
            var control = target as Control;
            if (control != null)
            {
                for (var p = control.Parent; p != null; p = p.Parent)
                    if (p is TabPage) ((TabControl)p.Parent).SelectedTab = (TabPage)p;
                ((Button)control).PerformClick();
            }
            else ((ToolStripItem)target).PerformClick();
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in All(c)) yield return d;
            }
        }

        List<DBObject> Entities()
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                return ms.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).ToList();
            }
        }

        List<CAks> Axes { get { return (List<CAks>)Get(form, "aksList"); } }
        List<CKiris> Beams { get { return (List<CKiris>)Get(form, "KIRS"); } }

        /// <summary>Main axis K picked from its text; axes A and B picked with their lines and column faces 20 and 30.</summary>
        void AddAxes()
        {
            Click("ApplyButton", "0,1000\n");
            Click("actionButton", "0,700\n0,300\n20\n30\n500,700\n500,300\n\n\nESC\n");
        }

        [Fact]
        public void Explore()
        {
            AddAxes();
            var combo = (ComboBox)Get(form, "AxisComboBox");
            combo.Text = "G";
            Click("addGroupButton", "");
            Click("pickBeamButton", "K1\n0,300\n$26550483\n500,300\n$26552763\n\n");
            combo.SelectedIndex = -1;
            combo.SelectedIndex = 0;
            var bars = (DataGridView)Get(form, "axisSettings.BarGrid");
            System.Console.WriteLine("bar rows " + bars.Rows.Count);
            bars[1, 0].Value = 2; bars[2, 0].Value = 12; bars[7, 0].Value = 3; bars[8, 0].Value = 14;
            var k = Beams[0];
            System.Console.WriteLine("mon " + k.monQty + "x" + k.monDia + " ack " + k.ackQty + "x" + k.ackDia + " b=" + k.b + " h=" + k.h + " elev=" + k.Elev);
            k.b = 25; k.h = 50;
            try { Click("ActionButton", "0,0\n"); } catch (Exception ex) { System.Console.WriteLine(ex); }
            try
            {
                Call(form, "LoadProjectSettings");
                System.Console.WriteLine("styles " + Call(form, "EnsureDimStyles"));
                System.Console.WriteLine("insert " + Call(form, "PromptInsertPoint"));
                var settings = Get(form, "axisSettings");
                settings.GetType().GetField("BasePoint", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, new Point3d(0, -2000, 0));
                foreach (var step in new[] { "DrawDimensions", "DrawSectionDimensions", "BuildLabels", "BuildAxisGroups", "ProcessKirisList", "DrawSections" })
                {
                    System.Console.WriteLine(step);
                    System.Console.WriteLine(step + " -> " + Call(form, step));
                }
            }
            catch (Exception ex) { System.Console.WriteLine(ex); }
            System.Console.WriteLine(output.ToString());
            foreach (var e in Entities()) System.Console.WriteLine(e.GetType().Name + " " + ((Entity)e).Layer);
            System.Console.WriteLine(string.Join("; ", Axes.Select(a => a.MainAxis + "/" + a.Name + " " + a.S1A + " " + a.S2A + " h=" + a.Handle)));
            System.Console.WriteLine(string.Join("; ", Beams.Select(b => b.MainAxis + "/" + b.Name + " " + b.AksL + "-" + b.AksR + " L=" + b.L + " G=" + b.Grup)));
        }
    }
}
