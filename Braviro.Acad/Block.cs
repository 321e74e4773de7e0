// The maker's Braviro.Acad library is missing from the tree; this is its block part: a block to insert
// (its definition taken from the drawing, else from a drawing file in the support path) with its
// attributes, and static helpers for block definitions, attributes and dynamic properties.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Braviro.Acad
{
    public class Block
    {
        readonly Database db;
        readonly string path, name, library, libraryFile;

        /// <summary>The block name; its file is name.dwg in one of the folders of path (separated by ';').</summary>
        public Block(Database db, string path, string name) : this(db, path, name, null) { }

        /// <summary>The block name out of the library drawing library.dwg in one of the folders of path; an empty name stands for every block of the library.</summary>
        public Block(Database db, string path, string name, string library)
        {
            this.db = db;
            this.path = path ?? "";
            this.name = name ?? "";
            this.library = library;
            UVAL = db == null ? UnitsValue.Undefined : db.Insunits;
        }

        /// <summary>The block name out of the library drawing file (else library.dwg in the file's folder).</summary>
        public Block(Database db, FileInfo file, string name, string library) : this(db, file == null ? "" : file.DirectoryName, name, library)
        {
            libraryFile = file == null ? null : file.FullName;
        }

        public Point3d InsPt { get; set; }
        public Scale3d InsScale { get; set; } = new Scale3d(1, 1, 1);
        /// <summary>Rotation of the insert in radians.</summary>
        public double InsAngle { get; set; }
        /// <summary>The layer of the insert (made when the drawing lacks it); empty: the current layer.</summary>
        public string InsLayer { get; set; }
        /// <summary>Applied to the insert after it is placed.</summary>
        public Matrix3d TrMat { get; set; } = Matrix3d.Identity;
        /// <summary>
        /// The units the insert is drawn in (at first the drawing's): a definition with other units is
        /// scaled to them; Undefined leaves only InsScale.
        /// </summary>
        public UnitsValue UVAL { get; set; }
        /// <summary>The block reference the last insert() made.</summary>
        public ObjectId IdRef { get; private set; }

        public void setScale(Scale3d scale) { InsScale = scale; }

        /// <summary>True when the drawing has the definition or it was read from name.dwg in the path.</summary>
        public bool prepare()
        {
            if (db == null || name.Length == 0) return false;
            if (Has(db, name)) return true;
            var file = Find(name);
            return file != null && FromFile(file, c => !c.ModelSpaceAsBlock(name).IsNull);
        }

        /// <summary>
        /// True when the drawing has the definition or it was copied from the library drawing (an
        /// empty name copies every block the drawing lacks); without a library, as prepare().
        /// </summary>
        public bool prepareExt()
        {
            if (db == null) return false;
            if (name.Length > 0 && Has(db, name)) return true;
            if (library == null && libraryFile == null) return prepare();
            var file = libraryFile != null && File.Exists(libraryFile) ? libraryFile : Find(library);
            if (file != null && FromFile(file, c =>
                {
                    if (name.Length > 0) return !c.CopyBlock(name).IsNull;
                    c.CopyAllBlocks();
                    return true;
                }))
                return true;
            return name.Length > 0 && prepare();
        }

        /// <summary>Adds a reference of the block (with its attributes, at their default texts) to the current space; false when the drawing lacks the definition.</summary>
        public bool insert()
        {
            var btrId = db == null ? ObjectId.Null : getBtrId(db, name);
            if (btrId.IsNull) return false;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var btr = (BlockTableRecord)tr.GetObject(btrId, OpenMode.ForRead);
                double k = UnitFactor(btr.Units, UVAL);
                var br = new BlockReference(InsPt, btrId) { ScaleFactors = new Scale3d(InsScale.X * k, InsScale.Y * k, InsScale.Z * k), Rotation = InsAngle };
                br.SetDatabaseDefaults(db);
                if (!string.IsNullOrEmpty(InsLayer)) br.Layer = SymTbl.AddRecord<LayerTableRecord>(tr, db.LayerTableId, InsLayer);
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                var id = space.AppendEntity(br);
                tr.AddNewlyCreatedDBObject(br, true);
                br.TransformBy(TrMat);
                foreach (ObjectId eid in btr)
                {
                    var ad = tr.GetObject(eid, OpenMode.ForRead) as AttributeDefinition;
                    if (ad == null || ad.Constant) continue;
                    var ar = new AttributeReference();
                    ar.SetAttributeFromBlock(ad, br.BlockTransform);
                    br.AttributeCollection.AppendAttribute(ar);
                    tr.AddNewlyCreatedDBObject(ar, true);
                }
                tr.Commit();
                IdRef = id;
            }
            return true;
        }

        /// <summary>The file name (".dwg" added when it has no extension) in the first folder of the path that has it, or null.</summary>
        string Find(string file)
        {
            if (string.IsNullOrEmpty(file)) return null;
            if (Path.GetExtension(file).Length == 0) file += ".dwg";
            if (Path.IsPathRooted(file)) return File.Exists(file) ? file : null;
            return path.Split(';').Select(d => d.Trim()).Where(d => d.Length > 0)
                .Select(d => Path.Combine(d, file)).FirstOrDefault(File.Exists);
        }

        /// <summary>Reads the drawing file as a side database and copies from it; false when it cannot be read.</summary>
        bool FromFile(string file, Func<DbCopy, bool> copy)
        {
            using (var side = new Database(false, true))
            {
                try
                {
                    side.ReadDwgFile(file, FileShare.Read, true, "");
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                    return false;
                }
                return DbCopy.Run(side, db, copy);
            }
        }

        static double Metres(UnitsValue u)
        {
            switch (u)
            {
                case UnitsValue.Inches: return 0.0254;
                case UnitsValue.Feet: return 0.3048;
                case UnitsValue.Millimeters: return 0.001;
                case UnitsValue.Centimeters: return 0.01;
                case UnitsValue.Meters: return 1;
                case UnitsValue.Kilometers: return 1000;
                default: return 0;
            }
        }

        static double UnitFactor(UnitsValue from, UnitsValue to)
        {
            double a = Metres(from), b = Metres(to);
            return a == 0 || b == 0 ? 1 : a / b;
        }

        static bool Has(Database db, string name) { return !getBtrId(db, name).IsNull; }

        /// <summary>The block definition of that name, or ObjectId.Null.</summary>
        public static ObjectId getBtrId(Database db, string name) { return db == null ? ObjectId.Null : SymTbl.Record(db, db.BlockTableId, name); }

        public static bool hasBlock(Database db, string name, ref ObjectId id)
        {
            var found = getBtrId(db, name);
            if (found.IsNull) return false;
            id = found;
            return true;
        }

        /// <summary>The attribute definition with that tag (any case) in the block, or ObjectId.Null.</summary>
        public static ObjectId getAttdefId(Database db, string blockName, string tag)
        {
            var btrId = getBtrId(db, blockName);
            if (btrId.IsNull || tag == null) return ObjectId.Null;
            using (var tr = db.TransactionManager.StartOpenCloseTransaction())
            {
                var found = ObjectId.Null;
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(btrId, OpenMode.ForRead))
                {
                    var ad = tr.GetObject(id, OpenMode.ForRead) as AttributeDefinition;
                    if (ad != null && string.Equals(ad.Tag, tag, StringComparison.OrdinalIgnoreCase)) { found = id; break; }
                }
                tr.Commit();
                return found;
            }
        }

        /// <summary>A new, empty block definition; ObjectId.Null when the name is empty or taken.</summary>
        public static ObjectId createBlock(Database db, string name)
        {
            if (db == null || string.IsNullOrEmpty(name) || Has(db, name)) return ObjectId.Null;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite);
                var btr = new BlockTableRecord { Name = name, Units = db.Insunits };
                var id = bt.Add(btr);
                tr.AddNewlyCreatedDBObject(btr, true);
                tr.Commit();
                return id;
            }
        }

        /// <summary>Appends the new entities to the block definition.</summary>
        public static void addEntity(ObjectId btrId, List<Entity> entities)
        {
            if (btrId.IsNull || entities == null) return;
            using (var tr = btrId.Database.TransactionManager.StartTransaction())
            {
                var btr = (BlockTableRecord)tr.GetObject(btrId, OpenMode.ForWrite);
                foreach (var e in entities)
                {
                    btr.AppendEntity(e);
                    tr.AddNewlyCreatedDBObject(e, true);
                }
                tr.Commit();
            }
        }

        /// <summary>Erases the block definition with its entities; false when there is none or a block reference or table cell still uses it.</summary>
        public static bool Purge(Database db, string name)
        {
            var btrId = getBtrId(db, name);
            if (btrId.IsNull) return false;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var btr = (BlockTableRecord)tr.GetObject(btrId, OpenMode.ForRead);
                if (btr.IsLayout || btr.GetBlockReferenceIds(true, false).Count > 0 || UsedInTable(tr, db, btrId)) return false;
                foreach (ObjectId id in btr) tr.GetObject(id, OpenMode.ForWrite).Erase();
                btr.UpgradeOpen();
                btr.Erase();
                tr.Commit();
                return true;
            }
        }

        static bool UsedInTable(Transaction tr, Database db, ObjectId btrId)
        {
            foreach (var t in db.AllIds.Where(id => !id.IsErased).Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<Table>())
                for (int r = 0; r < t.Rows.Count; r++)
                    for (int c = 0; c < t.Columns.Count; c++)
                        foreach (CellContent content in t.Cells[r, c].Contents)
                            if (content.BlockTableRecordId == btrId) return true;
            return false;
        }

        /// <summary>
        /// Sets the text of the block reference's attribute with that tag (any case): the first one,
        /// or every one when all is set; false when it has none.
        /// </summary>
        public static bool modifyAttrib(ObjectId brId, string tag, string value, bool all)
        {
            if (brId.IsNull || !brId.IsValid || brId.IsErased || tag == null) return false;
            bool found = false;
            using (var tr = brId.Database.TransactionManager.StartTransaction())
            {
                var br = tr.GetObject(brId, OpenMode.ForRead) as BlockReference;
                if (br != null)
                    foreach (ObjectId id in br.AttributeCollection)
                    {
                        var ar = (AttributeReference)tr.GetObject(id, OpenMode.ForRead);
                        if (!string.Equals(ar.Tag, tag, StringComparison.OrdinalIgnoreCase)) continue;
                        ar.UpgradeOpen();
                        ar.TextString = value ?? "";
                        found = true;
                        if (!all) break;
                    }
                tr.Commit();
            }
            return found;
        }

        /// <summary>Sets the dynamic property of the block reference; false when it has no such property or refuses the value.</summary>
        public static bool setDynamicProperty(ObjectId brId, string property, object value)
        {
            if (brId.IsNull || !brId.IsValid || brId.IsErased || property == null) return false;
            try
            {
                using (var tr = brId.Database.TransactionManager.StartTransaction())
                {
                    var br = tr.GetObject(brId, OpenMode.ForWrite) as BlockReference;
                    var p = br == null || !br.IsDynamicBlock ? null : br.DynamicBlockReferencePropertyCollection.Cast<DynamicBlockReferenceProperty>()
                        .FirstOrDefault(d => string.Equals(d.PropertyName, property, StringComparison.OrdinalIgnoreCase));
                    if (p == null || p.ReadOnly) return false;
                    p.Value = value;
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

    public static class BlockExtensions
    {
        /// <summary>As Block.modifyAttrib.</summary>
        public static bool modifyAttrib(this ObjectId brId, string tag, string value, bool all) { return Block.modifyAttrib(brId, tag, value, all); }
    }
}
