// Stand-in for AutoCAD's command-line editor (Autodesk.AutoCAD.EditorInput), written for this
// project. Every prompt writes its message to Editor.Output and reads its answer as one line from
// Editor.Input (the host's standard input, or a test's script): a point "x,y[,z]", a number, a
// keyword, a string; an entity pick is a point; an empty line is Enter; end of input cancels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { None = 5000, Error = -5001, Cancel = -5002, Keyword = -5005, OK = 5100 }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult) { Status = status; StringResult = stringResult; }
        public PromptStatus Status { get; internal set; }
        public string StringResult { get; internal set; }
        public override string ToString() { return "(" + Status + "," + StringResult + ")"; }
    }

    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, string s, Point3d value) : base(status, s) { Value = value; }
        public Point3d Value { get; private set; }
    }

    public class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, string s, double value) : base(status, s) { Value = value; }
        public double Value { get; private set; }
    }

    public class PromptIntegerResult : PromptResult
    {
        internal PromptIntegerResult(PromptStatus status, string s, int value) : base(status, s) { Value = value; }
        public int Value { get; private set; }
    }

    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, string s, ObjectId id, Point3d picked) : base(status, s) { ObjectId = id; PickedPoint = picked; }
        public ObjectId ObjectId { get; private set; }
        public Point3d PickedPoint { get; private set; }
    }

    public class SelectionSet : IEnumerable
    {
        readonly ObjectId[] ids;
        internal SelectionSet(IEnumerable<ObjectId> ids) { this.ids = ids.ToArray(); }
        public int Count { get { return ids.Length; } }
        public ObjectId[] GetObjectIds() { return (ObjectId[])ids.Clone(); }
        public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }
    }

    public class PromptSelectionResult : PromptResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) : base(status, null) { Value = value; }
        public SelectionSet Value { get; private set; }
    }

    public class Keyword
    {
        internal Keyword(string globalName, string localName, string displayName) { GlobalName = globalName; LocalName = localName; DisplayName = displayName; }
        public string GlobalName { get; private set; }
        public string LocalName { get; private set; }
        public string DisplayName { get; private set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    public class KeywordCollection : IEnumerable
    {
        readonly List<Keyword> items = new List<Keyword>();
        public void Add(string globalName) { Add(globalName, globalName, globalName); }
        public void Add(string globalName, string localName) { Add(globalName, localName, localName); }
        public void Add(string globalName, string localName, string displayName) { items.Add(new Keyword(globalName, localName, displayName)); }
        public string Default { get; set; }
        public void Clear() { items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        /// <summary>The keyword the typed text names: its whole name or, failing that, a unique beginning of it.</summary>
        internal string Match(string input)
        {
            if (string.IsNullOrEmpty(input)) return null;
            var k = items.FirstOrDefault(i => i.Enabled && (string.Equals(i.LocalName, input, StringComparison.OrdinalIgnoreCase) || string.Equals(i.GlobalName, input, StringComparison.OrdinalIgnoreCase)));
            if (k == null)
            {
                var starts = items.Where(i => i.Enabled && i.LocalName.StartsWith(input, StringComparison.OrdinalIgnoreCase)).ToList();
                if (starts.Count == 1) k = starts[0];
            }
            return k == null ? null : k.GlobalName;
        }

        internal string Display()
        {
            var shown = items.Where(i => i.Visible).Select(i => i.DisplayName).ToList();
            return shown.Count == 0 ? "" : " [" + string.Join("/", shown) + "]";
        }
    }

    public class PromptOptions
    {
        protected PromptOptions(string message) { Message = message; }
        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        public bool AppendKeywordsToMessage { get; set; } = true;
        internal string Text { get { return (Message ?? "") + (AppendKeywordsToMessage ? Keywords.Display() : "") + ": "; } }
    }

    public class PromptStringOptions : PromptOptions
    {
        public PromptStringOptions(string message) : base(message) { }
        public bool AllowSpaces { get; set; }
        public string DefaultValue { get; set; } = "";
        public bool UseDefaultValue { get; set; }
    }

    public class PromptKeywordOptions : PromptOptions
    {
        public PromptKeywordOptions(string message) : base(message) { }
        public bool AllowNone { get; set; }
        public bool AllowArbitraryInput { get; set; }
    }

    public class PromptNumericalOptions : PromptOptions
    {
        protected PromptNumericalOptions(string message) : base(message) { }
        public bool AllowArbitraryInput { get; set; }
        public bool AllowNegative { get; set; } = true;
        public bool AllowNone { get; set; }
        public bool AllowZero { get; set; } = true;
        public bool UseDefaultValue { get; set; }
    }

    public class PromptIntegerOptions : PromptNumericalOptions
    {
        public PromptIntegerOptions(string message) : base(message) { }
        public int DefaultValue { get; set; }
        public int LowerLimit { get; set; } = int.MinValue;
        public int UpperLimit { get; set; } = int.MaxValue;
    }

    public class PromptDoubleOptions : PromptNumericalOptions
    {
        public PromptDoubleOptions(string message) : base(message) { }
        public double DefaultValue { get; set; }
    }

    public class PromptDistanceOptions : PromptDoubleOptions
    {
        public PromptDistanceOptions(string message) : base(message) { }
    }

    /// <summary>Angles are typed in degrees and returned in radians.</summary>
    public class PromptAngleOptions : PromptDoubleOptions
    {
        public PromptAngleOptions(string message) : base(message) { }
    }

    public class PromptCornerOptions : PromptOptions
    {
        protected PromptCornerOptions(string message) : base(message) { }
        public bool AllowArbitraryInput { get; set; }
        public bool AllowNone { get; set; }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
        public bool UseDashedLine { get; set; }
        public bool LimitsChecked { get; set; }
    }

    public class PromptPointOptions : PromptCornerOptions
    {
        public PromptPointOptions(string message) : base(message) { }
    }

    public class PromptEntityOptions : PromptOptions
    {
        readonly List<KeyValuePair<Type, bool>> allowed = new List<KeyValuePair<Type, bool>>();
        string rejectMessage = "\nObject of wrong type.";

        public PromptEntityOptions(string message) : base(message) { }
        public bool AllowNone { get; set; }
        public bool AllowObjectOnLockedLayer { get; set; }

        /// <summary>
        /// In this stub the allowed classes may be added at any time and a built-in reject message
        /// is used when none is set, whereas AutoCAD throws if AddAllowedClass is called before
        /// SetRejectMessage.
        /// </summary>
        public void AddAllowedClass(Type type, bool exactMatch) { allowed.Add(new KeyValuePair<Type, bool>(type, exactMatch)); }
        public void SetRejectMessage(string message) { rejectMessage = message; }

        internal string RejectMessage { get { return rejectMessage; } }

        internal bool Allows(DBObject obj)
        {
            if (allowed.Count == 0) return true;
            return allowed.Any(p => p.Value ? obj.GetType() == p.Key : p.Key.IsInstanceOfType(obj));
        }
    }

    public class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; }
        public bool SingleOnly { get; set; }
    }

    /// <summary>A DXF filter: 0 type names (wildcards), 8 layers, 1001 xdata applications, 2 block names; all must match.</summary>
    public class SelectionFilter
    {
        readonly TypedValue[] values;
        public SelectionFilter(TypedValue[] value) { values = value ?? new TypedValue[0]; }

        internal bool Accepts(Entity e)
        {
            foreach (var tv in values)
            {
                var pattern = Convert.ToString(tv.Value, CultureInfo.InvariantCulture);
                // Only group codes 0, 8, 2 and 1001 are tested. Every other code, including the -4
                // logical operators, is skipped, so it never excludes an entity here, whereas
                // AutoCAD applies all of them.
                switch (tv.TypeCode)
                {
                    case 0:
                        if (!Internal.Utils.WcMatchEx(RXObject.GetClass(e.GetType()).DxfName, pattern, true)) return false;
                        break;
                    case 8:
                        if (!Internal.Utils.WcMatchEx(e.Layer, pattern, true)) return false;
                        break;
                    case 2:
                        var br = e as BlockReference;
                        if (br == null || !Internal.Utils.WcMatchEx(br.Name, pattern, true)) return false;
                        break;
                    case 1001:
                        if (e.GetXDataForApplication(pattern) == null) return false;
                        break;
                }
            }
            return true;
        }
    }

    public enum SamplerStatus { OK = 0, NoChange = 1, Cancel = 2 }

    [Flags]
    public enum UserInputControls { NullResponseAccepted = 2, Accept3dCoordinates = 128, AcceptOtherInputString = 2048 }

    public class JigPromptOptions
    {
        protected JigPromptOptions(string message) { Message = message; }
        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        public UserInputControls UserInputControls { get; set; }
    }

    public class JigPromptGeometryOptions : JigPromptOptions
    {
        protected JigPromptGeometryOptions(string message) : base(message) { }
    }

    public class JigPromptPointOptions : JigPromptGeometryOptions
    {
        public JigPromptPointOptions(string message) : base(message) { }
    }

    /// <summary>What the jig asks the user while dragging; the stand-in answers with the line typed for the drag.</summary>
    public class JigPrompts
    {
        readonly Editor editor;
        internal PromptResult Last;
        internal JigPrompts(Editor editor) { this.editor = editor; }

        public PromptPointResult AcquirePoint(JigPromptPointOptions options)
        {
            var r = editor.ReadPoint(options.Message, options.Keywords, (options.UserInputControls & UserInputControls.NullResponseAccepted) != 0);
            Last = r;
            return r;
        }
    }

    public abstract class Jig
    {
        protected Jig() { }
        protected internal abstract SamplerStatus Sampler(JigPrompts prompts);
        internal abstract void Show();
    }

    public abstract class EntityJig : Jig
    {
        /// <summary>
        /// The entity argument is dropped and this stub has no Entity property, whereas AutoCAD's
        /// EntityJig keeps the entity it is given and draws it while dragging.
        /// </summary>
        protected EntityJig(Entity entity) { }
        protected internal abstract bool Update();
        internal override void Show() { Update(); }
    }

    public abstract class DrawJig : Jig
    {
        protected DrawJig() { }
        protected internal abstract bool WorldDraw(GraphicsInterface.WorldDraw draw);
        internal override void Show() { WorldDraw(new GraphicsInterface.WorldDraw()); }
    }

    public class Editor
    {
        readonly Document document;
        readonly Queue<string> queued = new Queue<string>();
        ObjectId[] implied = new ObjectId[0];

        internal Editor(Document document) { this.document = document; }

        /// <summary>Where prompt answers are read from (the host sets its standard input, a test a script).</summary>
        public static TextReader Input { get; set; }
        /// <summary>Where messages and prompts are written.</summary>
        public static TextWriter Output { get; set; } = Console.Out;
        /// <summary>How near to an entity a picked point must be.</summary>
        public static double PickBox { get; set; } = 1.0;

        public Document Document { get { return document; } }

        internal void Queue(string text)
        {
            foreach (var part in text.Replace("\r", "").Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                queued.Enqueue(part);
        }

        /// <summary>The next line of input (queued text first); null at the end of the input.</summary>
        public string ReadLine()
        {
            string line = queued.Count > 0 ? queued.Dequeue() : Input == null ? null : Input.ReadLine();
            if (line != null) Output.WriteLine(line);
            else Output.WriteLine();
            return line == null ? null : line.Trim();
        }

        string Ask(string prompt)
        {
            Output.Write(prompt);
            return ReadLine();
        }

        static bool IsCancel(string line) { return line == null || line == "*Cancel*" || string.Equals(line, "ESC", StringComparison.OrdinalIgnoreCase); }

        internal static bool TryParsePoint(string text, out Point3d p)
        {
            p = Point3d.Origin;
            var parts = text.Split(',');
            if (parts.Length < 2 || parts.Length > 3) return false;
            var v = new double[3];
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v[i])) return false;
            p = new Point3d(v[0], v[1], v[2]);
            return true;
        }

        internal PromptPointResult ReadPoint(string message, KeywordCollection keywords, bool allowNone)
        {
            while (true)
            {
                var line = Ask((message ?? "") + keywords.Display() + ": ");
                if (IsCancel(line)) return new PromptPointResult(PromptStatus.Cancel, null, Point3d.Origin);
                if (line.Length == 0)
                {
                    if (allowNone) return new PromptPointResult(PromptStatus.None, "", Point3d.Origin);
                    continue;
                }
                Point3d p;
                if (TryParsePoint(line, out p)) return new PromptPointResult(PromptStatus.OK, null, p);
                var k = keywords.Match(line);
                if (k != null) return new PromptPointResult(PromptStatus.Keyword, k, Point3d.Origin);
                Output.WriteLine("Invalid point.");
            }
        }

        internal PromptDoubleResult ReadDouble(string message, KeywordCollection keywords, bool useDefault, bool allowNone, double defaultValue, bool allowZero, bool allowNegative)
        {
            while (true)
            {
                var line = Ask((message ?? "") + keywords.Display() + (useDefault ? " <" + defaultValue.ToString(CultureInfo.InvariantCulture) + ">" : "") + ": ");
                if (IsCancel(line)) return new PromptDoubleResult(PromptStatus.Cancel, null, 0);
                if (line.Length == 0)
                {
                    if (useDefault) return new PromptDoubleResult(PromptStatus.OK, null, defaultValue);
                    if (allowNone) return new PromptDoubleResult(PromptStatus.None, "", 0);
                    continue;
                }
                double d;
                if (double.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    if (d == 0 && !allowZero) { Output.WriteLine("Value must be nonzero."); continue; }
                    if (d < 0 && !allowNegative) { Output.WriteLine("Value must be positive."); continue; }
                    return new PromptDoubleResult(PromptStatus.OK, null, d);
                }
                var k = keywords.Match(line);
                if (k != null) return new PromptDoubleResult(PromptStatus.Keyword, k, 0);
                Output.WriteLine("Requires numeric value.");
            }
        }

        public PromptPointResult GetPoint(PromptPointOptions options) { return ReadPoint(options.Message, options.Keywords, options.AllowNone); }

        public PromptDoubleResult GetDouble(PromptDoubleOptions o)
        {
            return ReadDouble(o.Message, o.Keywords, o.UseDefaultValue, o.AllowNone, o.DefaultValue, o.AllowZero, o.AllowNegative);
        }

        public PromptDoubleResult GetDistance(string message) { return GetDistance(new PromptDistanceOptions(message)); }
        public PromptDoubleResult GetDistance(PromptDistanceOptions o) { return GetDouble(o); }

        public PromptDoubleResult GetAngle(PromptAngleOptions o)
        {
            // Typed text is always read as plain degrees, and the options' AllowZero and
            // AllowNegative are ignored because true is passed for both, whereas AutoCAD reads
            // angles in the drawing's angular units and also accepts an angle shown by picking
            // points.
            var r = ReadDouble(o.Message, o.Keywords, o.UseDefaultValue, o.AllowNone, o.DefaultValue * 180 / Math.PI, true, true);
            return r.Status == PromptStatus.OK ? new PromptDoubleResult(PromptStatus.OK, null, r.Value * Math.PI / 180) : r;
        }

        public PromptIntegerResult GetInteger(PromptIntegerOptions o)
        {
            while (true)
            {
                var r = ReadDouble(o.Message, o.Keywords, o.UseDefaultValue, o.AllowNone, o.DefaultValue, o.AllowZero, o.AllowNegative);
                if (r.Status != PromptStatus.OK) return new PromptIntegerResult(r.Status, r.StringResult, 0);
                if (r.Value != Math.Floor(r.Value)) { Output.WriteLine("Requires an integer value."); continue; }
                if (r.Value < o.LowerLimit || r.Value > o.UpperLimit) { Output.WriteLine("Value out of range."); continue; }
                return new PromptIntegerResult(PromptStatus.OK, null, (int)r.Value);
            }
        }

        public PromptResult GetString(PromptStringOptions o)
        {
            var line = Ask(o.Text);
            if (IsCancel(line)) return new PromptResult(PromptStatus.Cancel, null);
            if (line.Length == 0 && o.UseDefaultValue) line = o.DefaultValue;
            if (!o.AllowSpaces && line.Contains(" ")) line = line.Substring(0, line.IndexOf(' '));
            return new PromptResult(PromptStatus.OK, line);
        }

        public PromptResult GetKeywords(PromptKeywordOptions o)
        {
            while (true)
            {
                var line = Ask(o.Text + (o.Keywords.Default != null ? "<" + o.Keywords.Default + "> " : ""));
                if (IsCancel(line)) return new PromptResult(PromptStatus.Cancel, null);
                if (line.Length == 0)
                {
                    if (o.Keywords.Default != null) return new PromptResult(PromptStatus.OK, o.Keywords.Default);
                    if (o.AllowNone) return new PromptResult(PromptStatus.None, "");
                    continue;
                }
                var k = o.Keywords.Match(line);
                if (k != null) return new PromptResult(PromptStatus.OK, k);
                if (o.AllowArbitraryInput) return new PromptResult(PromptStatus.OK, line);
                Output.WriteLine("Invalid option keyword.");
            }
        }

        /// <summary>The entities of the current space, nearest to the point first, within the pick box.</summary>
        IEnumerable<Entity> EntitiesAt(Point3d p)
        {
            return SpaceEntities()
                .Select(e => new { e, d = e.PickDistance(p) })
                .Where(x => x.d <= PickBox)
                .OrderBy(x => x.d)
                .Select(x => x.e);
        }

        IEnumerable<Entity> SpaceEntities()
        {
            var db = document.Database;
            return ((BlockTableRecord)db.CurrentSpaceId.Object).Cast<ObjectId>().Select(id => id.Object).OfType<Entity>();
        }

        public PromptEntityResult GetEntity(PromptEntityOptions o)
        {
            while (true)
            {
                var line = Ask(o.Text);
                if (IsCancel(line)) return new PromptEntityResult(PromptStatus.Cancel, null, ObjectId.Null, Point3d.Origin);
                if (line.Length == 0)
                {
                    if (o.AllowNone) return new PromptEntityResult(PromptStatus.None, "", ObjectId.Null, Point3d.Origin);
                    continue;
                }
                Point3d p;
                if (!TryParsePoint(line, out p))
                {
                    var k = o.Keywords.Match(line);
                    if (k != null) return new PromptEntityResult(PromptStatus.Keyword, k, ObjectId.Null, Point3d.Origin);
                    Output.WriteLine("Invalid selection.");
                    continue;
                }
                var e = EntitiesAt(p).FirstOrDefault();
                if (e == null) { Output.WriteLine("Nothing selected."); continue; }
                // AllowObjectOnLockedLayer is never checked, so an entity on a locked layer is
                // returned here, whereas AutoCAD rejects such a pick unless that option is set.
                if (!o.Allows(e)) { Output.WriteLine(o.RejectMessage); continue; }
                return new PromptEntityResult(PromptStatus.OK, null, e.ObjectId, p);
            }
        }

        /// <summary>
        /// Reads selection lines until an empty one: a point picks the nearest entity, "W x1,y1 x2,y2"
        /// takes those inside a window, "C x1,y1 x2,y2" those crossing it, "ALL" every entity.
        /// </summary>
        public PromptSelectionResult GetSelection() { return GetSelection(new PromptSelectionOptions(), null); }
        public PromptSelectionResult GetSelection(SelectionFilter filter) { return GetSelection(new PromptSelectionOptions(), filter); }
        public PromptSelectionResult GetSelection(PromptSelectionOptions o, SelectionFilter filter)
        {
            var chosen = new List<ObjectId>();
            while (true)
            {
                var line = Ask((o.MessageForAdding ?? "Select objects") + ": ");
                if (IsCancel(line)) return new PromptSelectionResult(PromptStatus.Cancel, null);
                if (line.Length == 0) break;
                var found = new List<Entity>();
                var parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Point3d a, b;
                if (string.Equals(line, "ALL", StringComparison.OrdinalIgnoreCase)) found.AddRange(SpaceEntities());
                else if (parts.Length == 3 && TryParsePoint(parts[1], out a) && TryParsePoint(parts[2], out b)
                    && (parts[0].Equals("W", StringComparison.OrdinalIgnoreCase) || parts[0].Equals("C", StringComparison.OrdinalIgnoreCase)))
                {
                    bool crossing = parts[0].Equals("C", StringComparison.OrdinalIgnoreCase);
                    double x0 = Math.Min(a.X, b.X), x1 = Math.Max(a.X, b.X), y0 = Math.Min(a.Y, b.Y), y1 = Math.Max(a.Y, b.Y);
                    foreach (var e in SpaceEntities())
                    {
                        Extents3d ext;
                        try { ext = e.GeometricExtents; } catch (Runtime.Exception) { continue; }
                        bool inside = ext.MinPoint.X >= x0 && ext.MaxPoint.X <= x1 && ext.MinPoint.Y >= y0 && ext.MaxPoint.Y <= y1;
                        bool touches = ext.MaxPoint.X >= x0 && ext.MinPoint.X <= x1 && ext.MaxPoint.Y >= y0 && ext.MinPoint.Y <= y1;
                        if (inside || (crossing && touches)) found.Add(e);
                    }
                }
                else if (TryParsePoint(line, out a)) found.AddRange(EntitiesAt(a).Take(1));
                else { Output.WriteLine("Invalid selection."); continue; }
                foreach (var e in found)
                    if ((filter == null || filter.Accepts(e)) && !chosen.Contains(e.ObjectId)) chosen.Add(e.ObjectId);
                Output.WriteLine(found.Count + " found");
                if (o.SingleOnly && chosen.Count > 0) break;
            }
            return chosen.Count == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(chosen));
        }

        public PromptSelectionResult SelectAll(SelectionFilter filter)
        {
            var ids = SpaceEntities().Where(e => filter == null || filter.Accepts(e)).Select(e => e.ObjectId).ToList();
            return ids.Count == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
        }

        public PromptSelectionResult SelectImplied()
        {
            var live = implied.Where(id => id.IsValid && !id.IsErased).ToArray();
            return live.Length == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(live));
        }

        public void SetImpliedSelection(ObjectId[] selectedObjects) { implied = selectedObjects ?? new ObjectId[0]; }
        public void SetImpliedSelection(SelectionSet selectionSet) { implied = selectionSet == null ? new ObjectId[0] : selectionSet.GetObjectIds(); }

        /// <summary>Reads the drag point (or keyword), lets the jig sample it, and shows the jig's entity there.</summary>
        public PromptResult Drag(Jig jig)
        {
            var prompts = new JigPrompts(this);
            // The sampler runs only once, on a single typed answer, whereas AutoCAD's Drag calls
            // Sampler again on each cursor move until the user picks, enters a keyword or cancels.
            var status = jig.Sampler(prompts);
            var last = prompts.Last;
            if (last == null || status == SamplerStatus.Cancel) return new PromptResult(PromptStatus.Cancel, null);
            if (last.Status == PromptStatus.OK) jig.Show();
            return new PromptResult(last.Status, last.StringResult);
        }

        public void WriteMessage(string message) { Output.Write(message); }
        /// <summary>The message formatted; the arguments the format has no slot for (a hidden string's token has none) are written after it.</summary>
        public void WriteMessage(string message, params object[] parameter)
        {
            if (parameter == null || parameter.Length == 0) { Output.Write(message); return; }
            var text = string.Format(CultureInfo.InvariantCulture, message, parameter);
            // Arguments with no placeholder in the message are appended after the text here,
            // whereas AutoCAD formats the message as string.Format does, which leaves such
            // arguments out.
            for (int i = 0; i < parameter.Length; i++)
                if (!System.Text.RegularExpressions.Regex.IsMatch(message, @"\{" + i + "[,:}]")) text += " " + Convert.ToString(parameter[i], CultureInfo.InvariantCulture);
            Output.Write(text);
        }

        /// <summary>
        /// Empty in this stub, whereas AutoCAD's Regen regenerates the drawing display.
        /// </summary>
        public void Regen() { }
    }
}
