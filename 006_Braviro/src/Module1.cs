// Native side of the TRebar entity (the data and logic behind Braviro.Rebar.Donati), written in C#
// because the native module is missing.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

/// <summary>Native rebar entity; only its address is used.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct TRebar
{
    /// <summary>
    /// The field only gives the struct its eight-byte size; no shown code reads it, since the
    /// struct's address is the key.
    /// </summary>
    private long _data;
}

/// <summary>
/// Keeps each native object's data, keyed by its address and created on first use. Derived values
/// are read from the polyline the object is.
/// </summary>
internal static unsafe class Module1
{
    /// <summary>Version of the entity data format.</summary>
    private const int Version = 1;

    /// <summary>
    /// One object's stored values; the field initializers are its defaults, applied when S creates
    /// the entry, so the module settings in effect at that moment are copied in.
    /// </summary>
    private sealed class Bar
    {
        /// <summary>
        /// Qty and QtyRep start at 1 and RevNo copies NewRevNo at creation; a later change of
        /// NewRevNo leaves existing entries as they are.
        /// </summary>
        public uint PozNo, Dia, Qty = 1, QtyRep = 1, LblType, AraOku, DemType, PozLblLev, Type, BenzerAdet, BkmSay, DrawingRole, StrRole, RevNo = NewRevNo;
        /// <summary>
        /// These signed values start at 0.
        /// </summary>
        public int QtyDec, LblFlipY, PozLblPos;
        /// <summary>Null until set: then derived from the geometry.</summary>
        public double? TotLen, AvLen;
        /// <summary>
        /// Cmf copies NewCmf at creation, DbTextHt starts at 2.5, and dbUnitFactor, LinearFactor
        /// and PozScl start at 1.
        /// </summary>
        public double MaxLen, Cmf = NewCmf, DbTextHt = 2.5, dbUnitFactor = 1, LinearFactor = 1, PozScl = 1, Ara, AraMin, AraMax;
        /// <summary>
        /// Slots 0 to 7 belong to legs B1 to B8: value, maximum and minimum, all 0 at first.
        /// </summary>
        public readonly double[] B = new double[8], BMax = new double[8], BMin = new double[8];
        /// <summary>
        /// One unsigned value per leg, same indexing as B, starting at 0.
        /// </summary>
        public readonly uint[] BF = new uint[8];
        /// <summary>
        /// InclBom and UsePozLabel start true; every other flag starts false.
        /// </summary>
        public bool ShowTotal, PinLabel, InclBom = true, IsEtriye, UseDbText, UseBalon, InUpdate, IsPropEntry, UseDemIsmi, ShowDonati, IsGap, MaxLenWarning, UsePozLabel = true, UseStaticPositioning;
        /// <summary>
        /// Five child values, read and written one slot each by the lv to lm pairs, all 0 at first.
        /// </summary>
        public readonly long[] Child = new long[5];
        public long ChildGap, RevDate = NewRevDate, PozDate;
        /// <summary>
        /// Strings start empty; RevNote copies NewRevNote at creation.
        /// </summary>
        public string PozType = "", AvLenT = "", DemIsmi = "", Note = "", GapTex = "", GapExText = "", QtyT = "", Code = "", ParentCode = "", Sistem = "", RevNote = NewRevNote;
        public string GreyOutLay = "", PozNoLay = "", DbTextlayer = "", PozTxtLay = "", PozBalLay = "", CizgiLay = "";
        /// <summary>Texts of the legs B1 to B8.</summary>
        public readonly string[] BT = { "", "", "", "", "", "", "", "" };
        /// <summary>
        /// All four offsets start as the zero vector; lb, la, kz and ky reset them to zero, and jq
        /// adds LabelOfs to the label point.
        /// </summary>
        public Vector2d LabelOfs, LenOfs, NameOfs, GonyeOfs;
    }

