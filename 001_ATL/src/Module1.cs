// Native side of the TBalon entity wrapped by Braviro.Rebar.Balon (and of AcString), written in C#
// because the native module is missing. Each native object's data lives in a table keyed by its address.
using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

/// <summary>
/// Keeps each balloon's data in a table keyed by its address. The entity wrapper's accessors call
/// the short-named methods here, which read or write one field of that entry or derive lengths and
/// spacing from the stored texts.
/// </summary>
internal static unsafe class Module1
{
    /// <summary>
    /// Per-balloon data with its defaults. The derived AvLen and TotLen keep their stored values
    /// until nz recomputes them.
    /// </summary>
    internal sealed class BalonState
    {
        /// <summary>
        /// These defaults give a new balloon scale 1, radius 5 and number text height 2.5, so mh
        /// places its label 10 units from the centre.
        /// </summary>
        public double Scale = 1, Rotation, BalonRadius = 5, PozTxtHt = 2.5, Cmf = 1, Uf = 1, AvLen, TotLen;
        public int PozNo, Qty = 1;
        /// <summary>
        /// RevNo and RevDate copy the module's NewRevNo and NewRevDate when the state object is
        /// built, so SetNewRevision only affects states created afterwards; QtyRep starts at 1.
        /// </summary>
        public uint BenzerAdet, Dia, QtyRep = 1, Y1Fac, Y2Fac, RevNo = NewRevNo, LblType;
        public long ChildId1, ChildId2, ChildId3, ChildId4, ChildId5, ChildGap, TotalId, RevDate = NewRevDate;
        public bool InUpdate, IsGapDim, ShowLbl = true, UseDemIsmi, UseGreyOut, ShowTotal, InclBom = true;
        /// <summary>
        /// One multiplier and one text per leg, eight of each, matching the indexes In accepts.
        /// </summary>
        public readonly int[] GonFac = new int[8];
        public readonly string[] GonTxt = { "", "", "", "", "", "", "", "" };
        public string Y1Txt = "", Y2Txt = "", AraText = "", AraTxtEx = "", Not = "", PozType = "", QtyText = "", RevNote = NewRevNote, DemIsmi = "";
        public string Code = "", ParentCode = "", Sistem = "", PozBalLay = "", PozNumLay = "", PozTxtLay = "", GreyOutLay = "", DemIsmiLay = "", AvLenT = "";
        /// <summary>Offset of the name label from its default place; ResetNamePosition zeroes it.</summary>
        public Vector3d NameOffset;
    }

    /// <summary>
    /// The module's settings (its setSignBalon and BalSetRevision): the diameter sign format the
    /// labels use, and the revision that new balloons take.
    /// </summary>
    internal static int Sign;
    internal static uint NewRevNo;
    internal static long NewRevDate;
    internal static string NewRevNote = "";

    /// <summary>
    /// Both tables are locked only while an entry is looked up, added or removed; a state returned
    /// by S is then read and written without the lock.
    /// </summary>
    static readonly Dictionary<IntPtr, BalonState> balons = new Dictionary<IntPtr, BalonState>();
    /// <summary>
    /// String values for AcString addresses; ns copies an entry and rm drops one.
    /// </summary>
    static readonly Dictionary<IntPtr, string> strings = new Dictionary<IntPtr, string>();

    /// <summary>The state of a native TBalon, created with the defaults on first use.</summary>
    internal static BalonState S(TBalon* p)
    {
        // Under the lock, two callers asking for the same new address get the same state object.
        lock (balons)
        {
            BalonState s;
            // An address seen for the first time gets fresh defaults, so a getter on an unknown
            // balloon returns the default value instead of failing.
            if (!balons.TryGetValue((IntPtr)p, out s))
            {
                balons[(IntPtr)p] = s = new BalonState();
            }
            return s;
        }
    }

    internal static TBalon* NewTBalon()
    {
        // The address is used only as a key, and assigning it replaces any state already stored
        // under it.
        TBalon* p = (TBalon*)DisposableWrapper.NewAddress().ToPointer();
        lock (balons)
        {
            balons[(IntPtr)p] = new BalonState();
        }
        return p;
    }

    /// <summary>"a" gives a..a, "a-b" gives a..b; an empty or unparsable text gives 0..0.</summary>
    static void Range(string text, out double min, out double max)
    {
        // Both outputs start at zero, so the early return and any failed parse yield 0..0.
        min = max = 0;
        string t = (text ?? "").Trim();
        if (t.Length == 0)
        {
            return;
        }
        // The search starts at index 1, so a leading minus sign stays the number's sign: "-5"
        // gives -5..-5, while "230-270" splits at index 3 into 230..270.
        int dash = t.IndexOf('-', 1);
        double a, b;
        // Both halves must parse or the outputs stay 0. Without a dash the whole text is parsed
        // twice, so min equals max.
        if (dash < 0 ? Num(t, out a) && Num(t, out b) : Num(t.Substring(0, dash), out a) && Num(t.Substring(dash + 1), out b))
        {
            min = a;
            max = b;
        }
    }

