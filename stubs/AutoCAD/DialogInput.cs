// Part of the stand-in for the AutoCAD .NET API written for this project: the user's side of the
// plug-in's dialogs. While a dialog is open, input lines that start with "!" act on it:
//   !LIST                         the dialog's controls with their values
//   !SET <control> <value>        text of a text box or combo box, state of a check box or radio
//                                 button (true/false), value of a numeric box; then the control
//                                 is left and validated, as when the user moves on
//   !PICK <control> <index>       selected index of a combo box, list box or tab control
//   !CELL <grid> <row> <col> <v>  types the value into a grid cell as the user does: the cell
//                                 clicked, its edit begun, the value set, the edit ended (rows
//                                 are added as needed; a value typed in the new row makes it a row)
//   !CLICK <control>              clicks a button, a menu item (its menus opened first) or any control
//   !CLICK <grid> <row> <col>     clicks a grid cell (its content too on a button cell)
//   !CLICK <control> <x>,<y>      presses and releases the left mouse button at x,y on the control
//   !CLOSE                        closes the dialog
// A control is named by its Name or by the field that holds it; a button also by its caption.
// Inside a modal dialog every line
// is read this way; a prompt that a click starts reads its own lines as usual.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class DialogInput
    {
        static bool installed;

        /// <summary>Lets the input answer modal dialogs: each time a dialog's loop is idle it reads the next line.</summary>
        public static void Install()
        {
            if (installed) return;
            installed = true;
            System.Windows.Forms.Application.Idle += OnIdle;
        }

        public static Form TopForm
        {
            get { return System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !f.IsDisposed); }
        }

        static void OnIdle(object sender, EventArgs e)
        {
            var form = TopForm;
            if (form == null || !form.Modal) return;
            var line = Application.DocumentManager.MdiActiveDocument.Editor.ReadLine();
            if (line == null) { form.Close(); return; }
            Execute(form, line);
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (var d in All(child)) yield return d;
            }
        }

        /// <summary>The control or menu item named so, searched among the controls and then the fields of the form and of the objects its fields hold.</summary>
        static object Find(Form form, string name)
        {
            var c = All(form).FirstOrDefault(x => x.Name == name) ?? All(form).OfType<ButtonBase>().FirstOrDefault(b => b.Text.Replace("&", "") == name);
            if (c != null) return c;
            foreach (var strip in All(form).OfType<ToolStrip>().Concat(form.MainMenuStrip == null ? new ToolStrip[0] : new ToolStrip[] { form.MainMenuStrip }))
            {
                var item = strip.Items.Find(name, true).FirstOrDefault();
                if (item != null) return item;
            }
            return FindField(form, name, 2);
        }

        static object FindField(object owner, string name, int depth)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = owner.GetType(); t != null && t != typeof(Form); t = t.BaseType)
            {
                var f = t.GetField(name, all);
                if (f != null && (f.GetValue(owner) is Control || f.GetValue(owner) is ToolStripItem)) return f.GetValue(owner);
            }
            if (depth == 0) return null;
            for (var t = owner.GetType(); t != null && t != typeof(Form); t = t.BaseType)
                foreach (var f in t.GetFields(all | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(owner);
                    if (v == null || v is Control || v is string || f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType.Namespace == "System") continue;
                    var found = FindField(v, name, depth - 1);
                    if (found != null) return found;
                }
            return null;
        }

        static string Value(Control c)
        {
            var check = c as CheckBox;
            if (check != null) return check.Checked.ToString();
            var radio = c as RadioButton;
            if (radio != null) return radio.Checked.ToString();
            var num = c as NumericUpDown;
            if (num != null) return num.Value.ToString(CultureInfo.InvariantCulture);
            var list = c as ListControl;
            if (list != null) return "[" + list.SelectedIndex + "] " + c.Text;
            var tabs = c as TabControl;
            if (tabs != null) return "[" + tabs.SelectedIndex + "]";
            var grid = c as DataGridView;
            if (grid != null) return grid.Rows.Count + " rows";
            return c.Text;
        }

        /// <summary>Carries out one dialog line; false when the line is no dialog command.</summary>
        public static bool Execute(Form form, string line)
        {
            var output = Editor.Output;
            if (!line.StartsWith("!")) { output.WriteLine("A dialog is open: use !LIST, !SET, !PICK, !CELL, !CLICK or !CLOSE."); return false; }
            var parts = line.Substring(1).Split(new[] { ' ' }, 2);
            var verb = parts[0].ToUpperInvariant();
            var rest = parts.Length > 1 ? parts[1] : "";
            try
            {
                if (verb == "LIST")
                {
                    output.WriteLine("[" + form.GetType().Name + "] " + form.Text);
                    // A message box (Mono's) keeps its text in a field and its buttons unnamed.
                    var message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (message != null) output.WriteLine("  " + message.GetValue(form));
                    foreach (var b in All(form).OfType<ButtonBase>().Where(b => string.IsNullOrEmpty(b.Name)))
                        output.WriteLine("  (" + b.GetType().Name + ") " + b.Text.Replace("&", ""));
                    foreach (var c in All(form).Where(c => !string.IsNullOrEmpty(c.Name)))
                        output.WriteLine("  " + c.Name + " (" + c.GetType().Name + ") = " + Value(c));
                    return true;
                }
                if (verb == "CLOSE") { form.Close(); return true; }
                var args = rest.Split(new[] { ' ' }, verb == "CELL" ? 4 : 2);
                var target = Find(form, args[0]);
                if (target == null) { output.WriteLine("No control " + args[0] + "."); return true; }
                var value = args.Length > 1 ? args[args.Length - 1] : "";
                switch (verb)
                {
                    case "SET": Set(target as Control, value); break;
                    case "PICK":
                        int index = int.Parse(value, CultureInfo.InvariantCulture);
                        if (target is ListControl) ((ListControl)target).SelectedIndex = index;
                        else if (target is TabControl) ((TabControl)target).SelectedIndex = index;
                        break;
                    case "CELL": Type((DataGridView)target, int.Parse(args[1], CultureInfo.InvariantCulture), int.Parse(args[2], CultureInfo.InvariantCulture), args.Length > 3 ? args[3] : ""); break;
                    case "CLICK":
                        string[] cell = value.Split(' '), at = value.Split(',');
                        if (target is DataGridView && cell.Length == 2) ClickCell((DataGridView)target, int.Parse(cell[0], CultureInfo.InvariantCulture), int.Parse(cell[1], CultureInfo.InvariantCulture));
                        else if (at.Length == 2) Press((Control)target, int.Parse(at[0], CultureInfo.InvariantCulture), int.Parse(at[1], CultureInfo.InvariantCulture));
                        else if (target is ToolStripItem) { if (Open((ToolStripItem)target)) ((ToolStripItem)target).PerformClick(); }
                        else if (target is Button) ((Button)target).PerformClick();
                        else Raise(target, "OnClick", EventArgs.Empty);
                        break;
                    default: output.WriteLine("Unknown dialog command " + verb + "."); break;
                }
            }
            catch (Exception e)
            {
                output.WriteLine((e is TargetInvocationException ? e.InnerException : e).GetType().Name + ": " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
            System.Windows.Forms.Application.DoEvents();
            return true;
        }

        /// <summary>Calls the protected method that raises the event, as the control does when the user acts.</summary>
        static void Raise(object target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        }

        /// <summary>A click on the cell: it becomes the current cell, then CellClick, and CellContentClick on a button cell.</summary>
        static void ClickCell(DataGridView grid, int row, int col)
        {
            grid.CurrentCell = grid[col, row];
            Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(col, row));
            if (grid[col, row] is DataGridViewButtonCell) Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(col, row));
        }

        /// <summary>The user's edit of a cell, in WinForms' order: click, CellBeginEdit, the value typed (CellValueChanged), CellEndEdit.</summary>
        static void Type(DataGridView grid, int row, int col, string value)
        {
            while (grid.Rows.Count <= row) grid.Rows.Add();
            ClickCell(grid, row, col);
            var begin = new DataGridViewCellCancelEventArgs(col, row);
            Raise(grid, "OnCellBeginEdit", begin);
            if (begin.Cancel) return;
            // Typing in the new row makes it a row of the grid and adds a new row after it.
            if (grid.Rows[row].IsNewRow) grid.Rows.Add();
            grid[col, row].Value = value;
            Raise(grid, "OnCellEndEdit", new DataGridViewCellEventArgs(col, row));
        }

        /// <summary>The left button pressed and released at x,y, in WinForms' order: MouseDown, Click, MouseClick, MouseUp.</summary>
        static void Press(Control c, int x, int y)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            Raise(c, "OnMouseDown", e);
            Raise(c, "OnClick", e);
            Raise(c, "OnMouseClick", e);
            Raise(c, "OnMouseUp", e);
        }

        /// <summary>Opens the menus the item sits in, outermost first (Opening and Opened, DropDownOpening and DropDownOpened); false when one refuses to open.</summary>
        static bool Open(ToolStripItem item)
        {
            var menus = new List<object>();
            for (var owner = item.Owner as ToolStripDropDown; owner != null; owner = owner.OwnerItem == null ? null : owner.OwnerItem.Owner as ToolStripDropDown)
                menus.Insert(0, owner.OwnerItem ?? (object)owner);
            foreach (var menu in menus)
            {
                if (menu is ToolStripDropDownItem)
                {
                    Raise(menu, "OnDropDownShow", EventArgs.Empty);
                    Raise(menu, "OnDropDownOpened", EventArgs.Empty);
                    continue;
                }
                var opening = new System.ComponentModel.CancelEventArgs();
                Raise(menu, "OnOpening", opening);
                if (opening.Cancel) return false;
                Raise(menu, "OnOpened", EventArgs.Empty);
            }
            return true;
        }

        static void Set(Control c, string value)
        {
            if (c is CheckBox) ((CheckBox)c).Checked = bool.Parse(value);
            else if (c is RadioButton) ((RadioButton)c).Checked = bool.Parse(value);
            else if (c is NumericUpDown) ((NumericUpDown)c).Value = decimal.Parse(value, CultureInfo.InvariantCulture);
            else if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDownList)
            {
                var combo = (ComboBox)c;
                combo.SelectedIndex = combo.FindStringExact(value);
            }
            else c.Text = value;
            // Typing ends by leaving the control, which validates it.
            foreach (var name in new[] { "OnLeave", "OnValidating", "OnValidated" })
            {
                var m = typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
                m.Invoke(c, new object[] { name == "OnValidating" ? new System.ComponentModel.CancelEventArgs() : EventArgs.Empty });
            }
        }
    }
}