    /// <summary>
    /// The module's settings (its setCMF, setSign and DntSetRevision): the unit factor and the
    /// revision that new bars take, and the diameter sign format the labels use.
    /// </summary>
    internal static double NewCmf = 1;
    /// <summary>
    /// Read and written through Donati.Sign; 0 until set.
    /// </summary>
    internal static int Sign;
    /// <summary>
    /// NewRevNo, NewRevDate and NewRevNote only reach Bar entries created after they are set,
    /// because the Bar initializers read them once.
    /// </summary>
    internal static uint NewRevNo;
    internal static long NewRevDate;
    internal static string NewRevNote = "";

    /// <summary>
    /// Keyed by the native object's address; S locks on this dictionary for every lookup and
    /// insert.
    /// </summary>
    private static readonly Dictionary<IntPtr, Bar> bars = new Dictionary<IntPtr, Bar>();
    /// <summary>
    /// Keyed by an AcString's address; kw and tc lock on this dictionary before reading or changing
    /// it.
    /// </summary>
    private static readonly Dictionary<IntPtr, string> texts = new Dictionary<IntPtr, string>();

    /// <summary>
    /// Every accessor goes through here, so even reading a property of a new address creates its
    /// default entry.
    /// </summary>
    private static Bar S(TRebar* p)
    {
        // The lock makes lookup and insert one step, so two threads asking for the same new
        // address get one shared Bar.
        lock (bars)
        {
            Bar s;
            // The chained assignment stores the new Bar and keeps it in s, so the caller gets the
            // very instance that was stored.
            if (!bars.TryGetValue((IntPtr)p, out s)) bars[(IntPtr)p] = s = new Bar();
            return s;
        }
    }

    /// <summary>
    /// Takes an address from DisposableWrapper.NewAddress and registers its entry at once.
    /// </summary>
    internal static TRebar* NewTRebar()
    {
        var p = (TRebar*)Autodesk.AutoCAD.Runtime.DisposableWrapper.NewAddress().ToPointer();
        // Creating the entry here fixes the defaults, including NewCmf and the revision, at
        // creation rather than at the first property access.
        S(p);
        return p;
    }

    /// <summary>The polyline the native object is, or null when it has no live wrapper.</summary>
    private static Polyline Geo(TRebar* p) { return Autodesk.AutoCAD.Runtime.RXObject.Create((IntPtr)p, false) as Polyline; }

    /// <summary>
    /// Segment count: 0 for no polyline or fewer than two vertices, n for a closed one since its
    /// last vertex joins the first, n - 1 otherwise; four vertices give 3 open and 4 closed.
    /// </summary>
    private static int Segs(Polyline pl)
    {
        int n = pl == null ? 0 : pl.NumberOfVertices;
        // The n < 2 test comes first, so a null polyline, whose n is 0, never reaches pl.Closed.
        return n < 2 ? 0 : pl.Closed ? n : n - 1;
    }

    /// <summary>Segment i as a line or an arc; null out of range or for a degenerate segment.</summary>
    private static Curve2d Seg(TRebar* p, uint i)
    {
        var pl = Geo(p);
        // Segs gives 0 for a null polyline and i is unsigned, so i >= 0 returns here before pl is
        // used.
        if (i >= Segs(pl)) return null;
        // Segment types other than Line and Arc, such as Coincident, Point and Empty, yield null,
        // which callers read as a zero-length or missing segment.
        switch (pl.GetSegmentType((int)i))
        {
            case SegmentType.Line: return pl.GetLineSegment2dAt((int)i);
            case SegmentType.Arc: return pl.GetArcSegment2dAt((int)i);
            default: return null;
        }
    }

    /// <summary>
    /// Extents of the polyline, or null so that st and ss can report 0 without reading
    /// GeometricExtents.
    /// </summary>
    private static Extents3d? Ext(TRebar* p)
    {
        var pl = Geo(p);
        // A polyline with no vertex is treated like a missing one.
        return pl == null || pl.NumberOfVertices == 0 ? (Extents3d?)null : pl.GeometricExtents;
    }