    static bool Num(string s, out double v)
    {
        // The invariant culture makes '.' the decimal point whatever the machine's settings, so
        // "2,5" does not parse as 2.5.
        return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
    }

    static double Min(string text)
    {
        double min, max;
        Range(text, out min, out max);
        return min;
    }

    static double Max(string text)
    {
        double min, max;
        Range(text, out min, out max);
        return max;
    }

    static double Boy(string text)
    {
        double min, max;
        Range(text, out min, out max);
        // The midpoint of the range: "230-270" gives 250, a single value gives itself and
        // unparsable text gives 0.
        return (min + max) / 2;
    }

    /// <summary>
    /// Leg indexes run from 0 to 7; outside this range the leg accessors return 0 or empty text and
    /// ignore writes.
    /// </summary>
    static bool In(int i) => i >= 0 && i < 8;

    /// <summary>
    /// Each pair reads or writes one field of the state, creating default state for an address not
    /// seen before.
    /// </summary>
    internal static double sh(TBalon* p) => S(p).Scale;
    internal static void sg(TBalon* p, double v) => S(p).Scale = v;
    internal static double sf(TBalon* p) => S(p).Rotation;
    internal static void se(TBalon* p, double v) => S(p).Rotation = v;
    internal static double sd(TBalon* p) => S(p).BalonRadius;
    internal static void sc(TBalon* p, double v) => S(p).BalonRadius = v;
    internal static double sb(TBalon* p) => S(p).PozTxtHt;
    internal static void sa(TBalon* p, double v) => S(p).PozTxtHt = v;
    internal static int rz(TBalon* p) => S(p).PozNo;
    internal static void ry(TBalon* p, int v) => S(p).PozNo = v;
    internal static uint rx(TBalon* p) => S(p).BenzerAdet;
    internal static void rw(TBalon* p, uint v) => S(p).BenzerAdet = v;
    internal static uint rv(TBalon* p) => S(p).Dia;
    internal static void ru(TBalon* p, uint v) => S(p).Dia = v;

    /// <summary>BkmSay: the number of legs whose text gives a length above zero.</summary>
    internal static uint rt(TBalon* p)
    {
        uint n = 0;
        foreach (string t in S(p).GonTxt)
        {
            // Only a positive midpoint counts: "0-10" (midpoint 5) counts, while an empty leg or
            // "-5" does not.
            if (Boy(t) > 0)
            {
                n++;
            }
        }
        return n;
    }

    internal static int rs(TBalon* p) => S(p).Qty;
    internal static void rr(TBalon* p, int v) => S(p).Qty = v;
    internal static uint rq(TBalon* p) => S(p).QtyRep;
    internal static void rp(TBalon* p, uint v) => S(p).QtyRep = v;

    /// <summary>Ara: the number after the last '/' of the spacing text ("ƒ16/20" gives 20), else the whole text, else 0.</summary>
    internal static double rk(TBalon* p)
    {
        string t = S(p).AraText ?? "";
        double v;
        // LastIndexOf returns -1 when there is no '/', so the substring starts at 0 and the whole
        // text is parsed. A text that does not read as one number, such as "15-25", gives 0.
        return Num(t.Substring(t.LastIndexOf('/') + 1), out v) ? v : 0;
    }

    internal static long rf(TBalon* p) => S(p).ChildId1;
    internal static void re(TBalon* p, long v) => S(p).ChildId1 = v;
    internal static long rd(TBalon* p) => S(p).ChildId2;
    internal static void rc(TBalon* p, long v) => S(p).ChildId2 = v;
    internal static long rb(TBalon* p) => S(p).ChildId3;
    internal static void ra(TBalon* p, long v) => S(p).ChildId3 = v;
    internal static long qz(TBalon* p) => S(p).ChildId4;
    internal static void qy(TBalon* p, long v) => S(p).ChildId4 = v;
    internal static long qx(TBalon* p) => S(p).ChildId5;
    internal static void qw(TBalon* p, long v) => S(p).ChildId5 = v;
    internal static long qv(TBalon* p) => S(p).ChildGap;
    internal static void qu(TBalon* p, long v) => S(p).ChildGap = v;
    internal static long qt(TBalon* p) => S(p).TotalId;
    internal static void qs(TBalon* p, long v) => S(p).TotalId = v;

