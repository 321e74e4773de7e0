// Part of the stand-in for the AutoCAD .NET API written for this project: tables (cells, contents, styles, borders, merges, layout).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Tables are kept as managed lists of cells, row heights, column widths and merge rectangles,
    /// and nothing is drawn. Ranges, rows, columns, contents and borders are views that read and
    /// write those lists through their table. CellAlignment here has only the three middle members
    /// of AutoCAD's nine alignments.
    /// </summary>
    public enum CellAlignment { MiddleLeft = 4, MiddleCenter = 5, MiddleRight = 6 }

    public enum GridLineStyle { Double = 2 }

    /// <summary>
    /// A table whose top-left corner is at Position: columns run along Rotation and rows downwards.
    /// A new table has one title row ("_TITLE") and one column; inserted rows are data rows ("_DATA");
    /// an inserted column takes the cell style of its neighbour in each row.
    /// </summary>
    public class Table : BlockReference
    {
        /// <summary>The width AutoCAD's metric TABLE command gives a column.</summary>
        const double DefaultColumnWidth = 63.5;
        static TableStyle defaultStyle;

        internal sealed class BorderData
        {
            public GridLineStyle? LineStyle;
            public double? DoubleLineSpacing, Margin;
        }

        /// <summary>
        /// Only top, right and horizontal borders are kept, whereas AutoCAD's CellBorders also has
        /// Bottom, Left and Vertical.
        /// </summary>
        internal enum Edge { Top, Right, Horizontal }

        internal sealed class CellData
        {
            public readonly List<CellContent> Contents = new List<CellContent>();
            public readonly Dictionary<Edge, BorderData> Borders = new Dictionary<Edge, BorderData>();
            public string Style;
            public CellAlignment Alignment = CellAlignment.MiddleCenter;
            public ObjectId TextStyleId;

            public CellData(string style) { Style = style; }

            public BorderData Border(Edge edge)
            {
                BorderData b;
                if (!Borders.TryGetValue(edge, out b)) Borders[edge] = b = new BorderData();
                return b;
            }
        }

        readonly List<List<CellData>> cells = new List<List<CellData>>();
        readonly List<double> rowHeights = new List<double>();
        readonly List<double> columnWidths = new List<double>();
        readonly List<int[]> merges = new List<int[]>(); // top row, left column, bottom row, right column

        public Table() : base(Point3d.Origin, ObjectId.Null)
        {
            var style = Style;
            cells.Add(new List<CellData> { new CellData("_TITLE") });
            rowHeights.Add(style.TextHeight(RowType.TitleRow) + 2 * style.VerticalCellMargin);
            columnWidths.Add(DefaultColumnWidth);
        }

        public ObjectId TableStyle { get; set; }

        /// <summary>The table style in force: the one set, else the drawing's current one, else the Standard defaults.</summary>
        internal TableStyle Style
        {
            get
            {
                var s = TableStyle.Object as TableStyle;
                if (s == null && Database != null) s = Database.Tablestyle.Object as TableStyle;
                if (s == null) s = defaultStyle ?? (defaultStyle = new TableStyle { Name = "Standard" });
                return s;
            }
        }

        public CellRange Cells { get { return new CellRange(this, 0, 0, RowCount - 1, ColumnCount - 1); } }
        public RowsCollection Rows { get { return new RowsCollection(this); } }
        public ColumnsCollection Columns { get { return new ColumnsCollection(this); } }
        public double Width { get { return columnWidths.Sum(); } }
        public double Height { get { return rowHeights.Sum(); } }

        internal int RowCount { get { return rowHeights.Count; } }
        internal int ColumnCount { get { return columnWidths.Count; } }

        internal void CheckCell(int row, int column)
        {
            if (row < 0 || row >= RowCount || column < 0 || column >= ColumnCount) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidIndex");
        }

        internal CellData Data(int row, int column) { CheckCell(row, column); return cells[row][column]; }

        internal double GetRowHeight(int row) { CheckCell(row, 0); return rowHeights[row]; }
        internal void SetRowHeight(int row, double height)
        {
            CheckCell(row, 0);
            if (height <= 0) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput");
            rowHeights[row] = height;
        }

        internal double GetColumnWidth(int column) { CheckCell(0, column); return columnWidths[column]; }
        internal void SetColumnWidth(int column, double width)
        {
            CheckCell(0, column);
            if (width <= 0) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput");
            columnWidths[column] = width;
        }

        internal static RowType RowTypeOf(string cellStyle)
        {
            if (string.Equals(cellStyle, "_TITLE", StringComparison.OrdinalIgnoreCase)) return RowType.TitleRow;
            if (string.Equals(cellStyle, "_HEADER", StringComparison.OrdinalIgnoreCase)) return RowType.HeaderRow;
            return RowType.DataRow;
        }

        /// <summary>Inserts data rows before index row; a merge the insertion falls inside grows with it.</summary>
        public void InsertRows(int row, double height, int rows)
        {
            if (row < 0 || row > RowCount || rows < 1 || height <= 0) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput");
            for (int i = 0; i < rows; i++)
            {
                cells.Insert(row, Enumerable.Range(0, ColumnCount).Select(c => new CellData("_DATA")).ToList());
                rowHeights.Insert(row, height);
            }
            foreach (var m in merges)
            {
                if (row <= m[0]) { m[0] += rows; m[2] += rows; }
                else if (row <= m[2]) m[2] += rows;
            }
        }

        /// <summary>Inserts columns before index column; a merge the insertion falls inside grows with it.</summary>
        public void InsertColumns(int column, double width, int columns)
        {
            if (column < 0 || column > ColumnCount || columns < 1 || width <= 0) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput");
            foreach (var r in cells)
            {
                var style = r[column > 0 ? column - 1 : 0].Style;
                for (int i = 0; i < columns; i++) r.Insert(column, new CellData(style));
            }
            for (int i = 0; i < columns; i++) columnWidths.Insert(column, width);
            foreach (var m in merges)
            {
                if (column <= m[1]) { m[1] += columns; m[3] += columns; }
                else if (column <= m[3]) m[3] += columns;
            }
        }

        static bool Overlaps(int[] m, CellRange r)
        {
            return m[0] <= r.BottomRow && r.TopRow <= m[2] && m[1] <= r.RightColumn && r.LeftColumn <= m[3];
        }

        void CheckRange(CellRange range)
        {
            if (range == null || range.ParentTable != this) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput");
            CheckCell(range.TopRow, range.LeftColumn);
            CheckCell(range.BottomRow, range.RightColumn);
        }

        /// <summary>Merges the range into one cell shown by its top-left cell; merges it overlaps are replaced.</summary>
        public void MergeCells(CellRange range)
        {
            CheckRange(range);
            merges.RemoveAll(m => Overlaps(m, range));
            if (range.TopRow != range.BottomRow || range.LeftColumn != range.RightColumn)
                merges.Add(new[] { range.TopRow, range.LeftColumn, range.BottomRow, range.RightColumn });
        }

        /// <summary>Splits every merge that overlaps the range.</summary>
        public void UnmergeCells(CellRange range)
        {
            CheckRange(range);
            merges.RemoveAll(m => Overlaps(m, range));
        }

        internal int[] MergeAt(int row, int column)
        {
            return merges.FirstOrDefault(m => m[0] <= row && row <= m[2] && m[1] <= column && column <= m[3]);
        }

        /// <summary>
        /// Lays the table out: a row lower than its contents need (text height, or the block's size when not
        /// auto-scaled, turned by the content's rotation, plus the vertical margins) grows to fit them.
        /// Cells merged over several rows are left out. Width and Height are then the sums of the columns and rows.
        /// </summary>
        public void GenerateLayout()
        {
            var style = Style;
            for (int r = 0; r < RowCount; r++)
                for (int c = 0; c < ColumnCount; c++)
                {
                    var m = MergeAt(r, c);
                    if (m != null && (m[0] != m[2] || m[1] != c)) continue;
                    double need = ContentHeight(cells[r][c], style);
                    if (need > rowHeights[r]) rowHeights[r] = need;
                }
        }

        double ContentHeight(CellData cell, TableStyle style)
        {
            if (cell.Contents.Count == 0) return 0;
            double h = style.TextHeight(RowTypeOf(cell.Style));
            double need = 0;
            foreach (var content in cell.Contents)
            {
                double w, t;
                if (!content.BlockTableRecordId.IsNull)
                {
                    if (content.IsAutoScale) continue;
                    BlockSize(content.BlockTableRecordId, out w, out t);
                    w *= content.Scale;
                    t *= content.Scale;
                }
                else
                {
                    if (content.TextString.Length == 0) continue;
                    var lines = content.TextString.Split(new[] { "\\P", "\n" }, StringSplitOptions.None);
                    // Text size is estimated from character counts rather than measured in the
                    // text style's font as AutoCAD does: 0.8 text height per character and 5/3
                    // text height per extra line. For example, "AB\\PC" at height 2.5 gives a
                    // width of 0.8*2.5*2 = 4 and a height of 2.5*(1+5/3) ≈ 6.67.
                    w = 0.8 * h * lines.Max(l => l.Length);
                    t = h * (1 + (lines.Length - 1) * 5.0 / 3);
                }
                need = Math.Max(need, Math.Abs(Math.Sin(content.Rotation)) * w + Math.Abs(Math.Cos(content.Rotation)) * t);
            }
            if (need == 0) return 0;
            BorderData top;
            double topMargin = cell.Borders.TryGetValue(Edge.Top, out top) && top.Margin.HasValue ? top.Margin.Value : style.VerticalCellMargin;
            return need + topMargin + style.VerticalCellMargin;
        }

        static void BlockSize(ObjectId blockId, out double width, out double height)
        {
            width = height = 0;
            var btr = blockId.Object as BlockTableRecord;
            if (btr == null) return;
            var points = new List<Point3d>();
            foreach (ObjectId id in btr)
            {
                var e = id.Object as Entity;
                var ad = e as AttributeDefinition;
                if (e == null || (ad != null && ad.Invisible)) continue;
                try { points.AddRange(e.GeometricExtents.Corners()); }
                catch (Runtime.Exception) { }
            }
            if (points.Count == 0) return;
            var ext = Extents3d.Of(points);
            width = ext.MaxPoint.X - ext.MinPoint.X;
            height = ext.MaxPoint.Y - ext.MinPoint.Y;
        }

        Vector3d Along { get { return new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0); } }
        Vector3d Up { get { return new Vector3d(-Math.Sin(Rotation), Math.Cos(Rotation), 0); } }

        /// <summary>Moves and turns the table; a scaling scales its row heights and column widths.</summary>
        public override void TransformBy(Matrix3d m)
        {
            var dir = Along.TransformBy(m);
            double k = dir.Length;
            Position = Position.TransformBy(m);
            Rotation = new Vector2d(dir.X, dir.Y).Angle;
            if (Math.Abs(k - 1) > 1e-12)
            {
                for (int i = 0; i < RowCount; i++) rowHeights[i] *= k;
                for (int i = 0; i < ColumnCount; i++) columnWidths[i] *= k;
            }
        }

        public override Extents3d GeometricExtents
        {
            get
            {
                var x = Along * Width;
                var y = Up * -Height;
                return Extents3d.Of(new[] { Position, Position + x, Position + y, Position + x + y });
            }
        }

        internal override double PickDistance(Point3d p)
        {
            var v = p - Position;
            double x = v.DotProduct(Along), y = v.DotProduct(Up);
            double dx = Math.Max(0, Math.Max(-x, x - Width));
            double dy = Math.Max(0, Math.Max(y, -Height - y));
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }

    /// <summary>A rectangle of cells of a table (indexes are the table's). Its getters read its top-left cell; its setters write every cell.</summary>
    public class CellRange
    {
        readonly Table table;
        readonly int top, left, bottom, right;

        internal CellRange(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn)
        {
            this.table = table;
            top = topRow; left = leftColumn; bottom = bottomRow; right = rightColumn;
        }

        public static CellRange Create(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn)
        {
            if (table == null) throw new ArgumentNullException("table");
            if (bottomRow < topRow || rightColumn < leftColumn) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput");
            table.CheckCell(topRow, leftColumn);
            table.CheckCell(bottomRow, rightColumn);
            return new CellRange(table, topRow, leftColumn, bottomRow, rightColumn);
        }

        public Table ParentTable { get { return table; } }
        public int TopRow { get { return top; } }
        public int LeftColumn { get { return left; } }
        public int BottomRow { get { return bottom; } }
        public int RightColumn { get { return right; } }

        public Cell this[int row, int column] { get { table.CheckCell(row, column); return new Cell(table, row, column); } }

        internal IEnumerable<Table.CellData> CellsOf(Table.Edge edge)
        {
            int lastRow = edge == Table.Edge.Top ? top : bottom;
            int firstColumn = edge == Table.Edge.Right ? right : left;
            for (int r = top; r <= lastRow; r++)
                for (int c = firstColumn; c <= right; c++)
                    yield return table.Data(r, c);
        }

        IEnumerable<Table.CellData> All { get { return CellsOf(Table.Edge.Horizontal).ToList(); } }
        internal Table.CellData First { get { return table.Data(top, left); } }

        /// <summary>The text of the first content; setting it makes that content a text.</summary>
        public string TextString
        {
            get { var c = First.Contents; return c.Count == 0 ? "" : c[0].TextString; }
            set
            {
                foreach (var d in All)
                {
                    if (d.Contents.Count == 0) d.Contents.Add(new CellContent());
                    d.Contents[0].TextString = value;
                }
            }
        }

        /// <summary>The cell's own text style, else its row type's in the table style.</summary>
        public ObjectId TextStyleId
        {
            get { var d = First; return d.TextStyleId.IsNull ? table.Style.TextStyle(Table.RowTypeOf(d.Style)) : d.TextStyleId; }
            set { foreach (var d in All) d.TextStyleId = value; }
        }

        public CellAlignment? Alignment
        {
            get { return First.Alignment; }
            set { if (value.HasValue) foreach (var d in All) d.Alignment = value.Value; }
        }

        /// <summary>The cell style name: "_TITLE", "_HEADER" or "_DATA" take the table style's title, header or data settings.</summary>
        public string Style
        {
            get { return First.Style; }
            set { foreach (var d in All) d.Style = value; }
        }

        public CellBorders Borders { get { return new CellBorders(this); } }

        /// <summary>Sets an attribute of the block in the first content; attributeDefinitionId must be one of that block's definitions.</summary>
        public void SetBlockAttributeValue(ObjectId attributeDefinitionId, string value)
        {
            foreach (var d in All) BlockContent(d, attributeDefinitionId).AttributeValues[attributeDefinitionId] = value ?? "";
        }

        static CellContent BlockContent(Table.CellData d, ObjectId attributeDefinitionId)
        {
            if (d.Contents.Count == 0 || d.Contents[0].BlockTableRecordId.IsNull) throw new Runtime.Exception(ErrorStatus.NotApplicable, "eNotApplicable");
            var ad = attributeDefinitionId.Object as AttributeDefinition;
            if (ad == null || ad.OwnerId != d.Contents[0].BlockTableRecordId) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput");
            return d.Contents[0];
        }
    }

    public class Cell : CellRange
    {
        internal Cell(Table table, int row, int column) : base(table, row, column, row, column) { }

        public CellContentsCollection Contents { get { return new CellContentsCollection(First.Contents); } }
    }

    public class Row : CellRange
    {
        internal Row(Table table, int index) : base(table, index, 0, index, table.ColumnCount - 1) { }
        public double Height { get { return ParentTable.GetRowHeight(TopRow); } set { ParentTable.SetRowHeight(TopRow, value); } }
    }

    public class Column : CellRange
    {
        internal Column(Table table, int index) : base(table, 0, index, table.RowCount - 1, index) { }
        public double Width { get { return ParentTable.GetColumnWidth(LeftColumn); } set { ParentTable.SetColumnWidth(LeftColumn, value); } }
    }

    public class RowsCollection : IEnumerable
    {
        readonly Table table;
        internal RowsCollection(Table table) { this.table = table; }
        public int Count { get { return table.RowCount; } }
        public Row this[int index] { get { table.CheckCell(index, 0); return new Row(table, index); } }
        public IEnumerator GetEnumerator() { return Enumerable.Range(0, Count).Select(i => this[i]).ToList().GetEnumerator(); }
    }

    public class ColumnsCollection : IEnumerable
    {
        readonly Table table;
        internal ColumnsCollection(Table table) { this.table = table; }
        public int Count { get { return table.ColumnCount; } }
        public Column this[int index] { get { table.CheckCell(0, index); return new Column(table, index); } }
        public IEnumerator GetEnumerator() { return Enumerable.Range(0, Count).Select(i => this[i]).ToList().GetEnumerator(); }
    }

    /// <summary>One content of a cell: a text, or a block (its attribute values kept per attribute definition).</summary>
    public class CellContent
    {
        string text = "";
        ObjectId block;
        internal readonly Dictionary<ObjectId, string> AttributeValues = new Dictionary<ObjectId, string>();

        internal CellContent() { }

        public string TextString
        {
            get { return text; }
            set { text = value ?? ""; block = ObjectId.Null; AttributeValues.Clear(); }
        }

        public ObjectId BlockTableRecordId
        {
            get { return block; }
            set { block = value; text = ""; AttributeValues.Clear(); }
        }

        public bool IsAutoScale { get; set; } = true;
        public double Rotation { get; set; }
        public double Scale { get; set; } = 1;
    }

    public class CellContentsCollection : IEnumerable
    {
        readonly List<CellContent> items;
        internal CellContentsCollection(List<CellContent> items) { this.items = items; }

        public CellContent this[int index]
        {
            get
            {
                if (index < 0 || index >= items.Count) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidIndex");
                return items[index];
            }
        }

        /// <summary>Appends an empty content.</summary>
        public CellContent Add() { var c = new CellContent(); items.Add(c); return c; }

        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }

    /// <summary>The borders of a range: Top is the top edge of its top row, Right the right edge of its right column, Horizontal the horizontal edges of all its cells.</summary>
    public class CellBorders
    {
        readonly CellRange range;
        internal CellBorders(CellRange range) { this.range = range; }
        public CellBorder Top { get { return new CellBorder(range, Table.Edge.Top); } }
        public CellBorder Right { get { return new CellBorder(range, Table.Edge.Right); } }
        public CellBorder Horizontal { get { return new CellBorder(range, Table.Edge.Horizontal); } }
    }

    /// <summary>One border of a range: its getters read the range's first cell on that border (null when never set).</summary>
    public class CellBorder
    {
        readonly CellRange range;
        readonly Table.Edge edge;
        internal CellBorder(CellRange range, Table.Edge edge) { this.range = range; this.edge = edge; }

        Table.BorderData First
        {
            get { Table.BorderData b; return range.CellsOf(edge).First().Borders.TryGetValue(edge, out b) ? b : new Table.BorderData(); }
        }
        void Set(Action<Table.BorderData> set) { foreach (var d in range.CellsOf(edge).ToList()) set(d.Border(edge)); }

        public GridLineStyle? LineStyle { get { return First.LineStyle; } set { Set(b => b.LineStyle = value); } }
        public double? DoubleLineSpacing { get { return First.DoubleLineSpacing; } set { Set(b => b.DoubleLineSpacing = value); } }
        public double? Margin { get { return First.Margin; } set { Set(b => b.Margin = value); } }
    }
}