    /// <summary>
    /// From here on, each pair reads and writes one field of p's entry; a setter on an unseen
    /// address first creates the entry with its defaults.
    /// </summary>
    internal static uint to(TRebar* p) { return S(p).PozNo; }
    internal static void tn(TRebar* p, uint v) { S(p).PozNo = v; }
    internal static uint tm(TRebar* p) { return S(p).Dia; }
    internal static void tl(TRebar* p, uint v) { S(p).Dia = v; }
    /// <summary>
    /// Qty starts at 1; ta multiplies by it, so a Qty of 0 makes the derived total 0.
    /// </summary>
    internal static uint tk(TRebar* p) { return S(p).Qty; }
    internal static void tj(TRebar* p, uint v) { S(p).Qty = v; }
    internal static int ti(TRebar* p) { return S(p).QtyDec; }
    internal static void th(TRebar* p, int v) { S(p).QtyDec = v; }
    /// <summary>
    /// tf can store 0, but ta counts a QtyRep of 0 as 1.
    /// </summary>
    internal static uint tg(TRebar* p) { return S(p).QtyRep; }
    internal static void tf(TRebar* p, uint v) { S(p).QtyRep = v; }
    /// <summary>
    /// Total length: TotLen once sz has set it, otherwise the average length times Qty times
    /// QtyRep, with QtyRep of at least 1; AvLen 250, Qty 4 and QtyRep 0 give 250 × 4 × 1 = 1000.
    /// </summary>
    internal static double ta(TRebar* p) { var s = S(p); return s.TotLen ?? sv(p) * s.Qty * Math.Max(s.QtyRep, 1u); }
    internal static void sz(TRebar* p, double v) { S(p).TotLen = v; }
    internal static void sy(TRebar* p, double v) { S(p).MaxLen = v; }
    /// <summary>
    /// Cmf starts from NewCmf as it stood when the entry was created.
    /// </summary>
    internal static double sx(TRebar* p) { return S(p).Cmf; }
    internal static void sw(TRebar* p, double v) { S(p).Cmf = v; }
    /// <summary>
    /// Average length: AvLen once su has set it, else the polyline's Length, else 0 without
    /// geometry.
    /// </summary>
    internal static double sv(TRebar* p) { var pl = Geo(p); return S(p).AvLen ?? (pl == null ? 0 : pl.Length); }
    internal static void su(TRebar* p, double v) { S(p).AvLen = v; }
    /// <summary>
    /// Width as the X span of the extents; 0 without geometry or vertices.
    /// </summary>
    internal static double st(TRebar* p) { var e = Ext(p); return e == null ? 0 : e.Value.MaxPoint.X - e.Value.MinPoint.X; }
    /// <summary>
    /// Height as the Y span of the extents; 0 without geometry or vertices.
    /// </summary>
    internal static double ss(TRebar* p) { var e = Ext(p); return e == null ? 0 : e.Value.MaxPoint.Y - e.Value.MinPoint.Y; }
    /// <summary>
    /// Legs 0 to 6 each have four pairs in this order: value, maximum, minimum and the BF value.
    /// </summary>
    internal static double sp(TRebar* p) { return S(p).B[0]; }
    internal static void so(TRebar* p, double v) { S(p).B[0] = v; }
    internal static double sn(TRebar* p) { return S(p).BMax[0]; }
    internal static void sm(TRebar* p, double v) { S(p).BMax[0] = v; }
    internal static double sl(TRebar* p) { return S(p).BMin[0]; }
    internal static void sk(TRebar* p, double v) { S(p).BMin[0] = v; }
    internal static uint sj(TRebar* p) { return S(p).BF[0]; }
    internal static void si(TRebar* p, uint v) { S(p).BF[0] = v; }
    internal static double sf(TRebar* p) { return S(p).B[1]; }
    internal static void se(TRebar* p, double v) { S(p).B[1] = v; }
    internal static double sd(TRebar* p) { return S(p).BMax[1]; }
    internal static void sc(TRebar* p, double v) { S(p).BMax[1] = v; }
    internal static double sb(TRebar* p) { return S(p).BMin[1]; }
    internal static void sa(TRebar* p, double v) { S(p).BMin[1] = v; }
    internal static uint rz(TRebar* p) { return S(p).BF[1]; }
    internal static void ry(TRebar* p, uint v) { S(p).BF[1] = v; }
    internal static double rv(TRebar* p) { return S(p).B[2]; }
    internal static void ru(TRebar* p, double v) { S(p).B[2] = v; }
    internal static double rt(TRebar* p) { return S(p).BMax[2]; }
    internal static void rs(TRebar* p, double v) { S(p).BMax[2] = v; }
    internal static double rr(TRebar* p) { return S(p).BMin[2]; }
    internal static void rq(TRebar* p, double v) { S(p).BMin[2] = v; }
    internal static uint rp(TRebar* p) { return S(p).BF[2]; }
    internal static void ro(TRebar* p, uint v) { S(p).BF[2] = v; }
    internal static double rl(TRebar* p) { return S(p).B[3]; }
    internal static void rk(TRebar* p, double v) { S(p).B[3] = v; }
    internal static double rj(TRebar* p) { return S(p).BMax[3]; }
    internal static void ri(TRebar* p, double v) { S(p).BMax[3] = v; }
    internal static double rh(TRebar* p) { return S(p).BMin[3]; }
    internal static void rg(TRebar* p, double v) { S(p).BMin[3] = v; }
    internal static uint rf(TRebar* p) { return S(p).BF[3]; }
    internal static void re(TRebar* p, uint v) { S(p).BF[3] = v; }
    internal static double rb(TRebar* p) { return S(p).B[4]; }
    internal static void ra(TRebar* p, double v) { S(p).B[4] = v; }
    internal static double qz(TRebar* p) { return S(p).BMax[4]; }
    internal static void qy(TRebar* p, double v) { S(p).BMax[4] = v; }
    internal static double qx(TRebar* p) { return S(p).BMin[4]; }
    internal static void qw(TRebar* p, double v) { S(p).BMin[4] = v; }
    internal static uint qv(TRebar* p) { return S(p).BF[4]; }
    internal static void qu(TRebar* p, uint v) { S(p).BF[4] = v; }
    internal static double qr(TRebar* p) { return S(p).B[5]; }
    internal static void qq(TRebar* p, double v) { S(p).B[5] = v; }
    internal static double qp(TRebar* p) { return S(p).BMax[5]; }
    internal static void qo(TRebar* p, double v) { S(p).BMax[5] = v; }
    internal static double qn(TRebar* p) { return S(p).BMin[5]; }
    internal static void qm(TRebar* p, double v) { S(p).BMin[5] = v; }
    internal static uint ql(TRebar* p) { return S(p).BF[5]; }
    internal static void qk(TRebar* p, uint v) { S(p).BF[5] = v; }
    internal static double qh(TRebar* p) { return S(p).B[6]; }
    internal static void qg(TRebar* p, double v) { S(p).B[6] = v; }
    internal static double qf(TRebar* p) { return S(p).BMax[6]; }
    internal static void qe(TRebar* p, double v) { S(p).BMax[6] = v; }
    internal static double qd(TRebar* p) { return S(p).BMin[6]; }
    internal static void qc(TRebar* p, double v) { S(p).BMin[6] = v; }
    internal static uint qb(TRebar* p) { return S(p).BF[6]; }
    internal static void qa(TRebar* p, uint v) { S(p).BF[6] = v; }
    internal static double px(TRebar* p) { return S(p).B[7]; }
    internal static void pw(TRebar* p, double v) { S(p).B[7] = v; }
    /// <summary>
    /// For leg 7 the minimum pair comes before the maximum pair, so pv and pu are BMin[7] and pt
    /// and ps are BMax[7].
    /// </summary>
    internal static double pv(TRebar* p) { return S(p).BMin[7]; }
    internal static void pu(TRebar* p, double v) { S(p).BMin[7] = v; }
    internal static double pt(TRebar* p) { return S(p).BMax[7]; }
    internal static void ps(TRebar* p, double v) { S(p).BMax[7] = v; }
    internal static uint pr(TRebar* p) { return S(p).BF[7]; }
    internal static void pq(TRebar* p, uint v) { S(p).BF[7] = v; }
    internal static uint pn(TRebar* p) { return S(p).LblType; }
    internal static void pm(TRebar* p, uint v) { S(p).LblType = v; }
    internal static uint pl(TRebar* p) { return S(p).AraOku; }
    internal static void pk(TRebar* p, uint v) { S(p).AraOku = v; }
    internal static bool pj(TRebar* p) { return S(p).ShowTotal; }
    internal static void pi(TRebar* p, bool v) { S(p).ShowTotal = v; }
    internal static bool ph(TRebar* p) { return S(p).PinLabel; }
    internal static void pg(TRebar* p, bool v) { S(p).PinLabel = v; }
    internal static bool pf(TRebar* p) { return S(p).InclBom; }
    internal static void pe(TRebar* p, bool v) { S(p).InclBom = v; }
    internal static bool pd(TRebar* p) { return S(p).IsEtriye; }
    internal static void pc(TRebar* p, bool v) { S(p).IsEtriye = v; }
    internal static bool pb(TRebar* p) { return S(p).UseDbText; }
    internal static void pa(TRebar* p, bool v) { S(p).UseDbText = v; }
    internal static bool oz(TRebar* p) { return S(p).UseBalon; }
    internal static void oy(TRebar* p, bool v) { S(p).UseBalon = v; }
    /// <summary>
    /// InUpdate is a plain stored flag; these accessors do nothing else when it changes.
    /// </summary>
    internal static bool ox(TRebar* p) { return S(p).InUpdate; }
    internal static void ow(TRebar* p, bool v) { S(p).InUpdate = v; }
    internal static double ov(TRebar* p) { return S(p).DbTextHt; }
    internal static void ou(TRebar* p, double v) { S(p).DbTextHt = v; }
    internal static double ot(TRebar* p) { return S(p).dbUnitFactor; }
    internal static void os(TRebar* p, double v) { S(p).dbUnitFactor = v; }
    internal static double oq(TRebar* p) { return S(p).LinearFactor; }
    internal static void op(TRebar* p, double v) { S(p).LinearFactor = v; }
    internal static bool of(TRebar* p) { return S(p).IsPropEntry; }
    internal static void oe(TRebar* p, bool v) { S(p).IsPropEntry = v; }
    internal static bool od(TRebar* p) { return S(p).UseDemIsmi; }
    internal static void oc(TRebar* p, bool v) { S(p).UseDemIsmi = v; }
    internal static void ob(TRebar* p, bool v) { S(p).ShowDonati = v; }
    internal static bool oa(TRebar* p) { return S(p).IsGap; }
    internal static void nz(TRebar* p, bool v) { S(p).IsGap = v; }
    internal static bool ny(TRebar* p) { return S(p).MaxLenWarning; }
    internal static void nx(TRebar* p, bool v) { S(p).MaxLenWarning = v; }
    /// <summary>
    /// Length of segment Idx taken from the line or arc Seg returns; 0 when Seg gives null for an
    /// index out of range, missing geometry or a degenerate segment.
    /// </summary>
    internal static double nw(TRebar* p, uint Idx) { var c = Seg(p, Idx); return c is LineSegment2d ? ((LineSegment2d)c).Length : c is CircularArc2d ? ((CircularArc2d)c).Length : 0; }
    /// <summary>Direction of segment Idx from its start point to its end point, in radians in [0, 2π).</summary>
    internal static double nv(TRebar* p, uint Idx)
    {
        var c = Seg(p, Idx);
        // A missing segment also gives 0, the same as a segment pointing along +X, so the result
        // alone cannot tell them apart.
        if (c == null) return 0;
        var d = c.StartPoint.GetVectorTo(c.EndPoint);
        // Atan2 gives an angle in (-π, π]; a segment from (0,0) to (0,-1) gives -π/2 here.
        double a = Math.Atan2(d.Y, d.X);
        // Negative angles move into (π, 2π), so -π/2 becomes 3π/2.
        if (a < 0) a += 2 * Math.PI;
        // Adding 2π to a tiny negative angle can round to exactly 2π, which is folded to 0 to keep
        // the range half-open.
        return a < 2 * Math.PI ? a : 0;
    }
    /// <summary>
    /// UsePozLabel starts true for a new entry.
    /// </summary>
    internal static bool ns(TRebar* p) { return S(p).UsePozLabel; }
    internal static void nr(TRebar* p, bool v) { S(p).UsePozLabel = v; }
    internal static bool nq(TRebar* p) { return S(p).UseStaticPositioning; }
    internal static void np(TRebar* p, bool v) { S(p).UseStaticPositioning = v; }
    /// <summary>
    /// PozScl starts at 1.
    /// </summary>
    internal static double no(TRebar* p) { return S(p).PozScl; }
    internal static void nn(TRebar* p, double v) { S(p).PozScl = v; }
    internal static uint my(TRebar* p) { return S(p).DemType; }
    internal static void mx(TRebar* p, uint v) { S(p).DemType = v; }
    internal static double mw(TRebar* p) { return S(p).Ara; }
    internal static void mv(TRebar* p, double v) { S(p).Ara = v; }
    internal static double mu(TRebar* p) { return S(p).AraMin; }
    internal static void mt(TRebar* p, double v) { S(p).AraMin = v; }
    internal static double ms(TRebar* p) { return S(p).AraMax; }
    internal static void mr(TRebar* p, double v) { S(p).AraMax = v; }
    internal static uint mq(TRebar* p) { return S(p).PozLblLev; }
    internal static void mp(TRebar* p, uint v) { S(p).PozLblLev = v; }
    internal static int mo(TRebar* p) { return S(p).LblFlipY; }
    internal static void mn(TRebar* p, int v) { S(p).LblFlipY = v; }
    internal static int mm(TRebar* p) { return S(p).PozLblPos; }
    internal static void ml(TRebar* p, int v) { S(p).PozLblPos = v; }
    internal static uint mk(TRebar* p) { return S(p).Type; }
    internal static void mj(TRebar* p, uint v) { S(p).Type = v; }
    internal static uint mi(TRebar* p) { return S(p).BenzerAdet; }
    internal static void mh(TRebar* p, uint v) { S(p).BenzerAdet = v; }
    /// <summary>Segment count of the geometry, or the stored value while the bar has no segment.</summary>
    internal static uint mg(TRebar* p) { int n = Segs(Geo(p)); return n > 0 ? (uint)n : S(p).BkmSay; }
    /// <summary>
    /// The stored BkmSay only shows through mg while the geometry has no segment; once the polyline
    /// has segments their count wins.
    /// </summary>
    internal static void mf(TRebar* p, uint v) { S(p).BkmSay = v; }
    internal static uint lz(TRebar* p) { return S(p).DrawingRole; }
    internal static void ly(TRebar* p, uint v) { S(p).DrawingRole = v; }
    internal static uint lx(TRebar* p) { return S(p).StrRole; }
    internal static void lw(TRebar* p, uint v) { S(p).StrRole = v; }
    /// <summary>
    /// Each Child slot 0 to 4 has its own pair; the slots do not depend on each other.
    /// </summary>
    internal static long lv(TRebar* p) { return S(p).Child[0]; }
    internal static void lu(TRebar* p, long v) { S(p).Child[0] = v; }
    internal static long lt(TRebar* p) { return S(p).Child[1]; }
    internal static void ls(TRebar* p, long v) { S(p).Child[1] = v; }
    internal static long lr(TRebar* p) { return S(p).Child[2]; }
    internal static void lq(TRebar* p, long v) { S(p).Child[2] = v; }
    internal static long lp(TRebar* p) { return S(p).Child[3]; }
    internal static void lo(TRebar* p, long v) { S(p).Child[3] = v; }
    internal static long ln(TRebar* p) { return S(p).Child[4]; }
    internal static void lm(TRebar* p, long v) { S(p).Child[4] = v; }
    internal static long ll(TRebar* p) { return S(p).ChildGap; }
    internal static void lk(TRebar* p, long v) { S(p).ChildGap = v; }
    /// <summary>
    /// RevNo starts from NewRevNo at entry creation; li changes it for this bar alone.
    /// </summary>
    internal static uint lj(TRebar* p) { return S(p).RevNo; }
    internal static void li(TRebar* p, uint v) { S(p).RevNo = v; }
    internal static long lh(TRebar* p) { return S(p).RevDate; }
    internal static void lg(TRebar* p, long v) { S(p).RevDate = v; }
    internal static long ld(TRebar* p) { return S(p).PozDate; }
    internal static void lc(TRebar* p, long v) { S(p).PozDate = v; }
    /// <summary>
    /// Resets LabelOfs to zero, so jq then puts the label text exactly on the point it picks on the
    /// geometry.
    /// </summary>
    internal static void lb(TRebar* p) { S(p).LabelOfs = default(Vector2d); }
    /// <summary>
    /// The next three reset LenOfs, NameOfs and GonyeOfs to the zero vector in the same way.
    /// </summary>
    internal static void la(TRebar* p) { S(p).LenOfs = default(Vector2d); }
    internal static void kz(TRebar* p) { S(p).NameOfs = default(Vector2d); }
    internal static void ky(TRebar* p) { S(p).GonyeOfs = default(Vector2d); }
    /// <summary>
    /// Returns the format constant for any p and does not call S, so it never creates an entry.
    /// </summary>
    internal static int kx(TRebar* p) { return Version; }
    /// <summary>
    /// The string pairs below return the stored text, and their setters store null as an empty
    /// string.
    /// </summary>
    internal static string kv(TRebar* p) { return S(p).PozType; }
    internal static void ku(TRebar* p, string v) { S(p).PozType = v ?? ""; }
    /// <summary>
    /// i must be 0 to 7; any other index throws IndexOutOfRangeException from the array.
    /// </summary>
    internal static string kt(TRebar* p, int i) { return S(p).BT[i]; }
    internal static void kr(TRebar* p, int i, string v) { S(p).BT[i] = v ?? ""; }
    internal static string kq(TRebar* p) { return S(p).AvLenT; }
    internal static void kp(TRebar* p, string v) { S(p).AvLenT = v ?? ""; }
    internal static string ko(TRebar* p) { return S(p).DemIsmi; }
    internal static void kn(TRebar* p, string v) { S(p).DemIsmi = v ?? ""; }
    internal static string km(TRebar* p) { return S(p).Note; }
    internal static void kl(TRebar* p, string v) { S(p).Note = v ?? ""; }
    internal static string kk(TRebar* p) { return S(p).GapTex; }
    internal static void kj(TRebar* p, string v) { S(p).GapTex = v ?? ""; }
    internal static string ki(TRebar* p) { return S(p).GapExText; }
    internal static void kh(TRebar* p, string v) { S(p).GapExText = v ?? ""; }
    internal static string kg(TRebar* p) { return S(p).QtyT; }
    internal static void kf(TRebar* p, string v) { S(p).QtyT = v ?? ""; }
    internal static string ke(TRebar* p) { return S(p).Code; }
    internal static void kd(TRebar* p, string v) { S(p).Code = v ?? ""; }
    internal static string kc(TRebar* p) { return S(p).ParentCode; }
    internal static void kb(TRebar* p, string v) { S(p).ParentCode = v ?? ""; }
    internal static string ka(TRebar* p) { return S(p).Sistem; }
    internal static void jz(TRebar* p, string v) { S(p).Sistem = v ?? ""; }
    internal static string jy(TRebar* p) { return S(p).RevNote; }
    internal static void jx(TRebar* p, string v) { S(p).RevNote = v ?? ""; }
    internal static string jw(TRebar* p) { return S(p).GreyOutLay; }
    internal static void jv(TRebar* p, string v) { S(p).GreyOutLay = v ?? ""; }
    internal static string ju(TRebar* p) { return S(p).PozNoLay; }
    internal static void jt(TRebar* p, string v) { S(p).PozNoLay = v ?? ""; }
    internal static string js(TRebar* p) { return S(p).DbTextlayer; }
    internal static void jr(TRebar* p, string v) { S(p).DbTextlayer = v ?? ""; }
    internal static string jp(TRebar* p) { return S(p).PozTxtLay; }
    internal static void jo(TRebar* p, string v) { S(p).PozTxtLay = v ?? ""; }
    internal static string jn(TRebar* p) { return S(p).PozBalLay; }
    internal static void jm(TRebar* p, string v) { S(p).PozBalLay = v ?? ""; }
    internal static string jl(TRebar* p) { return S(p).CizgiLay; }
    internal static void jk(TRebar* p, string v) { S(p).CizgiLay = v ?? ""; }
    /// <summary>
    /// Where the position label's text stands: the middle of the longest segment (the first of
    /// equal ones), moved by the label's offset; the offset alone while the bar has no segment.
    /// </summary>
    internal static Point3d jq(TRebar* p)
    {
        var pl = Geo(p);
        var ofs = S(p).LabelOfs;
        // best starts at -1 and len at -1, so the first segment wins even at length 0; the strict
        // > keeps the first of equal lengths, so lengths 300, 500 and 500 pick index 1.
        int n = Segs(pl), best = -1;
        double len = -1;
        for (int i = 0; i < n; i++)
        {
            // nw gives 0 for a degenerate segment, so such a segment can still become best when
            // every segment is degenerate.
            double l = nw(p, (uint)i);
            if (l > len) { len = l; best = i; }
        }
        // A degenerate best segment gives a null c here, which sends the next step to the vertex
        // branch.
        var c = best < 0 ? null : Seg(p, (uint)best);
        // A line uses its midpoint; an arc is evaluated at the mean of its StartAngle and
        // EndAngle.
        Point2d mid = c is LineSegment2d ? ((LineSegment2d)c).MidPoint
            : c is CircularArc2d ? ((CircularArc2d)c).EvaluatePoint((((CircularArc2d)c).StartAngle + ((CircularArc2d)c).EndAngle) / 2)
            : best < 0 ? Point2d.Origin : pl.GetPoint2dAt(best);
        // Z is the polyline's Elevation, or 0 without geometry; with no segment the point is
        // LabelOfs itself, because mid is the origin.
        return new Point3d(mid.X + ofs.X, mid.Y + ofs.Y, pl == null ? 0 : pl.Elevation);
    }

    /// <summary>
    /// Copies the text stored for source onto target, or removes target's text when source has
    /// none, so afterwards target matches source either way.
    /// </summary>
    internal static void kw(AcString* target, AcString* source)
    {
        lock (texts)
        {
            string t;
            // TryGetValue and the write happen under one lock, so no other thread can change
            // source's text between them.
            if (texts.TryGetValue((IntPtr)source, out t)) texts[(IntPtr)target] = t;
            else texts.Remove((IntPtr)target);
        }
    }
    /// <summary>
    /// Removes any text stored for target; an address with no text is left as it is.
    /// </summary>
    internal static void tc(AcString* target) { lock (texts) texts.Remove((IntPtr)target); }
    /// <summary>
    /// A null buffer is skipped; any other must come from Marshal.AllocHGlobal, as FreeHGlobal
    /// requires.
    /// </summary>
    internal static void ks(void* buffer) { if (buffer != null) Marshal.FreeHGlobal((IntPtr)buffer); }
}
