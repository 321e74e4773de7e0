// The maker's Braviro.Acad library is missing from the tree; this is its part that copies from a side
// drawing (a template or a block file) into a drawing: symbol-table records, table styles and block
// definitions, with the layers, styles and nested blocks they refer to.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;

namespace Braviro.Acad
{
    sealed class DbCopy : IDisposable
    {
        /// <summary>Properties that only repeat another one (copying them would undo it).</summary>
        static readonly HashSet<string> aliases = new HashSet<string> { "HorizontalMode", "VerticalMode" };
        static readonly RowType[] rowTypes = { RowType.DataRow, RowType.TitleRow, RowType.HeaderRow };

        readonly Database src, dest;
        readonly Transaction tr, srcTr;
        readonly Dictionary<ObjectId, ObjectId> map = new Dictionary<ObjectId, ObjectId>();

        DbCopy(Database src, Database dest)
        {
            this.src = src;
            this.dest = dest;
            srcTr = src.TransactionManager.StartOpenCloseTransaction();
            tr = dest.TransactionManager.StartTransaction();
        }

        /// <summary>Runs copy from src into dest in one transaction, kept when copy succeeds; false when it fails or the drawing refuses it.</summary>
        internal static bool Run(Database src, Database dest, Func<DbCopy, bool> copy)
        {
            try
            {
                using (var c = new DbCopy(src, dest))
                {
                    if (!copy(c)) return false;
                    c.tr.Commit();
                    return true;
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
            tr.Dispose();
            srcTr.Commit();
            srcTr.Dispose();
        }

        /// <summary>Copies every record of src's table into dest's table of that kind; a record dest has already takes src's values.</summary>
        internal void ImportRecords(Func<Database, ObjectId> table)
        {
            var into = (SymbolTable)tr.GetObject(table(dest), OpenMode.ForRead);
            foreach (ObjectId id in (SymbolTable)Src(table(src)))
            {
                var rec = (SymbolTableRecord)Src(id);
                if (!into.Has(rec.Name)) { Map(id); continue; }
                var existing = tr.GetObject(into[rec.Name], OpenMode.ForWrite);
                map[id] = existing.ObjectId;
                CopyProperties(rec, existing);
            }
        }

        /// <summary>Copies every table style of src; one dest has already takes src's values.</summary>
        internal void ImportTableStyles()
        {
            var into = (DBDictionary)tr.GetObject(dest.TableStyleDictionaryId, OpenMode.ForRead);
            foreach (var e in (DBDictionary)Src(src.TableStyleDictionaryId))
            {
                var style = Src(e.Value) as TableStyle;
                if (style == null) continue;
                if (!into.Contains(e.Key)) { Map(e.Value); continue; }
                var existing = tr.GetObject(into.GetAt(e.Key), OpenMode.ForWrite) as TableStyle;
                if (existing == null) continue;
                map[e.Value] = existing.ObjectId;
                CopyStyle(style, existing);
            }
        }

        /// <summary>The block definition name of src copied into dest (nested blocks too); Null when src has none.</summary>
        internal ObjectId CopyBlock(string name)
        {
            var bt = (BlockTable)Src(src.BlockTableId);
            return bt.Has(name) ? Map(bt[name]) : ObjectId.Null;
        }

        /// <summary>Every named block definition of src that dest lacks, copied.</summary>
        internal void CopyAllBlocks()
        {
            foreach (ObjectId id in (BlockTable)Src(src.BlockTableId))
            {
                var btr = (BlockTableRecord)Src(id);
                if (!btr.IsLayout && !btr.IsAnonymous) Map(id);
            }
        }

        /// <summary>A new block definition name in dest made of the entities of src's model space.</summary>
        internal ObjectId ModelSpaceAsBlock(string name)
        {
            var bt = (BlockTable)tr.GetObject(dest.BlockTableId, OpenMode.ForWrite);
            var btr = new BlockTableRecord { Name = name, Units = src.Insunits };
            var id = bt.Add(btr);
            tr.AddNewlyCreatedDBObject(btr, true);
            CopyEntities(BlockTableRecord.GetBlockModelSpaceId(src), btr);
            return id;
        }

        /// <summary>The dest object standing for the src object id: the record or table style of that name (copied when dest lacks it).</summary>
        ObjectId Map(ObjectId id)
        {
            ObjectId found;
            if (id.IsNull || id.Database != src) return id.Database == dest ? id : ObjectId.Null;
            if (map.TryGetValue(id, out found)) return found;
            var obj = Src(id);
            var rec = obj as SymbolTableRecord;
            if (rec != null)
            {
                var table = (SymbolTable)tr.GetObject(TableOf(dest, obj.OwnerId), OpenMode.ForRead);
                if (table.Has(rec.Name)) return map[id] = table[rec.Name];
                var copy = (SymbolTableRecord)Activator.CreateInstance(rec.GetType(), true);
                copy.Name = rec.Name;
                table.UpgradeOpen();
                map[id] = table.Add(copy);
                tr.AddNewlyCreatedDBObject(copy, true);
                CopyProperties(rec, copy);
                if (copy is BlockTableRecord) CopyEntities(id, (BlockTableRecord)copy);
                return map[id];
            }
            var style = obj as TableStyle;
            if (style != null)
            {
                var styles = (DBDictionary)tr.GetObject(dest.TableStyleDictionaryId, OpenMode.ForRead);
                if (styles.Contains(style.Name)) return map[id] = styles.GetAt(style.Name);
                var copy = new TableStyle { Name = style.Name };
                styles.UpgradeOpen();
                map[id] = styles.SetAt(style.Name, copy);
                tr.AddNewlyCreatedDBObject(copy, true);
                CopyStyle(style, copy);
                return map[id];
            }
            return ObjectId.Null;
        }

        DBObject Src(ObjectId id) { return srcTr.GetObject(id, OpenMode.ForRead); }

        ObjectId TableOf(Database db, ObjectId srcTable)
        {
            foreach (var f in new Func<Database, ObjectId>[] { d => d.BlockTableId, d => d.LayerTableId, d => d.TextStyleTableId, d => d.DimStyleTableId, d => d.LinetypeTableId, d => d.RegAppTableId })
                if (f(src) == srcTable) return f(db);
            throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, "eInvalidInput");
        }

        void CopyStyle(TableStyle from, TableStyle to)
        {
            CopyProperties(from, to);
            foreach (var t in rowTypes)
            {
                to.SetTextHeight(from.TextHeight(t), (int)t);
                to.SetTextStyle(Map(from.TextStyle(t)), (int)t);
            }
        }

        void CopyEntities(ObjectId fromBlock, BlockTableRecord to)
        {
            foreach (ObjectId id in (BlockTableRecord)Src(fromBlock))
            {
                var e = Src(id) as Entity;
                var copy = e == null ? null : NewEntity(e);
                if (copy == null) continue;
                to.AppendEntity(copy);
                tr.AddNewlyCreatedDBObject(copy, true);
                CopyProperties(e, copy);
                CopyXData(e, copy);
                var br = e as BlockReference;
                if (br == null) continue;
                foreach (ObjectId aid in br.AttributeCollection)
                {
                    var a = (AttributeReference)Src(aid);
                    var ac = new AttributeReference();
                    ((BlockReference)copy).AttributeCollection.AppendAttribute(ac);
                    tr.AddNewlyCreatedDBObject(ac, true);
                    CopyProperties(a, ac);
                }
            }
        }

        /// <summary>An empty entity of e's kind (a polyline gets e's vertices); null for a kind that cannot be copied (tables).</summary>
        Entity NewEntity(Entity e)
        {
            if (e is Table) return null;
            var br = e as BlockReference;
            if (br != null) return new BlockReference(br.Position, Map(br.BlockTableRecord));
            var pl = e as Polyline;
            if (pl != null && pl.GetType() == typeof(Polyline))
            {
                var copy = new Polyline();
                for (int i = 0; i < pl.NumberOfVertices; i++)
                    copy.AddVertexAt(i, pl.GetPoint2dAt(i), pl.GetBulgeAt(i), pl.GetStartWidthAt(i), pl.GetEndWidthAt(i));
                return copy;
            }
            if (pl != null || e.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            return (Entity)Activator.CreateInstance(e.GetType(), true);
        }

        /// <summary>Copies the public settable properties below DBObject; an id is replaced by its dest counterpart and left out when there is none.</summary>
        void CopyProperties(DBObject from, DBObject to)
        {
            for (var t = from.GetType(); t != null && t != typeof(DBObject); t = t.BaseType)
                foreach (var p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (aliases.Contains(p.Name) || p.GetIndexParameters().Length > 0 || p.GetGetMethod() == null || p.GetSetMethod() == null) continue;
                    object v;
                    try { v = p.GetValue(from, null); } catch (TargetInvocationException) { continue; }
                    if (v is ObjectId)
                    {
                        var mapped = Map((ObjectId)v);
                        if (mapped.IsNull && !((ObjectId)v).IsNull) continue;
                        v = mapped;
                    }
                    try { p.SetValue(to, v, null); } catch (TargetInvocationException) { }
                }
        }

        void CopyXData(DBObject from, DBObject to)
        {
            var xd = from.XData;
            if (xd == null) return;
            foreach (var tv in xd.AsArray().Where(v => v.TypeCode == (short)DxfCode.ExtendedDataRegAppName))
                SymTbl.AddRecord<RegAppTableRecord>(tr, dest.RegAppTableId, (string)tv.Value);
            to.XData = xd;
        }
    }
}