    /// <summary>
    /// Leg length, upper bound and lower bound are reparsed from the leg's text on every call
    /// instead of being stored.
    /// </summary>
    internal static double qr(TBalon* p, int i) => In(i) ? Boy(S(p).GonTxt[i]) : 0;
    internal static int qq(TBalon* p, int i) => In(i) ? S(p).GonFac[i] : 0;

    internal static void qp(TBalon* p, int i, int v)
    {
        if (In(i))
        {
            S(p).GonFac[i] = v;
        }
    }

    internal static double qo(TBalon* p, int i) => In(i) ? Max(S(p).GonTxt[i]) : 0;
    internal static double qn(TBalon* p, int i) => In(i) ? Min(S(p).GonTxt[i]) : 0;

    /// <summary>
    /// The two extra lengths are derived from their texts the same way as the legs.
    /// </summary>
    internal static double qm(TBalon* p) => Boy(S(p).Y1Txt);
    internal static double ql(TBalon* p) => Min(S(p).Y1Txt);
    internal static double qk(TBalon* p) => Max(S(p).Y1Txt);
    internal static uint qj(TBalon* p) => S(p).Y1Fac;
    internal static void qi(TBalon* p, uint v) => S(p).Y1Fac = v;
    internal static double qf(TBalon* p) => Boy(S(p).Y2Txt);
    internal static double qe(TBalon* p) => Min(S(p).Y2Txt);
    internal static double qd(TBalon* p) => Max(S(p).Y2Txt);
    internal static uint qc(TBalon* p) => S(p).Y2Fac;
    internal static void qb(TBalon* p, uint v) => S(p).Y2Fac = v;

    /// <summary>
    /// These return the values stored by the last nz call; changing texts, factors or quantities
    /// does not update them by itself.
    /// </summary>
    internal static double py(TBalon* p) => S(p).AvLen;
    internal static double px(TBalon* p) => S(p).TotLen;
    internal static uint pp(TBalon* p) => S(p).RevNo;
    internal static void po(TBalon* p, uint v) => S(p).RevNo = v;
    internal static long pn(TBalon* p) => S(p).RevDate;
    internal static void pm(TBalon* p, long v) => S(p).RevDate = v;
    internal static uint pj(TBalon* p) => S(p).LblType;
    internal static void pi(TBalon* p, uint v) => S(p).LblType = v;

    internal static bool ok(TBalon* p) => S(p).InUpdate;
    internal static void oj(TBalon* p, bool v) => S(p).InUpdate = v;
    internal static bool oi(TBalon* p) => S(p).IsGapDim;
    internal static void oh(TBalon* p, bool v) => S(p).IsGapDim = v;
    internal static bool og(TBalon* p) => S(p).ShowLbl;
    internal static void of(TBalon* p, bool v) => S(p).ShowLbl = v;
    internal static bool oe(TBalon* p) => S(p).UseDemIsmi;
    internal static void od(TBalon* p, bool v) => S(p).UseDemIsmi = v;
    internal static bool oc(TBalon* p) => S(p).UseGreyOut;
    internal static void ob(TBalon* p, bool v) => S(p).UseGreyOut = v;

    /// <summary>
    /// Clears the label offset, so the name label goes back to the place mh computes by default.
    /// </summary>
    internal static void oa(TBalon* p) => S(p).NameOffset = new Vector3d(0, 0, 0);

    /// <summary>
    /// recalculateLen: AvLen = Σ GonFac(i) × GonBoy(i) + Y1Fac × Y1Boy + Y2Fac × Y2Boy, the average bar
    /// length; TotLen = AvLen × Qty × max(QtyRep, 1).
    /// </summary>
    internal static void nz(TBalon* p)
    {
        BalonState s = S(p);
        // Example: legs "250" and "230-270" with factors 1 and 1, Y factors 0, Qty 4 and QtyRep 0
        // give AvLen 500 and TotLen 500 × 4 × 1 = 2000, because QtyRep 0 counts as 1.
        double len = s.Y1Fac * Boy(s.Y1Txt) + s.Y2Fac * Boy(s.Y2Txt);
        for (int i = 0; i < 8; i++)
        {
            // Legs with factor 0 or with unparsable text add nothing.
            len += s.GonFac[i] * Boy(s.GonTxt[i]);
        }
        s.AvLen = len;
        s.TotLen = len * s.Qty * Math.Max(s.QtyRep, 1u);
    }

