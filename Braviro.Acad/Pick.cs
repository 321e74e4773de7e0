// The maker's Braviro.Acad library is missing from the tree; this is its selection part: picks and
// selections in the active drawing by entity type (DXF name), layer and extended data, highlighting
// and erasing.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Braviro.Acad
{
    public static class Pick
    {
        static readonly List<ObjectId> highlighted = new List<ObjectId>();

        /// <summary>Lets the user select entities whose DXF name is one of names (wildcards allowed); ids gets them; false when none is selected.</summary>
        public static bool selDxfName(List<string> names, ObjectIdCollection ids) { return selDxfName(null, names, ids); }

        public static bool selDxfName(string dxfName, ObjectIdCollection ids) { return selDxfName(null, new List<string> { dxfName }, ids); }

        /// <summary>As selDxfName(names, ids), asking with prompt.</summary>
        public static bool selDxfName(string prompt, string dxfName, ObjectIdCollection ids) { return selDxfName(prompt, new List<string> { dxfName }, ids); }

        public static bool selDxfName(string prompt, List<string> names, ObjectIdCollection ids)
        {
            var o = new PromptSelectionOptions();
            if (!string.IsNullOrEmpty(prompt)) o.MessageForAdding = prompt;
            var r = Dbase.Editor.GetSelection(o, Filter(Join(names), null, null));
            return Fill(r, ids);
        }

        /// <summary>Every entity of the current space on layer whose DXF name matches (no prompt); false when there is none.</summary>
        public static bool selLayAndDxfName(string layer, string dxfName, ObjectIdCollection ids)
        {
            return Fill(Dbase.Editor.SelectAll(Filter(dxfName, layer, null)), ids);
        }

        /// <summary>
        /// Every entity of the current space of db that has extended data of an application
        /// matching app (wildcards allowed); false when there is none.
        /// </summary>
        public static bool selXdata(Database db, string app, ref ObjectIdCollection ids)
        {
            if (ids == null) ids = new ObjectIdCollection();
            ids.Clear();
            if (db == null || string.IsNullOrEmpty(app)) return false;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                foreach (ObjectId id in space)
                {
                    var xd = tr.GetObject(id, OpenMode.ForRead).XData;
                    if (xd != null && xd.AsArray().Any(tv => tv.TypeCode == (short)DxfCode.ExtendedDataRegAppName
                        && Autodesk.AutoCAD.Internal.Utils.WcMatchEx((string)tv.Value, app, true)))
                        ids.Add(id);
                }
                tr.Commit();
            }
            return ids.Count > 0;
        }

        /// <summary>
        /// The entities whose extended data of app holds the string value: chosen by the user when
        /// select is set, else every entity of the current space; false when there is none.
        /// </summary>
        public static bool selXdataString(string app, string value, bool select, ref ObjectIdCollection ids)
        {
            if (ids == null) ids = new ObjectIdCollection();
            ids.Clear();
            if (string.IsNullOrEmpty(app)) return false;
            var ed = Dbase.Editor;
            var filter = Filter(null, null, app);
            var r = select ? ed.GetSelection(filter) : ed.SelectAll(filter);
            if (r.Status != PromptStatus.OK) return false;
            using (var tr = ed.Document.Database.TransactionManager.StartOpenCloseTransaction())
            {
                foreach (var id in r.Value.GetObjectIds())
                {
                    var rb = tr.GetObject(id, OpenMode.ForRead).GetXDataForApplication(app);
                    if (rb != null && rb.AsArray().Any(tv => tv.TypeCode != (short)DxfCode.ExtendedDataRegAppName && tv.Value is string && (string)tv.Value == value))
                        ids.Add(id);
                }
                tr.Commit();
            }
            return ids.Count > 0;
        }

        /// <summary>Lets the user pick one entity that has extended data of app; false when cancelled.</summary>
        public static bool selSingleXd(string prompt, string app, ref ObjectId id)
        {
            var o = new PromptSelectionOptions { SingleOnly = true };
            if (!string.IsNullOrEmpty(prompt)) o.MessageForAdding = prompt;
            var r = Dbase.Editor.GetSelection(o, Filter(null, null, app));
            if (r.Status != PromptStatus.OK || r.Value.Count == 0) return false;
            id = r.Value.GetObjectIds()[0];
            return true;
        }

        /// <summary>Lets the user pick a line; id gets it and handle its handle (hexadecimal); false when cancelled.</summary>
        public static bool pickLine(string prompt, ref ObjectId id, ref string handle)
        {
            var o = new PromptEntityOptions(prompt ?? "");
            o.AddAllowedClass(typeof(Line), true);
            var r = Dbase.Editor.GetEntity(o);
            if (r.Status != PromptStatus.OK) return false;
            id = r.ObjectId;
            handle = r.ObjectId.Handle.ToString();
            return true;
        }

        /// <summary>Lets the user pick a text; text gets its string and id the text; false when cancelled.</summary>
        public static bool pickText(Editor ed, string prompt, ref string text, ref ObjectId id)
        {
            var o = new PromptEntityOptions(prompt ?? "");
            o.AddAllowedClass(typeof(DBText), false);
            var r = (ed ?? Dbase.Editor).GetEntity(o);
            if (r.Status != PromptStatus.OK) return false;
            id = r.ObjectId;
            using (var tr = id.Database.TransactionManager.StartOpenCloseTransaction())
            {
                text = ((DBText)tr.GetObject(id, OpenMode.ForRead)).TextString;
                tr.Commit();
            }
            return true;
        }

        /// <summary>Highlights the entity; what Pick highlighted before is unhighlighted.</summary>
        public static void highlight(ObjectId id) { highlight(new ObjectIdCollection(new[] { id })); }

        public static void highlight(ObjectIdCollection ids)
        {
            foreach (var id in highlighted)
                Live(id, e => e.Unhighlight());
            highlighted.Clear();
            foreach (ObjectId id in ids)
                if (Live(id, e => e.Highlight())) highlighted.Add(id);
        }

        /// <summary>Erases the object.</summary>
        public static void deleteObject(ObjectId id)
        {
            if (id.IsNull || !id.IsValid || id.IsErased) return;
            using (var tr = id.Database.TransactionManager.StartTransaction())
            {
                tr.GetObject(id, OpenMode.ForWrite).Erase();
                tr.Commit();
            }
        }

        /// <summary>Does the action on the entity id when it is a live entity.</summary>
        static bool Live(ObjectId id, System.Action<Entity> action)
        {
            if (id.IsNull || !id.IsValid || id.IsErased) return false;
            using (var tr = id.Database.TransactionManager.StartOpenCloseTransaction())
            {
                var e = tr.GetObject(id, OpenMode.ForRead) as Entity;
                if (e != null) action(e);
                tr.Commit();
                return e != null;
            }
        }

        static string Join(List<string> names) { return names == null ? null : string.Join(",", names.Where(n => !string.IsNullOrEmpty(n))); }

        static SelectionFilter Filter(string dxfNames, string layer, string app)
        {
            var values = new List<TypedValue>();
            if (!string.IsNullOrEmpty(dxfNames)) values.Add(new TypedValue((int)DxfCode.Start, dxfNames));
            if (!string.IsNullOrEmpty(layer)) values.Add(new TypedValue((int)DxfCode.LayerName, layer));
            if (!string.IsNullOrEmpty(app)) values.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, app));
            return new SelectionFilter(values.ToArray());
        }

        static bool Fill(PromptSelectionResult r, ObjectIdCollection ids)
        {
            ids.Clear();
            if (r.Status != PromptStatus.OK || r.Value == null) return false;
            foreach (var id in r.Value.GetObjectIds()) ids.Add(id);
            return ids.Count > 0;
        }
    }
}
