// Part of the stand-in for the AutoCAD .NET API written for this project: drawing files. A drawing
// file here is DXF text (group-code/value line pairs, UTF-8), whatever its extension, holding what
// the stand-in's database holds and the plug-in reads back: the insertion units; the linetype, layer,
// text style, dimension style, registered-application and block tables; block definitions (origin,
// units, entities and attribute definitions); the model space; the named-object dictionary with its
// dictionaries, xrecords (binary chunks as hex, group 310) and table styles. Entities written: lines,
// lightweight polylines, circles, texts, attribute definitions and block references with their
// attributes, each with its layer, linetype, colour and extended data; other kinds are left out.
// Control characters in a text are written in DXF's caret notation (^J; a caret itself as "^ ").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Saves a database as DXF text and loads such text back into a database. Write emits every
    /// group through a local pair action that writes the code line and then the value as formatted
    /// by Format: header, tables, blocks, model space, then the named-object dictionary tree. Read
    /// splits the file into Group objects at each group 0, then walks them in one transaction,
    /// tracking the current section, the block being filled and the last INSERT. ReadObject keeps
    /// maps from handle to object and from handle to dictionary key, so a dictionary must come
    /// before its entries, as Write orders them.
    /// </summary>
    static class DxfFile
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        static readonly RowType[] rowTypes = { RowType.DataRow, RowType.TitleRow, RowType.HeaderRow };

        /// <summary>The symbol tables in file order: DXF table name, the table's id and a new record of its kind.</summary>
        static IEnumerable<Tuple<string, ObjectId, Func<SymbolTableRecord>>> Tables(Database db)
        {
            yield return Tuple.Create("LTYPE", db.LinetypeTableId, (Func<SymbolTableRecord>)(() => new LinetypeTableRecord()));
            yield return Tuple.Create("LAYER", db.LayerTableId, (Func<SymbolTableRecord>)(() => new LayerTableRecord()));
            yield return Tuple.Create("STYLE", db.TextStyleTableId, (Func<SymbolTableRecord>)(() => new TextStyleTableRecord()));
            yield return Tuple.Create("DIMSTYLE", db.DimStyleTableId, (Func<SymbolTableRecord>)(() => new DimStyleTableRecord()));
            yield return Tuple.Create("APPID", db.RegAppTableId, (Func<SymbolTableRecord>)(() => new RegAppTableRecord()));
            yield return Tuple.Create("BLOCK_RECORD", db.BlockTableId, (Func<SymbolTableRecord>)(() => new BlockTableRecord()));
        }

        // ---------------------------------------------------------------- writing

        internal static void Write(Database db, string fileName)
        {
            using (var w = new StreamWriter(fileName, false, new UTF8Encoding(false)))
            {
                Action<int, object> pair = (code, value) => { w.WriteLine(code.ToString(inv)); w.WriteLine(Format(value)); };
                // The header carries only $INSUNITS, whereas AutoCAD's DXF output also writes
                // $ACADVER and many other header variables.
                pair(0, "SECTION"); pair(2, "HEADER"); pair(9, "$INSUNITS"); pair(70, (short)db.Insunits); pair(0, "ENDSEC");
                pair(0, "SECTION"); pair(2, "TABLES");
                // Only these six tables are written, and their records get no handle (group 5) or
                // subclass markers (group 100). AutoCAD's DXF also has VPORT, VIEW and UCS tables
                // and gives each record a handle and its AcDb subclass markers.
                foreach (var t in Tables(db))
                {
                    pair(0, "TABLE"); pair(2, t.Item1);
                    foreach (ObjectId id in (SymbolTable)t.Item2.Object)
                    {
                        var r = (SymbolTableRecord)id.Object;
                        pair(0, t.Item1); pair(2, r.Name);
                        if (r is LayerTableRecord) { pair(62, ((LayerTableRecord)r).Color.ColorIndex); pair(370, (short)((LayerTableRecord)r).LineWeight); }
                        if (r is TextStyleTableRecord) pair(3, ((TextStyleTableRecord)r).FileName);
                        if (r is DimStyleTableRecord) { pair(40, ((DimStyleTableRecord)r).Dimscale); pair(144, ((DimStyleTableRecord)r).Dimlfac); }
                        if (r is BlockTableRecord) pair(70, (short)((BlockTableRecord)r).Units);
                    }
                    pair(0, "ENDTAB");
                }
                pair(0, "ENDSEC");
                pair(0, "SECTION"); pair(2, "BLOCKS");
                ObjectId ms = ObjectId.Null;
                foreach (ObjectId id in (BlockTable)db.BlockTableId.Object)
                {
                    var btr = (BlockTableRecord)id.Object;
                    // Model space and layouts are skipped as blocks here, unlike AutoCAD, whose
                    // DXF lists *Model_Space and *Paper_Space among the BLOCKS. Model space's
                    // entities are written under ENTITIES below.
                    if (btr.Name.Equals(BlockTableRecord.ModelSpace, StringComparison.OrdinalIgnoreCase)) { ms = id; continue; }
                    if (btr.IsLayout) continue;
                    pair(0, "BLOCK"); pair(2, btr.Name); Point(pair, 10, btr.Origin);
                    foreach (ObjectId eid in btr) WriteEntity(pair, (Entity)eid.Object);
                    pair(0, "ENDBLK");
                }
                pair(0, "ENDSEC");
                pair(0, "SECTION"); pair(2, "ENTITIES");
                if (!ms.IsNull) foreach (ObjectId eid in (BlockTableRecord)ms.Object) WriteEntity(pair, (Entity)eid.Object);
                pair(0, "ENDSEC");
                pair(0, "SECTION"); pair(2, "OBJECTS");
                WriteObject(pair, db.NamedObjectsDictionaryId);
                pair(0, "ENDSEC");
                pair(0, "EOF");
            }
        }

        static void Point(Action<int, object> pair, int code, Point3d p) { pair(code, p.X); pair(code + 10, p.Y); pair(code + 20, p.Z); }

        static string StyleName(ObjectId id) { var r = id.Object as SymbolTableRecord; return r == null ? "" : r.Name; }

        static double Degrees(double radians) { return radians * 180 / Math.PI; }

        static void WriteEntity(Action<int, object> pair, Entity e)
        {
            var t = e.GetType();
            string kind = t == typeof(Line) ? "LINE" : t == typeof(Polyline) ? "LWPOLYLINE" : t == typeof(Circle) ? "CIRCLE" : t == typeof(DBText) ? "TEXT"
                : t == typeof(AttributeDefinition) ? "ATTDEF" : t == typeof(AttributeReference) ? "ATTRIB" : t == typeof(BlockReference) ? "INSERT" : null;
            if (kind == null) return;
            // Entities get no handle (5), owner (330) or subclass markers (100), all of which
            // AutoCAD writes for each entity.
            pair(0, kind); pair(8, e.Layer);
            if (e.Linetype != "ByLayer") pair(6, e.Linetype);
            if (e.Color.ColorMethod != Colors.ColorMethod.ByLayer) pair(62, e.Color.ColorIndex);
            var line = e as Line;
            if (line != null) { Point(pair, 10, line.StartPoint); Point(pair, 11, line.EndPoint); }
            var pl = e as Polyline;
            if (pl != null)
            {
                pair(90, pl.NumberOfVertices); pair(70, (short)(pl.Closed ? 1 : 0)); pair(38, pl.Elevation);
                for (int i = 0; i < pl.NumberOfVertices; i++)
                {
                    pair(10, pl.GetPoint2dAt(i).X); pair(20, pl.GetPoint2dAt(i).Y);
                    pair(40, pl.GetStartWidthAt(i)); pair(41, pl.GetEndWidthAt(i)); pair(42, pl.GetBulgeAt(i));
                }
            }
            var c = e as Circle;
            if (c != null) { Point(pair, 10, c.Center); pair(40, c.Radius); }
            var text = e as DBText;
            if (text != null)
            {
                Point(pair, 10, text.Position); Point(pair, 11, text.AlignmentPoint);
                pair(40, text.Height); pair(50, Degrees(text.Rotation)); pair(41, text.WidthFactor); pair(51, Degrees(text.Oblique));
                pair(1, text.TextString); pair(7, StyleName(text.TextStyleId));
                pair(72, (short)text.HorizontalMode); pair(73, (short)text.VerticalMode);
            }
            var ad = e as AttributeDefinition;
            if (ad != null) { pair(2, ad.Tag); pair(70, (short)((ad.Invisible ? 1 : 0) | (ad.Constant ? 2 : 0))); }
            var ar = e as AttributeReference;
            if (ar != null) { pair(2, ar.Tag); pair(70, (short)(ar.Invisible ? 1 : 0)); }
            var br = e as BlockReference;
            if (br != null)
            {
                // No group 66 is written to say that attributes follow, as AutoCAD's INSERT has
                // when it has any. The reader instead attaches each ATTRIB to the INSERT it read
                // last.
                pair(2, br.Name); Point(pair, 10, br.Position);
                pair(41, br.ScaleFactors.X); pair(42, br.ScaleFactors.Y); pair(43, br.ScaleFactors.Z); pair(50, Degrees(br.Rotation));
            }
            WriteValues(pair, e.XData);
            if (br == null) return;
            foreach (ObjectId id in br.AttributeCollection) WriteEntity(pair, (Entity)id.Object);
            pair(0, "SEQEND");
        }

        static void WriteValues(Action<int, object> pair, ResultBuffer rb)
        {
            if (rb != null) foreach (var v in rb.AsArray()) pair(v.TypeCode, v.Value);
        }

        /// <summary>A dictionary with its entries (3 key, 350 handle) and then each entry's object; an xrecord's data follows its subclass marker.</summary>
        static void WriteObject(Action<int, object> pair, ObjectId id)
        {
            var o = id.Object;
            var dict = o as DBDictionary;
            var xr = o as Xrecord;
            var style = o as TableStyle;
            if (dict == null && xr == null && style == null) return;
            pair(0, dict != null ? "DICTIONARY" : xr != null ? "XRECORD" : "TABLESTYLE");
            pair(5, id.Handle); pair(330, o.OwnerId.Handle);
            if (dict != null)
            {
                foreach (var e in dict) { pair(3, e.Key); pair(350, e.Value.Handle); }
                foreach (var e in dict) WriteObject(pair, e.Value);
            }
            if (xr != null) { pair(100, "AcDbXrecord"); WriteValues(pair, xr.Data); }
            if (style != null)
            {
                pair(3, style.Name); pair(40, style.HorizontalCellMargin); pair(41, style.VerticalCellMargin);
                foreach (var t in rowTypes) { pair(7, StyleName(style.TextStyle(t))); pair(140, style.TextHeight(t)); }
            }
        }

        static string Format(object value)
        {
            if (value is byte[]) return BitConverter.ToString((byte[])value).Replace("-", "");
            if (value is Handle) return ((Handle)value).ToString();
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is double) return ((double)value).ToString("R", inv);
            var s = Convert.ToString(value, inv) ?? "";
            var sb = new StringBuilder();
            foreach (var ch in s)
            {
                if (ch == '^') sb.Append("^ ");
                else if (ch < ' ') sb.Append('^').Append((char)(ch + 64));
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        // ---------------------------------------------------------------- reading

        /// <summary>The value of a group, typed by its code as DXF types them.</summary>
        static object Parse(int code, string s)
        {
            if (code == 310 || code == 1004)
            {
                var bytes = new byte[s.Length / 2];
                for (int i = 0; i < bytes.Length; i++) bytes[i] = byte.Parse(s.Substring(2 * i, 2), NumberStyles.HexNumber, inv);
                return bytes;
            }
            if ((code >= 10 && code <= 59) || (code >= 110 && code <= 149) || (code >= 210 && code <= 239) || (code >= 1010 && code <= 1059))
                return double.Parse(s, inv);
            if ((code >= 60 && code <= 79) || (code >= 170 && code <= 179) || (code >= 270 && code <= 289) || (code >= 370 && code <= 389) || (code >= 1060 && code <= 1070))
                return short.Parse(s, inv);
            if ((code >= 90 && code <= 99) || code == 1071) return int.Parse(s, inv);
            if (code >= 160 && code <= 169) return long.Parse(s, inv);
            if (code >= 290 && code <= 299) return s == "1";
            // Groups 420–429 and 440–459 (integers in DXF) and 460–469 (doubles) fall through to
            // this string case, so such values come back as strings.
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '^' && i + 1 < s.Length) { i++; sb.Append(s[i] == ' ' ? '^' : (char)(s[i] - 64)); }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        /// <summary>One object of the file: its type (group 0) and the groups up to the next one.</summary>
        sealed class Group
        {
            public string Kind;
            public readonly List<KeyValuePair<int, object>> Values = new List<KeyValuePair<int, object>>();

            public object Get(int code, object otherwise = null)
            {
                foreach (var v in Values) if (v.Key == code) return v.Value;
                return otherwise;
            }
            public string S(int code) { return (string)Get(code, ""); }
            public double D(int code, double otherwise = 0) { return Convert.ToDouble(Get(code, otherwise), inv); }
            public short I(int code) { return Convert.ToInt16(Get(code, (short)0), inv); }
            public Point3d P(int code) { return new Point3d(D(code), D(code + 10), D(code + 20)); }
            public long H(int code) { return Convert.ToInt64(S(code), 16); }
            public ResultBuffer Tail(Func<int, bool> from)
            {
                var rb = new ResultBuffer();
                bool on = false;
                foreach (var v in Values)
                {
                    if (on) rb.Add(new TypedValue(v.Key, v.Value));
                    else if (from(v.Key)) { on = true; if (v.Key != 100) rb.Add(new TypedValue(v.Key, v.Value)); }
                }
                return rb;
            }
        }

        static List<Group> Groups(string fileName)
        {
            var lines = File.ReadAllLines(fileName, Encoding.UTF8);
            var groups = new List<Group>();
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code;
                if (!int.TryParse(lines[i].Trim(), NumberStyles.Integer, inv, out code))
                    throw new Runtime.Exception(ErrorStatus.InvalidInput, "eDwgNeedsRecovery: " + fileName + " line " + (i + 1));
                if (code == 0) groups.Add(new Group { Kind = lines[i + 1].Trim() });
                else if (groups.Count > 0) groups[groups.Count - 1].Values.Add(new KeyValuePair<int, object>(code, Parse(code, lines[i + 1])));
            }
            return groups;
        }

        static T Add<T>(Transaction tr, BlockTableRecord owner, T e) where T : Entity
        {
            owner.AppendEntity(e);
            tr.AddNewlyCreatedDBObject(e, true);
            return e;
        }

        static ObjectId Record(Database db, ObjectId table, string name)
        {
            var t = (SymbolTable)table.Object;
            return t.Has(name) ? t[name] : ObjectId.Null;
        }

        internal static void Read(Database db, string fileName)
        {
            var groups = Groups(fileName);
            var tables = Tables(db).ToDictionary(t => t.Item1);
            var handles = new Dictionary<long, ObjectId>();
            var keys = new Dictionary<long, string>();
            string section = "";
            BlockTableRecord block = null;
            BlockReference insert = null;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (var g in groups)
                {
                    if (g.Kind == "SECTION") { section = g.S(2); continue; }
                    if (section == "HEADER") { if (g.Values.Count > 1 && (string)g.Values[0].Value == "$INSUNITS") db.Insunits = (UnitsValue)Convert.ToInt16(g.Values[1].Value); }
                    else if (section == "TABLES")
                    {
                        Tuple<string, ObjectId, Func<SymbolTableRecord>> t;
                        if (!tables.TryGetValue(g.Kind, out t) || g.S(2).Length == 0) continue;
                        var id = Record(db, t.Item2, g.S(2));
                        var r = id.IsNull ? t.Item3() : (SymbolTableRecord)id.Object;
                        r.Name = g.S(2);
                        if (r is LayerTableRecord) { ((LayerTableRecord)r).Color = Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, g.I(62)); ((LayerTableRecord)r).LineWeight = (LineWeight)g.I(370); }
                        if (r is TextStyleTableRecord) ((TextStyleTableRecord)r).FileName = g.S(3);
                        if (r is DimStyleTableRecord) { ((DimStyleTableRecord)r).Dimscale = g.D(40, 1); ((DimStyleTableRecord)r).Dimlfac = g.D(144, 1); }
                        if (r is BlockTableRecord) ((BlockTableRecord)r).Units = (UnitsValue)g.I(70);
                        if (id.IsNull) { ((SymbolTable)t.Item2.Object).Add(r); tr.AddNewlyCreatedDBObject(r, true); }
                    }
                    else if (section == "BLOCKS" && g.Kind == "BLOCK")
                    {
                        var id = Record(db, db.BlockTableId, g.S(2));
                        if (id.IsNull) { id = ((BlockTable)db.BlockTableId.Object).Add(new BlockTableRecord { Name = g.S(2) }); tr.AddNewlyCreatedDBObject(id.Object, true); }
                        block = (BlockTableRecord)id.Object;
                        block.Origin = g.P(10);
                    }
                    else if (section == "BLOCKS" || section == "ENTITIES")
                    {
                        if (section == "ENTITIES") block = (BlockTableRecord)Record(db, db.BlockTableId, BlockTableRecord.ModelSpace).Object;
                        if (g.Kind == "ENDBLK") block = null;
                        if (block == null) continue;
                        var e = ReadEntity(db, g, insert);
                        if (e == null) continue;
                        if (e is AttributeReference) { insert.AttributeCollection.AppendAttribute((AttributeReference)e); tr.AddNewlyCreatedDBObject(e, true); }
                        else Add(tr, block, e);
                        if (e is BlockReference) insert = (BlockReference)e;
                        e.XData = g.Tail(code => code >= 1000);
                    }
                    else if (section == "OBJECTS") ReadObject(db, tr, g, handles, keys);
                }
                tr.Commit();
            }
            var ms = Record(db, db.BlockTableId, BlockTableRecord.ModelSpace);
            if (!ms.IsNull) db.CurrentSpaceId = ms;
            if (db.Clayer.IsNull) db.Clayer = Record(db, db.LayerTableId, "0");
            if (db.Textstyle.IsNull) db.Textstyle = Record(db, db.TextStyleTableId, "Standard");
            if (db.Dimstyle.IsNull) db.Dimstyle = Record(db, db.DimStyleTableId, "Standard");
            var styles = (DBDictionary)db.TableStyleDictionaryId.Object;
            if (db.Tablestyle.IsNull && styles.Contains("Standard")) db.Tablestyle = styles.GetAt("Standard");
            db.Filename = fileName;
        }

        static Entity ReadEntity(Database db, Group g, BlockReference insert)
        {
            Entity e;
            switch (g.Kind)
            {
                case "LINE": e = new Line(g.P(10), g.P(11)); break;
                case "CIRCLE": e = new Circle { Center = g.P(10), Radius = g.D(40) }; break;
                case "LWPOLYLINE":
                    var pl = new Polyline { Closed = (g.I(70) & 1) != 0, Elevation = g.D(38) };
                    double x = 0;
                    foreach (var v in g.Values)
                    {
                        int n = pl.NumberOfVertices - 1;
                        if (v.Key == 10) x = (double)v.Value;
                        else if (v.Key == 20) pl.AddVertexAt(n + 1, new Point2d(x, (double)v.Value), 0, 0, 0);
                        else if (n >= 0 && v.Key >= 40 && v.Key <= 42)
                        {
                            double s = pl.GetStartWidthAt(n), end = pl.GetEndWidthAt(n), b = pl.GetBulgeAt(n), d = (double)v.Value;
                            var p = pl.GetPoint2dAt(n);
                            pl.RemoveVertexAt(n);
                            pl.AddVertexAt(n, p, v.Key == 42 ? d : b, v.Key == 40 ? d : s, v.Key == 41 ? d : end);
                        }
                    }
                    e = pl;
                    break;
                case "TEXT": case "ATTDEF": case "ATTRIB":
                    var text = g.Kind == "TEXT" ? new DBText() : g.Kind == "ATTDEF" ? new AttributeDefinition() : (DBText)new AttributeReference();
                    if (g.Kind == "ATTRIB" && insert == null) return null;
                    text.Position = g.P(10); text.AlignmentPoint = g.P(11);
                    text.Height = g.D(40, 2.5); text.Rotation = g.D(50) * Math.PI / 180; text.WidthFactor = g.D(41, 1); text.Oblique = g.D(51) * Math.PI / 180;
                    text.TextString = g.S(1); text.TextStyleId = Record(db, db.TextStyleTableId, g.S(7));
                    text.HorizontalMode = (TextHorizontalMode)g.I(72); text.VerticalMode = (TextVerticalMode)g.I(73);
                    var ad = text as AttributeDefinition;
                    if (ad != null) { ad.Tag = g.S(2); ad.Invisible = (g.I(70) & 1) != 0; ad.Constant = (g.I(70) & 2) != 0; }
                    var ar = text as AttributeReference;
                    if (ar != null) { ar.Tag = g.S(2); ar.Invisible = (g.I(70) & 1) != 0; }
                    e = text;
                    break;
                case "INSERT":
                    var btr = Record(db, db.BlockTableId, g.S(2));
                    if (btr.IsNull) return null;
                    e = new BlockReference(g.P(10), btr) { ScaleFactors = new Scale3d(g.D(41, 1), g.D(42, 1), g.D(43, 1)), Rotation = g.D(50) * Math.PI / 180 };
                    break;
                default: return null;
            }
            e.Layer = (string)g.Get(8, "0");
            e.Linetype = (string)g.Get(6, "ByLayer");
            var color = g.Get(62);
            if (color != null) e.Color = Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, (short)color);
            return e;
        }

        /// <summary>
        /// Files an object of the OBJECTS section under its owner (the first dictionary owned by none is
        /// the named-object dictionary); a dictionary the drawing has under that key already is reused.
        /// </summary>
        static void ReadObject(Database db, Transaction tr, Group g, Dictionary<long, ObjectId> handles, Dictionary<long, string> keys)
        {
            if (g.Kind != "DICTIONARY" && g.Kind != "XRECORD" && g.Kind != "TABLESTYLE") return;
            ObjectId owner;
            handles.TryGetValue(g.H(330), out owner);
            string key;
            keys.TryGetValue(g.H(5), out key);
            DBObject o = null;
            if (g.Kind == "DICTIONARY")
            {
                if (owner.IsNull && handles.Count == 0) { handles[g.H(5)] = db.NamedObjectsDictionaryId; o = null; }
                else o = new DBDictionary();
                string k = null;
                foreach (var v in g.Values)
                {
                    if (v.Key == 3) k = (string)v.Value;
                    if (v.Key == 350 && k != null) keys[Convert.ToInt64((string)v.Value, 16)] = k;
                }
                if (o == null) return;
            }
            else if (g.Kind == "XRECORD") o = new Xrecord { Data = g.Tail(code => code == 100) };
            else if (g.Kind == "TABLESTYLE")
            {
                var style = new TableStyle { Name = g.S(3), HorizontalCellMargin = g.D(40, 1.5), VerticalCellMargin = g.D(41, 1.5) };
                int row = 0;
                foreach (var v in g.Values)
                {
                    if (v.Key == 7 && row < rowTypes.Length) style.SetTextStyle(Record(db, db.TextStyleTableId, (string)v.Value), (int)rowTypes[row]);
                    if (v.Key == 140 && row < rowTypes.Length) style.SetTextHeight((double)v.Value, (int)rowTypes[row++]);
                }
                o = style;
            }
            if (owner.IsNull || key == null) return;
            var dict = (DBDictionary)owner.Object;
            if (o is DBDictionary && dict.Contains(key) && dict.GetAt(key).Object is DBDictionary) { handles[g.H(5)] = dict.GetAt(key); return; }
            handles[g.H(5)] = dict.SetAt(key, o);
            tr.AddNewlyCreatedDBObject(o, true);
        }
    }
}
