// The maker's Braviro.Acad library is missing from the tree; this is its part that keeps strings and
// result buffers in a drawing: an entity's extended data under an application name, and Xrecords in
// dictionaries of the named-object dictionary (NOD/dict/key, and lists NOD/dict/list/key).
using System.Collections.Specialized;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Braviro.Acad
{
    public static class XData
    {
        /// <summary>Sets the entity's extended data of app to the one string value (replacing what app had; other applications stay).</summary>
        public static bool appendXData(ObjectId id, string app, string value)
        {
            if (id.IsNull || !id.IsValid || id.IsErased || string.IsNullOrEmpty(app)) return false;
            SetXData(id, app, new TypedValue((int)DxfCode.ExtendedDataAsciiString, value ?? ""));
            return true;
        }

        /// <summary>Sets the entity's extended data of app to the values (replacing what app had; other applications stay).</summary>
        internal static void SetXData(ObjectId id, string app, params TypedValue[] values)
        {
            var db = id.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                SymTbl.AddRecord<RegAppTableRecord>(tr, db.RegAppTableId, app);
                tr.GetObject(id, OpenMode.ForWrite).XData = new ResultBuffer(new[] { new TypedValue((int)DxfCode.ExtendedDataRegAppName, app) }.Concat(values).ToArray());
                tr.Commit();
            }
        }

        /// <summary>The first string of the entity's extended data of app; false when it has none.</summary>
        public static bool XDreadString(ObjectId id, string app, ref string value)
        {
            if (id.IsNull || !id.IsValid || id.IsErased || string.IsNullOrEmpty(app)) return false;
            using (var tr = id.Database.TransactionManager.StartTransaction())
            {
                var rb = tr.GetObject(id, OpenMode.ForRead).GetXDataForApplication(app);
                tr.Commit();
                if (rb == null) return false;
                foreach (var tv in rb.AsArray())
                    if (tv.TypeCode == (short)DxfCode.ExtendedDataAsciiString) { value = (string)tv.Value; return true; }
            }
            return false;
        }

        public static bool getXdata(ObjectId id, string app, ref string value) { return XDreadString(id, app, ref value); }

        /// <summary>Stores value as the Xrecord NOD/dict/key.</summary>
        public static bool setDicString(Database db, string dict, string key, string value)
        {
            return XDataExtensions.setDicListItem(db, dict, key, new ResultBuffer(new TypedValue((int)DxfCode.Text, value ?? "")));
        }

        /// <summary>The string of the Xrecord NOD/dict/key; false when there is none.</summary>
        public static bool getDicString(Database db, string dict, string key, ref string value)
        {
            var rb = XDataExtensions.getDicListItem(db, dict, key);
            if (rb == null) return false;
            foreach (var tv in rb.AsArray())
                if (tv.Value is string) { value = (string)tv.Value; return true; }
            return false;
        }

        /// <summary>Adds the keys of the list NOD/dict/list to items; false when there is no such list.</summary>
        public static bool getDicListItems(Database db, string dict, string list, ref StringCollection items)
        {
            if (items == null) items = new StringCollection();
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var d = Dictionaries.Open(tr, db, false, dict, list);
                if (d != null) foreach (var e in d) items.Add(e.Key);
                tr.Commit();
                return d != null;
            }
        }

        /// <summary>Erases the list NOD/dict/list with its elements; false when there is no such list.</summary>
        public static bool delDicList(ref Database db, string dict, string list)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var parent = Dictionaries.Open(tr, db, false, dict);
                var d = parent == null || list == null || !parent.Contains(list) ? null : tr.GetObject(parent.GetAt(list), OpenMode.ForWrite) as DBDictionary;
                if (d == null) { tr.Commit(); return false; }
                foreach (var e in d.ToList()) tr.GetObject(e.Value, OpenMode.ForWrite).Erase();
                parent.UpgradeOpen();
                parent.Remove(list);
                d.Erase();
                tr.Commit();
                return true;
            }
        }
    }

    public static class XDataExtensions
    {
        /// <summary>The data of the Xrecord NOD/dict/item, or null.</summary>
        public static ResultBuffer getDicListItem(Database db, string dict, string item)
        {
            return db == null || string.IsNullOrEmpty(item) ? null : Dictionaries.Get(db, item, dict);
        }

        /// <summary>Stores rb as the Xrecord NOD/dict/item, replacing the one there; false when the drawing refuses it.</summary>
        public static bool setDicListItem(Database db, string dict, string item, ResultBuffer rb)
        {
            if (db == null || string.IsNullOrEmpty(item)) return false;
            try
            {
                Dictionaries.Put(db, item, rb, dict);
                return true;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
                return false;
            }
        }
    }

    public static class XdEx
    {
        /// <summary>The data of the Xrecord NOD/dict/item (a ResultBuffer), or null.</summary>
        public static object getDicListItem(Database db, string dict, string item) { return XDataExtensions.getDicListItem(db, dict, item); }
    }

    static class Dictionaries
    {
        /// <summary>The dictionary NOD/names[0]/names[1]/…, made when create is set; null when it is missing.</summary>
        internal static DBDictionary Open(Transaction tr, Database db, bool create, params string[] names)
        {
            var d = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);
            foreach (var name in names)
            {
                if (string.IsNullOrEmpty(name)) return null;
                if (d.Contains(name)) { d = tr.GetObject(d.GetAt(name), OpenMode.ForRead) as DBDictionary; if (d == null) return null; continue; }
                if (!create) return null;
                d.UpgradeOpen();
                var sub = new DBDictionary();
                d.SetAt(name, sub);
                tr.AddNewlyCreatedDBObject(sub, true);
                d = sub;
            }
            return d;
        }

        /// <summary>The data of the Xrecord key of NOD/names[0]/…, or null.</summary>
        internal static ResultBuffer Get(Database db, string key, params string[] names)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var d = Open(tr, db, false, names);
                var xr = d == null || !d.Contains(key) ? null : tr.GetObject(d.GetAt(key), OpenMode.ForRead) as Xrecord;
                tr.Commit();
                return xr == null || xr.Data == null ? null : new ResultBuffer(xr.Data.AsArray());
            }
        }

        /// <summary>Stores rb as the Xrecord key of NOD/names[0]/… (the dictionaries made as needed), replacing the one there.</summary>
        internal static void Put(Database db, string key, ResultBuffer rb, params string[] names)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var d = Open(tr, db, true, names);
                d.UpgradeOpen();
                var xr = new Xrecord { Data = new ResultBuffer(rb == null ? new TypedValue[0] : rb.AsArray()) };
                d.SetAt(key, xr);
                tr.AddNewlyCreatedDBObject(xr, true);
                tr.Commit();
            }
        }
    }
}