    internal static bool ny(TBalon* p) => S(p).ShowTotal;
    internal static void nx(TBalon* p, bool v) => S(p).ShowTotal = v;
    internal static bool nw(TBalon* p) => S(p).InclBom;
    internal static void nv(TBalon* p, bool v) => S(p).InclBom = v;
    internal static void nu(TBalon* p, double v) => S(p).Cmf = v;
    internal static void nt(TBalon* p, double v) => S(p).Uf = v;

    internal static string nr(TBalon* p) => S(p).Y1Txt;
    /// <summary>
    /// Each text setter stores null as empty text.
    /// </summary>
    internal static void nq(TBalon* p, string v) => S(p).Y1Txt = v ?? "";
    internal static string np(TBalon* p) => S(p).Y2Txt;
    internal static void no(TBalon* p, string v) => S(p).Y2Txt = v ?? "";
    internal static string nn(TBalon* p) => S(p).AraText;
    internal static void nm(TBalon* p, string v) => S(p).AraText = v ?? "";
    internal static string nl(TBalon* p) => S(p).AraTxtEx;
    internal static void nk(TBalon* p, string v) => S(p).AraTxtEx = v ?? "";
    internal static string nj(TBalon* p, int i) => In(i) ? S(p).GonTxt[i] : "";

    internal static void ni(TBalon* p, int i, string v)
    {
        if (In(i))
        {
            S(p).GonTxt[i] = v ?? "";
        }
    }

    internal static string nh(TBalon* p) => S(p).Not;
    internal static void ng(TBalon* p, string v) => S(p).Not = v ?? "";
    internal static string nf(TBalon* p) => S(p).PozType;
    internal static void ne(TBalon* p, string v) => S(p).PozType = v ?? "";
    internal static string nd(TBalon* p) => S(p).QtyText;
    internal static void nc(TBalon* p, string v) => S(p).QtyText = v ?? "";
    internal static string nb(TBalon* p) => S(p).RevNote;
    internal static void na(TBalon* p, string v) => S(p).RevNote = v ?? "";
    internal static string mz(TBalon* p) => S(p).DemIsmi;
    internal static void my(TBalon* p, string v) => S(p).DemIsmi = v ?? "";
    internal static string mx(TBalon* p) => S(p).Code;
    internal static void mw(TBalon* p, string v) => S(p).Code = v ?? "";
    internal static string mv(TBalon* p) => S(p).ParentCode;
    internal static void mu(TBalon* p, string v) => S(p).ParentCode = v ?? "";
    internal static string mt(TBalon* p) => S(p).Sistem;
    internal static void ms(TBalon* p, string v) => S(p).Sistem = v ?? "";
    internal static string mr(TBalon* p) => S(p).PozBalLay;
    internal static void mq(TBalon* p, string v) => S(p).PozBalLay = v ?? "";
    internal static string mp(TBalon* p) => S(p).PozNumLay;
    internal static void mo(TBalon* p, string v) => S(p).PozNumLay = v ?? "";
    internal static string mn(TBalon* p) => S(p).PozTxtLay;
    internal static void mm(TBalon* p, string v) => S(p).PozTxtLay = v ?? "";
    internal static string ml(TBalon* p) => S(p).GreyOutLay;
    internal static void mk(TBalon* p, string v) => S(p).GreyOutLay = v ?? "";
    internal static string mj(TBalon* p) => S(p).DemIsmiLay;
    internal static void mi(TBalon* p, string v) => S(p).DemIsmiLay = v ?? "";
    internal static string mg(TBalon* p) => S(p).AvLenT;
    internal static void mf(TBalon* p, string v) => S(p).AvLenT = v ?? "";

    /// <summary>
    /// LblMidPt: the middle of the name label, which stands beside the balloon two radii from the
    /// centre along its rotation, moved by the label's own offset (see oa).
    /// </summary>
    internal static Point3d mh(TBalon* p, Point3d center)
    {
        BalonState s = S(p);
        // Two radii times the balloon's scale: with radius 5, scale 1 and rotation 0, the label
        // middle lies 10 units along X from the centre, plus NameOffset.
        double r = 2 * s.BalonRadius * s.Scale;
        return center + new Vector3d(r * Math.Cos(s.Rotation), r * Math.Sin(s.Rotation), 0) + s.NameOffset;
    }

    internal static void ns(AcString* p, AcString* t)
    {
        lock (strings)
        {
            string s;
            // Copying from an address with no stored text removes the target's entry instead of
            // keeping its old value.
            if (strings.TryGetValue((IntPtr)t, out s))
            {
                strings[(IntPtr)p] = s;
            }
            else
            {
                strings.Remove((IntPtr)p);
            }
        }
    }

    internal static void rm(AcString* p)
    {
        lock (strings)
        {
            strings.Remove((IntPtr)p);
        }
    }
}
