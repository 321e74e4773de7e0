// Stand-in for AutoCAD's database objects (DBObject, symbol tables, dictionaries, xrecords),
// written for this project: what the plug-in and its host call, with the stored data kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class DBObject : GraphicsInterface.Drawable
    {
        ResultBuffer xdata;

        protected DBObject() : base(NewAddress(), true) { }
        protected DBObject(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

        internal void Attach(Database db, ObjectId id, ObjectId ownerId)
        {
            Database = db;
            ObjectId = id;
            OwnerId = ownerId;
        }

        public ObjectId ObjectId { get; private set; }
        public ObjectId OwnerId { get; internal set; }
        public Database Database { get; private set; }
        public Handle Handle { get { return ObjectId.Handle; } }
        public bool IsErased { get; private set; }

        /// <summary>
        /// This stub keeps no open modes, so UpgradeOpen does nothing here. In AutoCAD it turns an
        /// object opened for read into one open for write.
        /// </summary>
        public void UpgradeOpen() { }

        public void Erase() { Erase(true); }
        public virtual void Erase(bool erasing)
        {
            if (IsErased == erasing) return;
            IsErased = erasing;
            var owner = OwnerId.Object;
            if (owner is BlockTableRecord) ((BlockTableRecord)owner).Disown(ObjectId, erasing);
        }

        /// <summary>Extended data: one group per registered application, each starting with its 1001 code.</summary>
        public ResultBuffer XData
        {
            get { return xdata == null || xdata.AsArray().Length == 0 ? null : new ResultBuffer(xdata.AsArray()); }
            // The setter does not check that each 1001 application name is registered in the
            // RegAppTable. AutoCAD throws an exception when xdata names an application that is not
            // registered.
            set
            {
                if (value == null) { xdata = null; return; }
                var groups = SplitXData(xdata);
                foreach (var g in SplitXData(value))
                {
                    if (g.Value.Count > 1) groups[g.Key] = g.Value;
                    else groups.Remove(g.Key);
                }
                xdata = new ResultBuffer(groups.Values.SelectMany(v => v).ToArray());
            }
        }

        static Dictionary<string, List<TypedValue>> SplitXData(ResultBuffer rb)
        {
            var groups = new Dictionary<string, List<TypedValue>>(StringComparer.OrdinalIgnoreCase);
            if (rb == null) return groups;
            List<TypedValue> current = null;
            foreach (TypedValue tv in rb)
            {
                if (tv.TypeCode == (short)DxfCode.ExtendedDataRegAppName)
                {
                    current = new List<TypedValue> { tv };
                    groups[(string)tv.Value] = current;
                }
                else if (current != null) current.Add(tv);
            }
            return groups;
        }

        public ResultBuffer GetXDataForApplication(string regAppName)
        {
            List<TypedValue> g;
            return SplitXData(xdata).TryGetValue(regAppName, out g) ? new ResultBuffer(g.ToArray()) : null;
        }

        public override string ToString() { return GetType().Name + " " + Handle; }
    }

    public class Xrecord : DBObject
    {
        public ResultBuffer Data { get; set; }
    }

    public struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value) { Key = key; Value = value; }
        public string Key { get; private set; }
        public ObjectId Value { get; private set; }
    }

    public class DBDictionary : DBObject, IEnumerable<DBDictionaryEntry>
    {
        readonly SortedDictionary<string, ObjectId> entries = new SortedDictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        internal void Own(string key, ObjectId id) { if (key != null) entries[key] = id; }

        public bool Contains(string key)
        {
            ObjectId id;
            return entries.TryGetValue(key, out id) && !id.IsErased;
        }

        public ObjectId GetAt(string key)
        {
            ObjectId id;
            if (!entries.TryGetValue(key, out id) || id.IsErased) throw new Runtime.Exception(ErrorStatus.KeyNotFound);
            return id;
        }

        public ObjectId SetAt(string key, DBObject value)
        {
            if (Database == null) throw new Runtime.Exception(ErrorStatus.NotApplicable, "eNoDatabase");
            ObjectId old;
            if (entries.TryGetValue(key, out old) && !old.IsErased && old != value.ObjectId) old.Object.Erase(true);
            if (value.ObjectId.IsNull) return Database.AddObject(value, ObjectId, key);
            entries[key] = value.ObjectId;
            value.OwnerId = ObjectId;
            return value.ObjectId;
        }

        public ObjectId Remove(string key)
        {
            ObjectId id;
            if (!entries.TryGetValue(key, out id)) throw new Runtime.Exception(ErrorStatus.KeyNotFound);
            entries.Remove(key);
            return id;
        }

        public IEnumerator<DBDictionaryEntry> GetEnumerator()
        {
            return entries.Where(e => !e.Value.IsErased).Select(e => new DBDictionaryEntry(e.Key, e.Value)).ToList().GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SymbolTableRecord : DBObject
    {
        public string Name { get; set; } = "";
    }

    public abstract class SymbolTable : DBObject, IEnumerable
    {
        readonly List<ObjectId> records = new List<ObjectId>();

        internal void Own(ObjectId id) { records.Add(id); }

        IEnumerable<ObjectId> Live { get { return records.Where(id => !id.IsErased); } }

        public bool Has(string key) { return Live.Any(id => Matches(id, key)); }

        public ObjectId this[string key]
        {
            get
            {
                foreach (var id in Live) if (Matches(id, key)) return id;
                throw new Runtime.Exception(ErrorStatus.KeyNotFound);
            }
        }

        static bool Matches(ObjectId id, string key)
        {
            return string.Equals(((SymbolTableRecord)id.Object).Name, key, StringComparison.OrdinalIgnoreCase);
        }

        public ObjectId Add(SymbolTableRecord value)
        {
            if (Database == null) throw new Runtime.Exception(ErrorStatus.NotApplicable, "eNoDatabase");
            if (string.IsNullOrEmpty(value.Name)) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput");
            if (Has(value.Name)) throw new Runtime.Exception(ErrorStatus.DuplicateKey, "eDuplicateRecordName");
            return Database.AddObject(value, ObjectId, null);
        }

        public SymbolTableEnumerator GetEnumerator() { return new SymbolTableEnumerator(Live.ToList()); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SymbolTableEnumerator : IEnumerator
    {
        readonly List<ObjectId> ids;
        int index = -1;
        internal SymbolTableEnumerator(List<ObjectId> ids) { this.ids = ids; }
        public ObjectId Current { get { return ids[index]; } }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() { return ++index < ids.Count; }
        public void Reset() { index = -1; }
    }

    public class BlockTable : SymbolTable { }
    public class LayerTable : SymbolTable { }
    public class TextStyleTable : SymbolTable { }
    public class DimStyleTable : SymbolTable { }
    public class LinetypeTable : SymbolTable { }
    public class RegAppTable : SymbolTable { }

    public class RegAppTableRecord : SymbolTableRecord { }
    public class LinetypeTableRecord : SymbolTableRecord { }

    public class TextStyleTableRecord : SymbolTableRecord
    {
        public string FileName { get; set; } = "";
    }

    public class DimStyleTableRecord : SymbolTableRecord
    {
        public double Dimscale { get; set; } = 1;
        public double Dimlfac { get; set; } = 1;
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        public Colors.Color Color { get; set; } = Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, 7);
        public LineWeight LineWeight { get; set; } = LineWeight.ByLineWeightDefault;
        public string Description { get; set; } = "";
    }

    public class BlockTableRecord : SymbolTableRecord, IEnumerable
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";
        readonly List<ObjectId> entities = new List<ObjectId>();

        internal void Own(ObjectId id) { if (!entities.Contains(id)) entities.Add(id); }
        internal void Disown(ObjectId id, bool erasing) { if (!erasing) Own(id); }

        public Geometry.Point3d Origin { get; set; }
        public bool IsLayout { get { return Name.StartsWith("*Model_Space", StringComparison.OrdinalIgnoreCase) || Name.StartsWith("*Paper_Space", StringComparison.OrdinalIgnoreCase); } }
        public bool IsAnonymous { get { return Name.StartsWith("*") && !IsLayout; } }
        public UnitsValue Units { get; set; }

        /// <summary>The live block references that insert this block; unless directOnly, also those inserting a block that nests it.</summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
        {
            var result = new ObjectIdCollection();
            if (Database == null) return result;
            var refs = Database.AllIds.Where(id => !id.IsErased).Select(id => id.Object).OfType<BlockReference>().ToList();
            var blocks = new List<ObjectId> { ObjectId };
            for (int i = 0; i < blocks.Count; i++)
                foreach (var br in refs.Where(r => r.BlockTableRecord == blocks[i]))
                {
                    if (!result.Contains(br.ObjectId)) result.Add(br.ObjectId);
                    if (!directOnly && br.OwnerId.Object is BlockTableRecord && !blocks.Contains(br.OwnerId)) blocks.Add(br.OwnerId);
                }
            return result;
        }

        public ObjectId AppendEntity(Entity entity)
        {
            if (Database == null) throw new Runtime.Exception(ErrorStatus.NotApplicable, "eNoDatabase");
            return Database.AddObject(entity, ObjectId, null);
        }

        /// <summary>The block's live entities in drawing order.</summary>
        public IEnumerator GetEnumerator() { return entities.Where(id => !id.IsErased).ToList().GetEnumerator(); }

        public static ObjectId GetBlockModelSpaceId(Database db) { return ((BlockTable)db.BlockTableId.Object)[ModelSpace]; }
    }

    public enum RowType { UnknownRow = 0, DataRow = 1, TitleRow = 2, HeaderRow = 4 }

    /// <summary>A table style with the metric Standard style's defaults: text 6 for titles and 4.5 otherwise, margins 1.5.</summary>
    public class TableStyle : DBObject
    {
        static readonly RowType[] rowTypes = { RowType.DataRow, RowType.TitleRow, RowType.HeaderRow };
        readonly Dictionary<RowType, double> textHeights = new Dictionary<RowType, double> { { RowType.DataRow, 4.5 }, { RowType.TitleRow, 6 }, { RowType.HeaderRow, 4.5 } };
        readonly Dictionary<RowType, ObjectId> textStyles = new Dictionary<RowType, ObjectId>();

        public string Name { get; set; } = "";
        public double HorizontalCellMargin { get; set; } = 1.5;
        public double VerticalCellMargin { get; set; } = 1.5;

        public double TextHeight(RowType rowType) { return textHeights[rowType == RowType.UnknownRow ? RowType.DataRow : rowType]; }

        /// <summary>Sets the text height of every row type named in rowTypes (RowType values or-ed together).</summary>
        public void SetTextHeight(double height, int rowTypes)
        {
            if (height <= 0) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput");
            foreach (var t in TableStyle.rowTypes) if ((rowTypes & (int)t) != 0) textHeights[t] = height;
        }

        public ObjectId TextStyle(RowType rowType)
        {
            ObjectId id;
            return textStyles.TryGetValue(rowType == RowType.UnknownRow ? RowType.DataRow : rowType, out id) ? id : ObjectId.Null;
        }

        public void SetTextStyle(ObjectId id, int rowTypes)
        {
            foreach (var t in TableStyle.rowTypes) if ((rowTypes & (int)t) != 0) textStyles[t] = id;
        }
    }

    public enum LineWeight { ByLineWeightDefault = -3 }
}
