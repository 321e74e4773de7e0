// Stand-in for the AutoCAD drawing database (Autodesk.AutoCAD.DatabaseServices), written for this
// project: an in-memory drawing with object ids, handles, transactions, symbol tables, the
// named-object dictionary and xdata, read from and saved to drawing files (DxfFile.cs). Objects live
// in the database as their managed wrappers; a transaction hands out the stored object itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1 }

    public struct Handle : IEquatable<Handle>
    {
        readonly long value;
        public Handle(long value) { this.value = value; }
        public long Value { get { return value; } }
        public bool Equals(Handle other) { return value == other.value; }
        public override bool Equals(object obj) { return obj is Handle && Equals((Handle)obj); }
        public override int GetHashCode() { return value.GetHashCode(); }
        public override string ToString() { return value.ToString("X"); }
    }

    /// <summary>The id of a database-resident object: a unique address that stays valid for the session.</summary>
    public struct ObjectId : IComparable<ObjectId>, IEquatable<ObjectId>
    {
        internal sealed class Record
        {
            public Database Database;
            public DBObject Object;
            public Handle Handle;
        }

        static readonly Dictionary<IntPtr, Record> records = new Dictionary<IntPtr, Record>();
        readonly IntPtr ptr;

        public ObjectId(IntPtr oldId) { ptr = oldId; }

        internal static ObjectId Register(Database db, DBObject obj, Handle handle)
        {
            var id = new ObjectId(DisposableWrapper.NewAddress());
            lock (records) records[id.ptr] = new Record { Database = db, Object = obj, Handle = handle };
            return id;
        }

        internal Record Rec
        {
            get
            {
                Record r;
                lock (records) records.TryGetValue(ptr, out r);
                return r;
            }
        }

        internal DBObject Object { get { var r = Rec; return r == null ? null : r.Object; } }

        public static ObjectId Null { get { return new ObjectId(); } }
        public IntPtr OldIdPtr { get { return ptr; } }
        public bool IsNull { get { return ptr == IntPtr.Zero; } }
        public bool IsValid { get { return Rec != null; } }
        public bool IsResident { get { return Rec != null; } }
        public bool IsErased { get { var o = Object; return o != null && o.IsErased; } }
        public Database Database { get { var r = Rec; return r == null ? null : r.Database; } }
        public Handle Handle { get { var r = Rec; return r == null ? new Handle() : r.Handle; } }
        public RXClass ObjectClass { get { var o = Object; return o == null ? null : RXObject.GetClass(o.GetType()); } }

        public DBObject GetObject(OpenMode mode) { return GetObject(mode, false); }
        /// <summary>
        /// In this stub the object is handed back with no transaction running. In AutoCAD,
        /// ObjectId.GetObject opens the object through the top transaction and throws when no
        /// transaction is active.
        /// </summary>
        public DBObject GetObject(OpenMode mode, bool openErased)
        {
            var o = Object;
            if (o == null) throw new Runtime.Exception(ErrorStatus.NullObjectId);
            if (o.IsErased && !openErased) throw new Runtime.Exception(ErrorStatus.WasErased);
            return o;
        }

        public int CompareTo(ObjectId other) { return ptr.ToInt64().CompareTo(other.ptr.ToInt64()); }
        public bool Equals(ObjectId other) { return ptr == other.ptr; }
        public override bool Equals(object obj) { return obj is ObjectId && Equals((ObjectId)obj); }
        public override int GetHashCode() { return ptr.GetHashCode(); }
        public static bool operator ==(ObjectId a, ObjectId b) { return a.ptr == b.ptr; }
        public static bool operator !=(ObjectId a, ObjectId b) { return a.ptr != b.ptr; }
        public override string ToString() { return "(" + ptr.ToInt64() + ")"; }
    }

    public class ObjectIdCollection : DisposableWrapper, IList
    {
        readonly List<ObjectId> items = new List<ObjectId>();
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] ids) { items.AddRange(ids); }
        public int Count { get { return items.Count; } }
        public ObjectId this[int index] { get { return items[index]; } set { items[index] = value; } }
        public int Add(ObjectId id) { items.Add(id); return items.Count - 1; }
        public void Remove(ObjectId id) { items.Remove(id); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
        public void Insert(int index, ObjectId id) { items.Insert(index, id); }
        public bool Contains(ObjectId id) { return items.Contains(id); }
        public int IndexOf(ObjectId id) { return items.IndexOf(id); }
        public void Clear() { items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        object IList.this[int index] { get { return items[index]; } set { items[index] = (ObjectId)value; } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        int IList.Add(object value) { return Add((ObjectId)value); }
        bool IList.Contains(object value) { return value is ObjectId && Contains((ObjectId)value); }
        int IList.IndexOf(object value) { return value is ObjectId ? IndexOf((ObjectId)value) : -1; }
        void IList.Insert(int index, object value) { Insert(index, (ObjectId)value); }
        void IList.Remove(object value) { Remove((ObjectId)value); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return items; } }
    }

    public class DBObjectCollection : DisposableWrapper, IEnumerable
    {
        readonly List<DBObject> items = new List<DBObject>();
        public DBObjectCollection() { }
        public int Count { get { return items.Count; } }
        public DBObject this[int index] { get { return items[index]; } }
        public int Add(DBObject obj) { items.Add(obj); return items.Count - 1; }
        public void Clear() { items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public enum DxfCode
    {
        Start = 0, Text = 1, LayerName = 8, BinaryChunk = 310,
        ExtendedDataAsciiString = 1000, ExtendedDataRegAppName = 1001, ExtendedDataBinaryChunk = 1004
    }

    public struct TypedValue : IEquatable<TypedValue>
    {
        readonly short typeCode;
        readonly object value;
        public TypedValue(int typeCode, object value) { this.typeCode = (short)typeCode; this.value = value; }
        public short TypeCode { get { return typeCode; } }
        public object Value { get { return value; } }
        public bool Equals(TypedValue other) { return typeCode == other.typeCode && Equals(value, other.value); }
        public override bool Equals(object obj) { return obj is TypedValue && Equals((TypedValue)obj); }
        public override int GetHashCode() { return typeCode ^ (value == null ? 0 : value.GetHashCode()); }
        public override string ToString() { return "(" + typeCode + "," + value + ")"; }
    }

    public class ResultBuffer : DisposableWrapper, IEnumerable
    {
        readonly List<TypedValue> values = new List<TypedValue>();
        public ResultBuffer() { }
        public ResultBuffer(params TypedValue[] values) { this.values.AddRange(values); }
        public void Add(TypedValue value) { values.Add(value); }
        public TypedValue[] AsArray() { return values.ToArray(); }
        public ResultBufferEnumerator GetEnumerator() { return new ResultBufferEnumerator(values); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ResultBufferEnumerator : IEnumerator
    {
        readonly List<TypedValue> values;
        int index = -1;
        internal ResultBufferEnumerator(List<TypedValue> values) { this.values = values; }
        public TypedValue Current { get { return values[index]; } }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() { return ++index < values.Count; }
        public void Reset() { index = -1; }
    }

    public class DatabaseIOEventArgs : EventArgs { }
    public delegate void DatabaseIOEventHandler(object sender, DatabaseIOEventArgs e);

    public enum DwgVersion { Current = 29 }

    public enum UnitsValue { Undefined = 0, Inches = 1, Feet = 2, Millimeters = 4, Centimeters = 5, Meters = 6, Kilometers = 7 }

    public enum FileOpenMode { OpenForReadAndAllShare = 3 }

    public class Database : RXObject
    {
        static Database working;
        long nextHandle = 1;
        readonly List<ObjectId> ids = new List<ObjectId>();
        readonly Dictionary<long, ObjectId> byHandle = new Dictionary<long, ObjectId>();

        public Database(bool buildDefaultDrawing, bool noDocument) : base(NewAddress(), true)
        {
            TransactionManager = new TransactionManager();
            BlockTableId = AddObject(new BlockTable());
            LayerTableId = AddObject(new LayerTable());
            TextStyleTableId = AddObject(new TextStyleTable());
            DimStyleTableId = AddObject(new DimStyleTable());
            LinetypeTableId = AddObject(new LinetypeTable());
            RegAppTableId = AddObject(new RegAppTable());
            NamedObjectsDictionaryId = AddObject(new DBDictionary());
            TableStyleDictionaryId = AddObject(new DBDictionary(), NamedObjectsDictionaryId, "ACAD_TABLESTYLE");
            if (buildDefaultDrawing) BuildDefaults();
            // Here, a new database becomes the working database when none is set. In AutoCAD,
            // constructing a Database leaves HostApplicationServices.WorkingDatabase as it was.
            if (working == null) working = this;
        }

        void BuildDefaults()
        {
            var bt = (BlockTable)BlockTableId.Object;
            CurrentSpaceId = AddObject(new BlockTableRecord { Name = BlockTableRecord.ModelSpace }, BlockTableId, null);
            AddObject(new BlockTableRecord { Name = BlockTableRecord.PaperSpace }, BlockTableId, null);
            Clayer = AddObject(new LayerTableRecord { Name = "0" }, LayerTableId, null);
            Textstyle = AddObject(new TextStyleTableRecord { Name = "Standard", FileName = "txt" }, TextStyleTableId, null);
            Dimstyle = AddObject(new DimStyleTableRecord { Name = "Standard" }, DimStyleTableId, null);
            AddObject(new LinetypeTableRecord { Name = "Continuous" }, LinetypeTableId, null);
            AddObject(new LinetypeTableRecord { Name = "ByLayer" }, LinetypeTableId, null);
            AddObject(new LinetypeTableRecord { Name = "ByBlock" }, LinetypeTableId, null);
            AddObject(new RegAppTableRecord { Name = "ACAD" }, RegAppTableId, null);
            var tableStyle = new TableStyle { Name = "Standard" };
            tableStyle.SetTextStyle(Textstyle, (int)(RowType.DataRow | RowType.TitleRow | RowType.HeaderRow));
            Tablestyle = AddObject(tableStyle, TableStyleDictionaryId, "Standard");
        }

        /// <summary>Makes obj resident: gives it an id and a handle and, when an owner is named, files it there.</summary>
        internal ObjectId AddObject(DBObject obj, ObjectId ownerId = default(ObjectId), string key = null)
        {
            if (!obj.ObjectId.IsNull) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eAlreadyInDb");
            var handle = new Handle(nextHandle++);
            var id = ObjectId.Register(this, obj, handle);
            obj.Attach(this, id, ownerId);
            ids.Add(id);
            byHandle[handle.Value] = id;
            var owner = ownerId.Object;
            if (owner is SymbolTable) ((SymbolTable)owner).Own(id);
            else if (owner is DBDictionary) ((DBDictionary)owner).Own(key, id);
            else if (owner is BlockTableRecord) ((BlockTableRecord)owner).Own(id);
            return id;
        }

        public static Database WorkingDatabase { get { return working; } set { working = value; } }

        public TransactionManager TransactionManager { get; private set; }
        public ObjectId BlockTableId { get; private set; }
        public ObjectId LayerTableId { get; private set; }
        public ObjectId TextStyleTableId { get; private set; }
        public ObjectId DimStyleTableId { get; private set; }
        public ObjectId LinetypeTableId { get; private set; }
        public ObjectId RegAppTableId { get; private set; }
        public ObjectId NamedObjectsDictionaryId { get; private set; }
        public ObjectId TableStyleDictionaryId { get; private set; }
        public ObjectId CurrentSpaceId { get; internal set; }
        public ObjectId Clayer { get; set; }
        public ObjectId Textstyle { get; set; }
        public ObjectId Dimstyle { get; set; }
        public ObjectId Tablestyle { get; set; }
        public string Filename { get; internal set; } = "";
        public int Dimassoc { get; set; } = 2;
        public UnitsValue Insunits { get; set; } = UnitsValue.Centimeters;

        public event DatabaseIOEventHandler BeginSave;

        /// <summary>Every resident object, in the order it was added.</summary>
        public IEnumerable<ObjectId> AllIds { get { return ids.ToArray(); } }

        public bool TryGetObjectId(Handle handle, out ObjectId id) { return byHandle.TryGetValue(handle.Value, out id); }

        /// <summary>Fills the database from a drawing file (DXF text, see DxfFile.cs).</summary>
        public void ReadDwgFile(string fileName, FileShare share, bool allowCPConversion, string password)
        {
            // In this stub the share, allowCPConversion and password arguments are not used, and
            // the file is parsed as DXF text. AutoCAD reads a binary DWG file here and uses the
            // password for encrypted drawings.
            if (!File.Exists(fileName)) throw new Runtime.Exception(ErrorStatus.FileNotFound, "eFileNotFound: " + fileName);
            DxfFile.Read(this, fileName);
        }

        /// <summary>Raises the save events and writes the drawing file (DXF text, see DxfFile.cs).</summary>
        public void SaveAs(string fileName, DwgVersion version)
        {
            // In this stub the version argument is not used and BeginSave is the only event
            // raised. AutoCAD writes a binary DWG file in the requested version.
            if (BeginSave != null) BeginSave(this, new DatabaseIOEventArgs());
            DxfFile.Write(this, fileName);
            Filename = fileName;
        }

        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password)
        {
            ReadDwgFile(fileName, FileShare.Read, allowCPConversion, password);
        }

        public override void Dispose()
        {
            if (working == this) working = null;
            base.Dispose();
        }
    }

    public static class HostApplicationServices
    {
        public static Database WorkingDatabase
        {
            get { return Database.WorkingDatabase; }
            set { Database.WorkingDatabase = value; }
        }
    }

    public class TransactionManager : RXObject
    {
        internal TransactionManager() { }

        public Transaction StartTransaction() { return new Transaction(); }
        public Transaction StartOpenCloseTransaction() { return new OpenCloseTransaction(); }
    }

    /// <summary>
    /// A transaction of the stand-in: Commit keeps every change; Abort (or Dispose without Commit)
    /// erases the objects the transaction added, while changes to objects that already existed stay.
    /// </summary>
    public class Transaction : RXObject
    {
        readonly List<DBObject> added = new List<DBObject>();
        bool ended;

        internal Transaction() : base(NewAddress(), true) { }

        /// <summary>
        /// In this stub the mode is not checked, so an object opened ForRead can still be changed.
        /// AutoCAD throws when an object opened for read is modified.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode) { return id.GetObject(mode); }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (add && !obj.ObjectId.IsNull) added.Add(obj);
        }

        public void Commit() { ended = true; }

        public void Abort()
        {
            if (ended) return;
            ended = true;
            foreach (var o in added)
                if (!o.IsErased) o.Erase(true);
        }

        public override void Dispose()
        {
            Abort();
            base.Dispose();
        }
    }

    public class OpenCloseTransaction : Transaction
    {
        internal OpenCloseTransaction() { }
    }
}
