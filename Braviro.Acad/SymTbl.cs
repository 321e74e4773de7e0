// The maker's Braviro.Acad library is missing from the tree; this is its part for the current space
// and the text, dimension and table styles of a drawing: lookups by name, settings, and import from
// a side drawing (the style template).
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Braviro.Acad
{
    public static class SymTbl
    {
        /// <summary>Appends the new entity to the current space of db and returns its id.</summary>
        public static ObjectId AddToCurrentSpaceAndClose(Entity entity, Database db)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                var id = space.AppendEntity(entity);
                tr.AddNewlyCreatedDBObject(entity, true);
                tr.Commit();
                return id;
            }
        }

        /// <summary>The text style of that name, or ObjectId.Null.</summary>
        public static ObjectId GetTextStyleId(Database db, string name) { return Record(db, db.TextStyleTableId, name); }

        /// <summary>The dimension style of that name, or ObjectId.Null.</summary>
        public static ObjectId GetDimStyleId(Database db, string name) { return Record(db, db.DimStyleTableId, name); }

        /// <summary>The table style of that name, or ObjectId.Null.</summary>
        public static ObjectId GetTableStyleId(Database db, string name)
        {
            if (db == null || string.IsNullOrEmpty(name)) return ObjectId.Null;
            using (var tr = db.TransactionManager.StartOpenCloseTransaction())
            {
                var d = (DBDictionary)tr.GetObject(db.TableStyleDictionaryId, OpenMode.ForRead);
                var id = d.Contains(name) ? d.GetAt(name) : ObjectId.Null;
                tr.Commit();
                return id;
            }
        }

        /// <summary>Sets the linear scale factor (DIMLFAC) of the dimension style; false when there is no such style.</summary>
        public static bool dimStyleSetDIMLFAC(Database db, string name, double factor)
        {
            return Change<DimStyleTableRecord>(GetDimStyleId(db, name), s => s.Dimlfac = factor);
        }

        /// <summary>Sets the text height of the title, header and data rows of the table style; false when there is no such style or a height is not positive.</summary>
        public static bool tblSetTxtHeight(Database db, string name, double title, double header, double data)
        {
            return Change<TableStyle>(GetTableStyleId(db, name), s =>
            {
                s.SetTextHeight(title, (int)RowType.TitleRow);
                s.SetTextHeight(header, (int)RowType.HeaderRow);
                s.SetTextHeight(data, (int)RowType.DataRow);
            });
        }

        public static bool tbSetHorMargin(Database db, string name, double margin)
        {
            return Change<TableStyle>(GetTableStyleId(db, name), s => s.HorizontalCellMargin = margin);
        }

        public static bool tbSetVerMargin(Database db, string name, double margin)
        {
            return Change<TableStyle>(GetTableStyleId(db, name), s => s.VerticalCellMargin = margin);
        }

        /// <summary>
        /// Copies every text style of from into to; a style to has already takes from's settings.
        /// (The three imports take the source drawing first, as their callers pass it.)
        /// </summary>
        public static bool importTxtStyle(Database from, Database to) { return Import(from, to, c => c.ImportRecords(d => d.TextStyleTableId)); }

        /// <summary>Copies every layer of from into to; a layer to has already takes from's settings.</summary>
        public static bool importLayer(Database from, Database to) { return Import(from, to, c => c.ImportRecords(d => d.LayerTableId)); }

        /// <summary>Copies every dimension style of from into to; a style to has already takes from's settings.</summary>
        public static bool importDimStyle(Database from, Database to) { return Import(from, to, c => c.ImportRecords(d => d.DimStyleTableId)); }

        /// <summary>Copies every table style of from into to (with the text styles they use).</summary>
        public static bool importTableStyle(Database from, Database to) { return Import(from, to, c => c.ImportTableStyles()); }

        static bool Import(Database from, Database to, Action<DbCopy> copy)
        {
            return from != null && to != null && from != to && DbCopy.Run(from, to, c => { copy(c); return true; });
        }

        /// <summary>The record of that name in the symbol table, or ObjectId.Null.</summary>
        internal static ObjectId Record(Database db, ObjectId tableId, string name)
        {
            if (db == null || string.IsNullOrEmpty(name)) return ObjectId.Null;
            using (var tr = db.TransactionManager.StartOpenCloseTransaction())
            {
                var table = (SymbolTable)tr.GetObject(tableId, OpenMode.ForRead);
                var id = table.Has(name) ? table[name] : ObjectId.Null;
                tr.Commit();
                return id;
            }
        }

        /// <summary>Adds a record of that name to the symbol table unless it has one; returns the name.</summary>
        internal static string AddRecord<T>(Transaction tr, ObjectId tableId, string name) where T : SymbolTableRecord, new()
        {
            var table = (SymbolTable)tr.GetObject(tableId, OpenMode.ForRead);
            if (table.Has(name)) return name;
            table.UpgradeOpen();
            var r = new T { Name = name };
            table.Add(r);
            tr.AddNewlyCreatedDBObject(r, true);
            return name;
        }

        static bool Change<T>(ObjectId id, Action<T> change) where T : DBObject
        {
            if (id.IsNull) return false;
            try
            {
                using (var tr = id.Database.TransactionManager.StartTransaction())
                {
                    var obj = tr.GetObject(id, OpenMode.ForWrite) as T;
                    if (obj == null) return false;
                    change(obj);
                    tr.Commit();
                    return true;
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
                return false;
            }
        }
    }
}
