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
        ObjectId extensionDictionary;

        protected DBObject() : base(NewAddress(), true) { }
        protected DBObject(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

        internal void Attach(Database db, ObjectId id, ObjectId ownerId)
        {
            Database = db;
            ObjectId = id;
            OwnerId = ownerId;
            IsWriteEnabled = true;
        }

        internal void OpenedFor(OpenMode mode)
        {
            IsWriteEnabled = mode == OpenMode.ForWrite;
            if (IsWriteEnabled && Database != null) Database.RaiseModified(this);
        }

        public ObjectId ObjectId { get; private set; }
        public ObjectId Id { get { return ObjectId; } }
        public ObjectId OwnerId { get; internal set; }
        public Database Database { get; private set; }
        public Handle Handle { get { return ObjectId.Handle; } }
        public bool IsErased { get; private set; }
        public bool IsWriteEnabled { get; private set; } = true;
        public bool IsReadEnabled { get { return true; } }
        public bool IsNewObject { get { return ObjectId.IsNull; } }

        public void UpgradeOpen() { IsWriteEnabled = true; }
        public void DowngradeOpen() { IsWriteEnabled = false; }
        public void Close() { }
        public void Cancel() { }

        public void Erase() { Erase(true); }
        public virtual void Erase(bool erasing)
        {
            if (IsErased == erasing) return;
            IsErased = erasing;
            var owner = OwnerId.Object;
            if (owner is BlockTableRecord) ((BlockTableRecord)owner).Disown(ObjectId, erasing);
            if (erasing && Database != null) Database.RaiseErased(this);
        }

        /// <summary>Extended data: one group per registered application, each starting with its 1001 code.</summary>
        public ResultBuffer XData
        {
            get { return xdata == null || xdata.AsArray().Length == 0 ? null : new ResultBuffer(xdata.AsArray()); }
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

        public ObjectId ExtensionDictionary { get { return extensionDictionary; } }

        public void CreateExtensionDictionary()
        {
            if (!extensionDictionary.IsNull) return;
            if (Database == null) throw new Runtime.Exception(ErrorStatus.NotApplicable, "eNoDatabase");
            extensionDictionary = Database.AddObject(new DBDictionary(), ObjectId, null);
        }

        public override string ToString() { return GetType().Name + " " + Handle; }
    }

    public class DBObjectNotOpenException : System.Exception { }

    public class Xrecord : DBObject
    {
        public ResultBuffer Data { get; set; }
        public bool XlateReferences { get; set; }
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

        public int Count { get { return entries.Count(e => !e.Value.IsErased); } }

        public bool Contains(string key)
        {
            ObjectId id;
            return entries.TryGetValue(key, out id) && !id.IsErased;
        }

        public bool Contains(ObjectId id) { return entries.Values.Contains(id) && !id.IsErased; }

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

        public void Remove(ObjectId id)
        {
            foreach (var e in entries.Where(e => e.Value == id).ToList()) entries.Remove(e.Key);
        }

        public string NameAt(ObjectId id) { return entries.FirstOrDefault(e => e.Value == id).Key; }

        public IEnumerator<DBDictionaryEntry> GetEnumerator()
        {
            return entries.Where(e => !e.Value.IsErased).Select(e => new DBDictionaryEntry(e.Key, e.Value)).ToList().GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SymbolTableRecord : DBObject
    {
        public string Name { get; set; } = "";
        public bool IsDependent { get { return Name.Contains("|"); } }
        public bool IsResolved { get { return true; } }
    }

    public abstract class SymbolTable : DBObject, IEnumerable
    {
        readonly List<ObjectId> records = new List<ObjectId>();

        internal void Own(ObjectId id) { records.Add(id); }

        IEnumerable<ObjectId> Live { get { return records.Where(id => !id.IsErased); } }

        public bool Has(string key) { return Live.Any(id => Matches(id, key)); }
        public bool Has(ObjectId id) { return Live.Contains(id); }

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
    public class LinetypeTableRecord : SymbolTableRecord
    {
        public string AsciiDescription { get; set; } = "";
        public double PatternLength { get; set; }
    }

    public class TextStyleTableRecord : SymbolTableRecord
    {
        public string FileName { get; set; } = "";
        public double TextSize { get; set; }
        public double XScale { get; set; } = 1;
        public double ObliquingAngle { get; set; }
    }

    public class DimStyleTableRecord : SymbolTableRecord
    {
        public double Dimscale { get; set; } = 1;
        public double Dimlfac { get; set; } = 1;
        public double Dimtxt { get; set; } = 2.5;
        public double Dimasz { get; set; } = 2.5;
        public int Dimdec { get; set; } = 2;
        public ObjectId Dimtxsty { get; set; }
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        public Colors.Color Color { get; set; } = Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, 7);
        public bool IsFrozen { get; set; }
        public bool IsOff { get; set; }
        public bool IsLocked { get; set; }
        public bool IsPlottable { get; set; } = true;
        public ObjectId LinetypeObjectId { get; set; }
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
        public string Comments { get; set; } = "";
        public bool IsLayout { get { return Name.StartsWith("*Model_Space", StringComparison.OrdinalIgnoreCase) || Name.StartsWith("*Paper_Space", StringComparison.OrdinalIgnoreCase); } }
        public bool IsAnonymous { get { return Name.StartsWith("*") && !IsLayout; } }
        public bool IsFromExternalReference { get { return false; } }
        public UnitsValue Units { get; set; }
        public bool Explodable { get; set; } = true;

        public bool HasAttributeDefinitions { get { return entities.Any(id => !id.IsErased && id.Object is AttributeDefinition); } }

        internal readonly List<KeyValuePair<string, object>> DynamicProperties = new List<KeyValuePair<string, object>>();
        public bool IsDynamicBlock { get { return DynamicProperties.Count > 0; } }

        /// <summary>
        /// Stand-in only (AutoCAD defines these in the block editor): declares a dynamic property with
        /// its default value, which makes the block dynamic; its references then list the property.
        /// </summary>
        public void DefineDynamicProperty(string name, object defaultValue)
        {
            DynamicProperties.RemoveAll(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase));
            DynamicProperties.Add(new KeyValuePair<string, object>(name, defaultValue));
        }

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
        public static ObjectId GetBlockPaperSpaceId(Database db) { return ((BlockTable)db.BlockTableId.Object)[PaperSpace]; }
    }

    public static class SymbolUtilityServices
    {
        public static ObjectId GetBlockModelSpaceId(Database db) { return BlockTableRecord.GetBlockModelSpaceId(db); }
        public static string RepairSymbolName(string name, bool verifyOnly) { return name; }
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

    public enum LineWeight
    {
        ByLineWeightDefault = -3, ByBlock = -2, ByLayer = -1, LineWeight000 = 0, LineWeight005 = 5, LineWeight009 = 9,
        LineWeight013 = 13, LineWeight015 = 15, LineWeight018 = 18, LineWeight020 = 20, LineWeight025 = 25,
        LineWeight030 = 30, LineWeight035 = 35, LineWeight040 = 40, LineWeight050 = 50, LineWeight053 = 53,
        LineWeight060 = 60, LineWeight070 = 70, LineWeight080 = 80, LineWeight090 = 90, LineWeight100 = 100
    }
}
