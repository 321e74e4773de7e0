// Stand-in for AutoCAD's application services, colours, context menus and internal helpers,
// written for this project: documents with their databases and editors, system variables,
// dialogs shown for real, and object context menus that a host can open and click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }

    public class Document : DisposableWrapper
    {
        internal Document(Database db) : base(NewAddress(), true)
        {
            Database = db;
            Editor = new Editor(this);
        }

        public Database Database { get; private set; }
        public Editor Editor { get; private set; }

        public DocumentLock LockDocument() { return new DocumentLock(); }

        /// <summary>Queues the text as if typed: the host reads it before its next line of input.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            Editor.Queue(command);
        }
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document) { Document = document; }
        public Document Document { get; private set; }
    }
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class DocumentCollection : IEnumerable
    {
        readonly List<Document> documents = new List<Document>();
        Document active;

        public event DocumentCollectionEventHandler DocumentCreated;
        public event DocumentCollectionEventHandler DocumentBecameCurrent;
        public event DocumentCollectionEventHandler DocumentToBeDeactivated;

        public Document MdiActiveDocument
        {
            get
            {
                if (active == null) Add("acad.dwt");
                return active;
            }
            set
            {
                if (value == active) return;
                if (active != null && DocumentToBeDeactivated != null) DocumentToBeDeactivated(this, new DocumentCollectionEventArgs(active));
                active = value;
                HostApplicationServices.WorkingDatabase = value == null ? null : value.Database;
                if (value != null && DocumentBecameCurrent != null) DocumentBecameCurrent(this, new DocumentCollectionEventArgs(value));
            }
        }

        /// <summary>A new empty drawing that becomes the current document; until it is saved its file name is the template's, as in AutoCAD.</summary>
        public Document Add(string templateFileName)
        {
            var doc = new Document(new Database(true, false) { Filename = templateFileName ?? "" });
            documents.Add(doc);
            if (active == null)
            {
                active = doc;
                HostApplicationServices.WorkingDatabase = doc.Database;
            }
            if (DocumentCreated != null) DocumentCreated(this, new DocumentCollectionEventArgs(doc));
            MdiActiveDocument = doc;
            return doc;
        }

        public IEnumerator GetEnumerator() { return documents.ToList().GetEnumerator(); }
    }

    public static class Application
    {
        static readonly DocumentCollection documents = new DocumentCollection();
        static readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "ACADVER", "24.0s (LMS Tech)" }, { "LUNITS", 2 }, { "LUPREC", 2 }, { "DIMZIN", 8 }, { "SECURELOAD", 1 },
            { "CMDECHO", 1 }, { "PICKFIRST", 1 }, { "OSMODE", 0 }, { "ROAMABLEROOTPREFIX", "" }, { "DWGPREFIX", "" }
        };
        static readonly List<KeyValuePair<RXClass, Windows.ContextMenuExtension>> objectMenus = new List<KeyValuePair<RXClass, Windows.ContextMenuExtension>>();

        public static DocumentCollection DocumentManager { get { return documents; } }

        public static object GetSystemVariable(string name)
        {
            object v;
            return variables.TryGetValue(name, out v) ? v : null;
        }

        public static void SetSystemVariable(string name, object value) { variables[name] = value; }

        /// <summary>
        /// Who answers a modal dialog. By default the form is shown for real and its result returned;
        /// a host or a test may set this to drive the form through its controls instead.
        /// </summary>
        public static Func<System.Windows.Forms.Form, System.Windows.Forms.DialogResult> ModalDialogHandler { get; set; }

        public static System.Windows.Forms.DialogResult ShowModalDialog(System.Windows.Forms.Form formToShow)
        {
            return ModalDialogHandler != null ? ModalDialogHandler(formToShow) : formToShow.ShowDialog();
        }

        public static System.Windows.Forms.DialogResult ShowModalDialog(System.Windows.Forms.IWin32Window owner, System.Windows.Forms.Form formToShow, bool persistSizeAndPosition)
        {
            return ShowModalDialog(formToShow);
        }

        public static void ShowModelessDialog(System.Windows.Forms.Form formToShow) { formToShow.Show(); }

        public static void AddObjectContextMenuExtension(RXClass rxclass, Windows.ContextMenuExtension extension)
        {
            objectMenus.Add(new KeyValuePair<RXClass, Windows.ContextMenuExtension>(rxclass, extension));
        }

        /// <summary>The context menus registered for the class of the objects in the implied selection, as a right click would show them.</summary>
        public static List<Windows.ContextMenuExtension> ObjectContextMenusFor(RXClass rxclass)
        {
            return objectMenus.Where(p => rxclass.IsDerivedFrom(p.Key)).Select(p => p.Value).ToList();
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get { return ApplicationServices.Application.DocumentManager; } }
        public static void SetSystemVariable(string name, object value) { ApplicationServices.Application.SetSystemVariable(name, value); }
    }
}

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod { ByLayer = 192, ByAci = 195 }

    public class Color
    {
        Color(ColorMethod method, short index)
        {
            ColorMethod = method;
            ColorIndex = index;
        }

        public ColorMethod ColorMethod { get; private set; }
        public short ColorIndex { get; private set; }

        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            if (colorMethod == ColorMethod.ByLayer) colorIndex = 256;
            return new Color(colorMethod, colorIndex);
        }

        public override bool Equals(object obj)
        {
            var c = obj as Color;
            return c != null && c.ColorMethod == ColorMethod && c.ColorIndex == ColorIndex;
        }
        public override int GetHashCode() { return ((int)ColorMethod << 16) ^ ColorIndex; }
        public override string ToString() { return ColorMethod == ColorMethod.ByAci ? ColorIndex.ToString() : ColorMethod.ToString(); }
    }

    public struct Transparency { }
}

namespace Autodesk.AutoCAD.Windows
{
    public class MenuItem
    {
        public MenuItem(string value) { Text = value; }
        public string Text { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public event EventHandler Click;

        /// <summary>What choosing the item in the menu does.</summary>
        public void PerformClick() { if (Enabled && Click != null) Click(this, EventArgs.Empty); }
    }

    public class MenuItemCollection : IEnumerable
    {
        readonly List<MenuItem> items = new List<MenuItem>();
        public int Add(MenuItem value) { items.Add(value); return items.Count - 1; }
        public MenuItem this[int index] { get { return items[index]; } }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }

    public class Menu
    {
        public MenuItemCollection MenuItems { get; } = new MenuItemCollection();
    }

    public class ContextMenuExtension : Menu, IDisposable
    {
        public event EventHandler Popup;

        /// <summary>Raised when the menu is about to open, so its handler can enable the items.</summary>
        public void OnPopup() { if (Popup != null) Popup(this, EventArgs.Empty); }

        public void Dispose() { }
    }
}

namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        /// <summary>The last entity added to the current space of the working drawing.</summary>
        public static ObjectId EntLast()
        {
            var db = HostApplicationServices.WorkingDatabase;
            var last = ObjectId.Null;
            foreach (ObjectId id in (BlockTableRecord)db.CurrentSpaceId.Object) last = id;
            return last;
        }

        /// <summary>AutoCAD wildcard match: * any run, ? one character, # a digit, @ a letter, comma-separated alternatives.</summary>
        public static bool WcMatchEx(string value, string pattern, bool ignoreCase)
        {
            foreach (var alt in pattern.Split(','))
            {
                var rx = "^" + Regex.Escape(alt).Replace("\\*", ".*").Replace("\\?", ".").Replace("\\#", "[0-9]").Replace("@", "[A-Za-z]") + "$";
                if (Regex.IsMatch(value ?? "", rx, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None)) return true;
            }
            return false;
        }
    }
}
