/*
 * Wraps a native AutoCAD entity of the class registered as TRebar in the managed Donati type.
 * Donati derives from Polyline, so it also carries Polyline members such as Area and Length. Every
 * Donati property takes the native pointer from GetImpObj and passes it to its own Module1 entry
 * point, so no bar value is cached on the managed side. The segment-length helpers and the two
 * comparison methods are built on those calls. The rest supplies interop support: native string
 * and buffer holders, a marshal context that disposes what it collected, exceptions for a failed
 * module load, a stack of handlers run on domain unload or process exit, and opaque fixed-size
 * native structs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Braviro
{
    namespace Rebar
    {
        [Autodesk.AutoCAD.Runtime.WrapperAttribute("TRebar")]
        public partial class Donati : Autodesk.AutoCAD.DatabaseServices.Polyline
        {
            /// <summary>
            /// Wraps an existing native object. bAutoDelete goes to the base wrapper, which uses it
            /// to decide whether disposing this instance also deletes the native object. The public
            /// constructor below passes true for a newly created object.
            /// </summary>
            internal unsafe Donati(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete) : base(unmanagedPointer, bAutoDelete) { }
            /// <summary>
            /// Creates a new native TRebar and wraps it; other parts call new Donati().
            /// </summary>
            public unsafe Donati() : this(new IntPtr(Module1.NewTRebar()), true) { }
            /// <summary>
            /// Reinterprets the base wrapper's pointer as TRebar*. Every property and method below
            /// calls this again on each use, so the managed side holds no copy of the pointer.
            /// </summary>
            internal unsafe TRebar* GetImpObj() { return (TRebar*)UnmanagedObject.ToPointer(); }

            /// <summary>
            /// Compares shape. Area and Length inherited from the polyline must each differ by no
            /// more than 0.1, and then the rounded longest and shortest segment lengths must match
            /// exactly. Example: areas 500.00 and 500.08 pass the first check, but lengths 300.0
            /// and 300.2 fail the second. A null Dnt2 throws NullReferenceException at the first
            /// access.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public bool IsEqualGeom(Donati Dnt2)
            {
                if (Math.Abs((this.Area - Dnt2.Area)) > 0.1)
                {
                    return false;
                }
                if (Math.Abs((this.Length - Dnt2.Length)) > 0.1)
                {
                    return false;
                }
                // Both extremes come from MaxSegLength and MinSegLength, so each side walks all of
                // its segments twice through native calls. Two bars with no segments both give Max
                // 0 and Min 30000, so they match here.
                if (((MaxSegLength == Dnt2.MaxSegLength) &&
                    (MinSegLength == Dnt2.MinSegLength)))
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Compares bar data rather than shape: BkmSay, PozType, Dia and AvLen must all be
            /// equal. They are checked in that order, and the first mismatch returns false. AvLen
            /// is a double compared exactly, without the 0.1 tolerance IsEqualGeom applies to Area
            /// and Length.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public bool IsEqualDont(Donati Dnt2)
            {
                if ((BkmSay != Dnt2.BkmSay))
                {
                    return false;
                }
                if ((PozType != Dnt2.PozType))
                {
                    return false;
                }
                if ((Dia != Dnt2.Dia))
                {
                    return false;
                }
                if ((AvLen != Dnt2.AvLen))
                {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Walks segments 0 to BkmSay-1 and keeps the largest length as an int, adding 0.1
            /// before truncating so a length just under a whole number rounds up. Example with
            /// 120.0, 249.95, 80.0: Temp goes 0 → 120 → 250 (249.95 + 0.1 = 250.05) and stays at
            /// 250. Returns 0 when BkmSay is 0 or no length is above 0.
            /// </summary>
            public int MaxSegLength { get { var a = default(int); var Temp = 0; a = 0; if ((0 < BkmSay))
                {
                    do
                    {
                        // The comparison uses the raw double against the rounded int Temp, and
                        // get_BarLenAt is called a second time for the assignment. Each call goes
                        // to the native object, and BkmSay is read again on every pass of the loop
                        // condition.
                        if ((get_BarLenAt((uint)a) > Temp))
                        {
                            Temp = (int)((get_BarLenAt((uint)a) + 0.1));
                        }
                        a = (a + 1);
                    }
                    while ((a < BkmSay));
                } return Temp; } }
            /// <summary>
            /// Same walk as MaxSegLength, but it keeps the smallest length with the same +0.1
            /// truncation. Temp starts at 30000, so 30000 is returned when BkmSay is 0 and also
            /// when every segment is 30000 or longer. Example with 120.0, 79.96, 200.0: Temp goes
            /// 30000 → 120 → 80 (79.96 + 0.1 = 80.06).
            /// </summary>
            public int MinSegLength { get { var a = default(int); var Temp = 30000; a = 0; if ((0 < BkmSay))
                {
                    do
                    {
                        if ((get_BarLenAt((uint)a) < Temp))
                        {
                            Temp = (int)((get_BarLenAt((uint)a) + 0.1));
                        }
                        a = (a + 1);
                    }
                    while ((a < BkmSay));
                } return Temp; } }
            /// <summary>
            /// Returns the index of the longest segment from the same walk. Here Temp keeps the
            /// length truncated without the +0.1, and only a strictly greater length moves R.
            /// Example with 100.0, 250.0, 250.0: R goes 0 → 1 and stays at 1, because the second
            /// 250 is not greater. Returns 0 when BkmSay is 0 or every length is 0 or less.
            /// </summary>
            public int MaxSegLengthIndex { get { var a = default(int); var Temp = default(int); var R = 0; a = 0; if ((0 < BkmSay))
                {
                    do
                    {
                        if ((get_BarLenAt((uint)a) > Temp))
                        {
                            Temp = (int)(get_BarLenAt((uint)a));
                            R = a;
                        }
                        a = (a + 1);
                    }
                    while ((a < BkmSay));
                } return R; } }
            /// <summary>
            /// From here to Versiyon each property is a thin forward. The getter and setter each
            /// call their own Module1 entry point with the native pointer, so values live only in
            /// the native object, and a get right after a set returns whatever the native side
            /// kept.
            /// </summary>
            public unsafe uint PozNo { get { return Module1.to(GetImpObj()); } set { Module1.tn(GetImpObj(), value); } }
            public unsafe uint Dia { get { return Module1.tm(GetImpObj()); } set { Module1.tl(GetImpObj(), value); } }
            public unsafe uint Qty { get { return Module1.tk(GetImpObj()); } set { Module1.tj(GetImpObj(), value); } }
            public unsafe int QtyDec { get { return Module1.ti(GetImpObj()); } set { Module1.th(GetImpObj(), value); } }
            public unsafe uint QtyRep { get { return Module1.tg(GetImpObj()); } set { Module1.tf(GetImpObj(), value); } }
            public unsafe double TotLen { get { return Module1.ta(GetImpObj()); } set { Module1.sz(GetImpObj(), value); } }
            /// <summary>
            /// MaxLen has only a setter, so managed code can write it but not read it back.
            /// </summary>
            public unsafe double MaxLen { set { Module1.sy(GetImpObj(), value); } }
            public unsafe double Cmf { get { return Module1.sx(GetImpObj()); } set { Module1.sw(GetImpObj(), value); } }
            public unsafe double AvLen { get { return Module1.sv(GetImpObj()); } set { Module1.su(GetImpObj(), value); } }
            /// <summary>
            /// MaxWd and MaxHt have only getters, so they are read-only from this side.
            /// </summary>
            public unsafe double MaxWd { get { return Module1.st(GetImpObj()); } }
            public unsafe double MaxHt { get { return Module1.ss(GetImpObj()); } }
            public unsafe double B1 { get { return Module1.sp(GetImpObj()); } set { Module1.so(GetImpObj(), value); } }
            public unsafe double B1max { get { return Module1.sn(GetImpObj()); } set { Module1.sm(GetImpObj(), value); } }
            public unsafe double B1min { get { return Module1.sl(GetImpObj()); } set { Module1.sk(GetImpObj(), value); } }
            public unsafe uint B1F { get { return Module1.sj(GetImpObj()); } set { Module1.si(GetImpObj(), value); } }
            public unsafe double B2 { get { return Module1.sf(GetImpObj()); } set { Module1.se(GetImpObj(), value); } }
            public unsafe double B2max { get { return Module1.sd(GetImpObj()); } set { Module1.sc(GetImpObj(), value); } }
            public unsafe double B2min { get { return Module1.sb(GetImpObj()); } set { Module1.sa(GetImpObj(), value); } }
            public unsafe uint B2F { get { return Module1.rz(GetImpObj()); } set { Module1.ry(GetImpObj(), value); } }
            public unsafe double B3 { get { return Module1.rv(GetImpObj()); } set { Module1.ru(GetImpObj(), value); } }
            public unsafe double B3max { get { return Module1.rt(GetImpObj()); } set { Module1.rs(GetImpObj(), value); } }
            public unsafe double B3min { get { return Module1.rr(GetImpObj()); } set { Module1.rq(GetImpObj(), value); } }
            public unsafe uint B3F { get { return Module1.rp(GetImpObj()); } set { Module1.ro(GetImpObj(), value); } }
            public unsafe double B4 { get { return Module1.rl(GetImpObj()); } set { Module1.rk(GetImpObj(), value); } }
            public unsafe double B4max { get { return Module1.rj(GetImpObj()); } set { Module1.ri(GetImpObj(), value); } }
            public unsafe double B4min { get { return Module1.rh(GetImpObj()); } set { Module1.rg(GetImpObj(), value); } }
            public unsafe uint B4F { get { return Module1.rf(GetImpObj()); } set { Module1.re(GetImpObj(), value); } }
            public unsafe double B5 { get { return Module1.rb(GetImpObj()); } set { Module1.ra(GetImpObj(), value); } }
            public unsafe double B5max { get { return Module1.qz(GetImpObj()); } set { Module1.qy(GetImpObj(), value); } }
            public unsafe double B5min { get { return Module1.qx(GetImpObj()); } set { Module1.qw(GetImpObj(), value); } }
            public unsafe uint B5F { get { return Module1.qv(GetImpObj()); } set { Module1.qu(GetImpObj(), value); } }
            public unsafe double B6 { get { return Module1.qr(GetImpObj()); } set { Module1.qq(GetImpObj(), value); } }
            public unsafe double B6max { get { return Module1.qp(GetImpObj()); } set { Module1.qo(GetImpObj(), value); } }
            public unsafe double B6min { get { return Module1.qn(GetImpObj()); } set { Module1.qm(GetImpObj(), value); } }
            public unsafe uint B6F { get { return Module1.ql(GetImpObj()); } set { Module1.qk(GetImpObj(), value); } }
            public unsafe double B7 { get { return Module1.qh(GetImpObj()); } set { Module1.qg(GetImpObj(), value); } }
            public unsafe double B7max { get { return Module1.qf(GetImpObj()); } set { Module1.qe(GetImpObj(), value); } }
            public unsafe double B7min { get { return Module1.qd(GetImpObj()); } set { Module1.qc(GetImpObj(), value); } }
            public unsafe uint B7F { get { return Module1.qb(GetImpObj()); } set { Module1.qa(GetImpObj(), value); } }
            public unsafe double B8 { get { return Module1.px(GetImpObj()); } set { Module1.pw(GetImpObj(), value); } }
            public unsafe double B8min { get { return Module1.pv(GetImpObj()); } set { Module1.pu(GetImpObj(), value); } }
            public unsafe double B8max { get { return Module1.pt(GetImpObj()); } set { Module1.ps(GetImpObj(), value); } }
            public unsafe uint B8F { get { return Module1.pr(GetImpObj()); } set { Module1.pq(GetImpObj(), value); } }
            public unsafe uint LblType { get { return Module1.pn(GetImpObj()); } set { Module1.pm(GetImpObj(), value); } }
            public unsafe uint AraOku { get { return Module1.pl(GetImpObj()); } set { Module1.pk(GetImpObj(), value); } }
            /// <summary>
            /// Booleans are passed as a single byte (U1) in both directions, here and in the other
            /// bool properties.
            /// </summary>
            public unsafe bool ShowTotal { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.pj(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.pi(GetImpObj(), value); } }
            public unsafe bool PinLabel { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.ph(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.pg(GetImpObj(), value); } }
            public unsafe bool InclBom { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.pf(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.pe(GetImpObj(), value); } }
            public unsafe bool IsEtriye { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.pd(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.pc(GetImpObj(), value); } }
            public unsafe bool UseDbText { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.pb(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.pa(GetImpObj(), value); } }
            public unsafe bool UseBalon { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.oz(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.oy(GetImpObj(), value); } }
            public unsafe bool InUpdate { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.ox(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.ow(GetImpObj(), value); } }
            public unsafe double DbTextHt { get { return Module1.ov(GetImpObj()); } set { Module1.ou(GetImpObj(), value); } }
            public unsafe double dbUnitFactor { get { return Module1.ot(GetImpObj()); } set { Module1.os(GetImpObj(), value); } }
            public unsafe double LinearFactor { get { return Module1.oq(GetImpObj()); } set { Module1.op(GetImpObj(), value); } }
            public unsafe bool IsPropEntry { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.of(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.oe(GetImpObj(), value); } }
            public unsafe bool UseDemIsmi { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.od(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.oc(GetImpObj(), value); } }
            /// <summary>
            /// ShowDonati has only a setter.
            /// </summary>
            public unsafe bool ShowDonati { [param: MarshalAs(UnmanagedType.U1)] set { Module1.ob(GetImpObj(), value); } }
            public unsafe bool IsGap { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.oa(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.nz(GetImpObj(), value); } }
            public unsafe bool MaxLenWarning { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.ny(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.nx(GetImpObj(), value); } }
            /// <summary>
            /// Length of segment Idx. The segment-length helpers above call this for Idx 0 to
            /// BkmSay-1.
            /// </summary>
            public unsafe double get_BarLenAt(uint Idx) { return Module1.nw(GetImpObj(), Idx); }
            /// <summary>
            /// Direction of segment Idx, read from the native entity, in the get_ form its callers use.
            /// </summary>
            public unsafe double get_BarAngAt(uint Idx) { return Module1.nv(GetImpObj(), Idx); }
            public unsafe bool UsePozLabel { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.ns(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.nr(GetImpObj(), value); } }
            public unsafe bool UseStaticPositioning { [return: MarshalAs(UnmanagedType.U1)] get { return Module1.nq(GetImpObj()); } [param: MarshalAs(UnmanagedType.U1)] set { Module1.np(GetImpObj(), value); } }
            public unsafe double PozScl { get { return Module1.no(GetImpObj()); } set { Module1.nn(GetImpObj(), value); } }
            public unsafe uint DemType { get { return Module1.my(GetImpObj()); } set { Module1.mx(GetImpObj(), value); } }
            public unsafe double Ara { get { return Module1.mw(GetImpObj()); } set { Module1.mv(GetImpObj(), value); } }
            public unsafe double AraMin { get { return Module1.mu(GetImpObj()); } set { Module1.mt(GetImpObj(), value); } }
            public unsafe double AraMax { get { return Module1.ms(GetImpObj()); } set { Module1.mr(GetImpObj(), value); } }
            public unsafe uint PozLblLev { get { return Module1.mq(GetImpObj()); } set { Module1.mp(GetImpObj(), value); } }
            public unsafe int LblFlipY { get { return Module1.mo(GetImpObj()); } set { Module1.mn(GetImpObj(), value); } }
            /// <summary>
            /// The getter casts its native result to int, while the setter passes value through
            /// unchanged.
            /// </summary>
            public unsafe int PozLblPos { get { return (int)(Module1.mm(GetImpObj())); } set { Module1.ml(GetImpObj(), value); } }
            public unsafe uint Type { get { return Module1.mk(GetImpObj()); } set { Module1.mj(GetImpObj(), value); } }
            public unsafe uint BenzerAdet { get { return Module1.mi(GetImpObj()); } set { Module1.mh(GetImpObj(), value); } }
            /// <summary>
            /// BkmSay is the bound of the segment loops above, and each of those loops reads it
            /// through the native object on every pass.
            /// </summary>
            public unsafe uint BkmSay { get { return Module1.mg(GetImpObj()); } set { Module1.mf(GetImpObj(), value); } }
            public unsafe uint DrawingRole { get { return Module1.lz(GetImpObj()); } set { Module1.ly(GetImpObj(), value); } }
            public unsafe uint StrRole { get { return Module1.lx(GetImpObj()); } set { Module1.lw(GetImpObj(), value); } }
            /// <summary>
            /// Child1 to ChildGap are 64-bit values kept on the native object; nothing in this
            /// class interprets them.
            /// </summary>
            public unsafe long Child1 { get { return Module1.lv(GetImpObj()); } set { Module1.lu(GetImpObj(), value); } }
            public unsafe long Child2 { get { return Module1.lt(GetImpObj()); } set { Module1.ls(GetImpObj(), value); } }
            public unsafe long Child3 { get { return Module1.lr(GetImpObj()); } set { Module1.lq(GetImpObj(), value); } }
            public unsafe long Child4 { get { return Module1.lp(GetImpObj()); } set { Module1.lo(GetImpObj(), value); } }
            public unsafe long Child5 { get { return Module1.ln(GetImpObj()); } set { Module1.lm(GetImpObj(), value); } }
            public unsafe long ChildGap { get { return Module1.ll(GetImpObj()); } set { Module1.lk(GetImpObj(), value); } }
            public unsafe uint RevNo { get { return Module1.lj(GetImpObj()); } set { Module1.li(GetImpObj(), value); } }
            public unsafe long RevDate { get { return Module1.lh(GetImpObj()); } set { Module1.lg(GetImpObj(), value); } }
            public unsafe long PozDate { get { return Module1.ld(GetImpObj()); } set { Module1.lc(GetImpObj(), value); } }
            /// <summary>
            /// The Reset methods take no arguments and return nothing; each one hands the native
            /// pointer to its own Module1 call.
            /// </summary>
            public unsafe void ResetLabelPosition() { Module1.lb(GetImpObj()); }
            public unsafe void ResetLenPosition() { Module1.la(GetImpObj()); }
            public unsafe void ResetNamePosition() { Module1.kz(GetImpObj()); }
            public unsafe void ResetGonyeTxtPosition() { Module1.ky(GetImpObj()); }
            /// <summary>
            /// Versiyon has only a getter.
            /// </summary>
            public unsafe int Versiyon { get { return Module1.kx(GetImpObj()); } }
        }
    }
}

/// <summary>
/// Opaque 16-byte block laid out for a native string object. Managed code never touches its bytes
/// and moves values only through the two static helpers, which take raw pointers.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct AcString
{
    /// <summary>
    /// Both helpers pass raw pointers straight to Module1, so target and source must point at valid
    /// AcString storage for the length of the call.
    /// </summary>
    public static unsafe void CopyFrom(AcString* target, AcString* source) { Module1.kw(target, source); }
    public static unsafe void Release(AcString* target) { Module1.tc(target); }
}

namespace msclr
{
    namespace interop
    {
        /// <summary>
        /// Common base of UnmanagedBuffer and HGlobalString.
        /// </summary>
        internal class context_node_base
        {
            public context_node_base() { }
            public static bool _Needs_Context = true;
        }
        /// <summary>
        /// Owns the objects placed in _clean_up_list and disposes them when the context itself is
        /// disposed.
        /// </summary>
        internal class marshal_context : System.IDisposable
        {
            public marshal_context() { }
            /// <summary>
            /// Entries can be any object; only those that implement IDisposable are disposed, and
            /// the rest are skipped.
            /// </summary>
            internal readonly System.Collections.Generic.LinkedList<object> _clean_up_list = new LinkedList<object>();
            /// <summary>
            /// Walks the list from first entry to last and disposes each IDisposable. An empty list
            /// returns at once because the first MoveNext fails. An exception from one Dispose
            /// stops the walk and leaves the later entries undisposed.
            /// </summary>
            private void clean_up()
            {
                {
                    var iterator_0_ = _clean_up_list.GetEnumerator();
                    if (iterator_0_.MoveNext())
                    {
                        object obj_3 = null;
                        System.IDisposable deletable_4 = null;
                        for (; ; )
                        {
                            {
                                obj_3 = iterator_0_.Current;
                                deletable_4 = obj_3 as System.IDisposable;
                                if ((deletable_4 != null))
                                {
                                    deletable_4.Dispose();
                                }
                            }
                            if (!iterator_0_.MoveNext())
                                break;
                        }
                    }
                }
            }
            /// <summary>
            /// Only Dispose(true) runs the clean-up; with false it does nothing.
            /// </summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) { if (A_0) { clean_up(); } }
            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// Holds a native pointer that is handed to Module1.ks when the object is disposed.
        /// </summary>
        internal class UnmanagedBuffer : msclr.interop.context_node_base, System.IDisposable
        {
            private unsafe sbyte* _ptr;
            private unsafe void delete_context() { Module1.ks((void*)_ptr); }
            private unsafe void ctp_delete_context() { Module1.ks((void*)_ptr); }
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
            protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
            {
                // Both branches make the same call: the true branch directly, the false branch
                // through ctp_delete_context.
                if (A_0)
                {
                    Module1.ks((void*)_ptr);
                }
                else
                {
                    ctp_delete_context();
                }
            }
            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// Gives native code a UTF-16 copy of a managed string whose memory lasts until Dispose.
        /// </summary>
        internal class HGlobalString : msclr.interop.context_node_base, System.IDisposable
        {
            private System.IntPtr _ip;
            /// <summary>
            /// StringToHGlobalUni allocates a null-terminated UTF-16 copy on the unmanaged heap,
            /// and its address is written through _to_object so the caller can use it as char*. A
            /// null string gives IntPtr.Zero, so in that case the caller receives a null pointer.
            /// </summary>
            public unsafe HGlobalString(char** _to_object, string _from_object)
            {
                System.IntPtr temp_0 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(_from_object);
                _ip = temp_0;
                *_to_object = (char*)_ip.ToPointer();
            }
            private void delete_context() { ctp_delete_context(); }
            /// <summary>
            /// Frees the block with FreeHGlobal and skips the call when _ip is zero, as it is for a
            /// null source string. The caller's char* must not be used after this.
            /// </summary>
            private void ctp_delete_context() { if ((_ip != System.IntPtr.Zero)) { System.Runtime.InteropServices.Marshal.FreeHGlobal(_ip); } }
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
            {
                // Both branches free the memory the same way.
                if (A_0)
                {
                    ctp_delete_context();
                }
                else
                {
                    ctp_delete_context();
                }
            }
            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        }
    }
}
namespace b
{
    [System.Serializable()]
    internal class ModuleLoadException : System.Exception
    {
        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException) { }
        public ModuleLoadException(string message) : base(message) { }
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
    }
    /// <summary>
    /// Adds NestedException to a load failure, so that both the primary exception (InnerException)
    /// and a later one are kept and printed.
    /// </summary>
    [System.Serializable()]
    internal class ModuleLoadExceptionHandlerException : b.ModuleLoadException
    {
        /// <summary>
        /// Reads NestedException under the key "NestedException", which GetObjectData writes. The
        /// two key strings must stay identical, or GetValue will not find the value on
        /// deserialization.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            NestedException = ((System.Exception)(info.GetValue("NestedException", typeof(System.Exception))));
        }
        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException) { NestedException = nestedException; }
        public System.Exception NestedException
        {
            get { return _NestedException; }
            set { _NestedException = value; }
        }
        /// <summary>
        /// Placeholders: {0} is the type, {1} the message, {2} the primary (inner) exception text
        /// and {3} the nested exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        /// <summary>
        /// Fills formatString and replaces a null message, inner exception or nested exception with
        /// an empty string. With neither an inner nor a nested exception set, both marker sections
        /// still appear but are empty.
        /// </summary>
        public override string ToString()
        {
            string TempString = string.Empty;
            string TempString2;
            if ((this.InnerException != null))
            {
                TempString2 = this.InnerException.ToString();
            }
            else
            {
                TempString2 = string.Empty;
            }
            if ((this.NestedException != null))
            {
                TempString = this.NestedException.ToString();
            }
            else
            {
                TempString = string.Empty;
            }
            return System.String.Format(b.ModuleLoadExceptionHandlerException.formatString, this.GetType(), ((this.Message != null) ? this.Message : string.Empty), (TempString2 != null) ? TempString2 : string.Empty, (TempString != null) ? TempString : string.Empty);
        }
        private System.Exception _NestedException;
        /// <summary>
        /// Calls the base first so the standard exception fields are written, then adds
        /// NestedException typed as System.Exception to match the read in the serialization
        /// constructor.
        /// </summary>
        [System.Security.SecurityCriticalAttribute()]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(System.Exception));
        }
    }
    /// <summary>
    /// Process-wide stack of EventHandlers run when the app domain unloads or the process exits.
    /// Its single instance is created by the static field below, and handlers are added through
    /// AddHandler.
    /// </summary>
    internal class ModuleUninitializer : System.Collections.Stack
    {
        /// <summary>
        /// Subscribes one delegate to both DomainUnload and ProcessExit. The constructor is
        /// private, so the static initializer below is the place that creates the instance.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        private ModuleUninitializer()
        {
            System.EventHandler Handler = SingletonDomainUnload;
            System.AppDomain.CurrentDomain.DomainUnload += Handler;
            System.AppDomain.CurrentDomain.ProcessExit += Handler;
        }
        /// <summary>
        /// Holds the static lock while it enumerates the stack and invokes each handler with the
        /// event's source and arguments. A Stack enumerates from the most recently pushed item, so
        /// handlers run in reverse order of AddHandler. An exception from a handler skips the
        /// remaining ones, but the outer finally still releases the lock.
        /// </summary>
        [System.Runtime.ConstrainedExecution.PrePrepareMethod()]
        [System.Security.SecurityCritical()]
        private void SingletonDomainUnload(object source, System.EventArgs arguments)
        {
            // Monitor.Enter sets lockTaken_0_ only once the lock is held, so the finally block
            // exits the monitor only if it was actually entered.
            bool lockTaken_0_ = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(b.ModuleUninitializer.@lock, ref lockTaken_0_);
                var iterator_1_ = GetEnumerator();
                try
                {
                    while (iterator_1_.MoveNext())
                    {
                        ((System.EventHandler)iterator_1_.Current).Invoke(source, arguments);
                    }
                }
                finally
                {
                    System.IDisposable e_ = iterator_1_ as System.IDisposable;
                    if ((e_ != null))
                    {
                        e_.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken_0_)
                {
                    System.Threading.Monitor.Exit(b.ModuleUninitializer.@lock);
                }
            }
        }
        /// <summary>
        /// Pushes handler under the same lock as the unload walk, so an addition never interleaves
        /// with a running walk. PrepareDelegate prepares the delegate ahead of time for the
        /// constrained region in which it later runs.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal void AddHandler(System.EventHandler handler)
        {
            bool lockTaken_2_ = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(b.ModuleUninitializer.@lock, ref lockTaken_2_);
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken_2_)
                {
                    System.Threading.Monitor.Exit(b.ModuleUninitializer.@lock);
                }
            }
        }
        /// <summary>
        /// Static initializers run in textual order, so this lock exists before the singleton below
        /// is created.
        /// </summary>
        private static object @lock = new object();
        internal static b.ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
        /// <summary>
        /// An explicit static constructor, even an empty one, makes the static fields initialize at
        /// the type's first use rather than at a time the runtime chooses.
        /// </summary>
        [System.Security.SecurityCriticalAttribute()]
        static ModuleUninitializer() { }
    }
}

/// <summary>
/// StructLayout Size sets this struct to 33 bytes, and its single field is never read here, so
/// values are handled as raw native-sized blocks. UnsafeValueType marks the struct as a buffer that
/// the runtime may check for overruns.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 33)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType()]
internal struct NativeRecord33
{
    private long _data;
}

/// <summary>
/// Same opaque pattern at 36 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.UnsafeValueType()]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord36
{
    private long _data;
}

/// <summary>
/// Same opaque pattern at 37 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 37)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType()]
internal struct NativeRecord37
{
    private long _data;
}

/// <summary>
/// Same opaque pattern at 41 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 41)]
[System.Runtime.CompilerServices.UnsafeValueType()]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord41
{
    private long _data;
}

/// <summary>
/// Same opaque pattern at 44 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 44)]
[System.Runtime.CompilerServices.UnsafeValueType()]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord44
{
    private long _data;
}

/// <summary>
/// Same opaque pattern at 49 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 49)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType()]
internal struct NativeRecord49
{
    private long _data;
}

/// <summary>
/// Same opaque pattern at 50 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 50)]
[System.Runtime.CompilerServices.UnsafeValueType()]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord50
{
    private long _data;
}

/// <summary>
/// Same opaque pattern at 51 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 51)]
[System.Runtime.CompilerServices.UnsafeValueType()]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord51
{
    private long _data;
}

/// <summary>
/// Same opaque pattern at 73 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 73)]
[System.Runtime.CompilerServices.UnsafeValueType()]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord73
{
    private long _data;
}

/// <summary>
/// Opaque 20-byte block with an int field and no UnsafeValueType attribute.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 20)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord20
{
    private int _data;
}

/// <summary>
/// Same int-field block at 28 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord28
{
    private int _data;
}

/// <summary>
/// Same int-field block at 12 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord12
{
    private int _data;
}

/// <summary>
/// A 24-byte block with a double field, room for three doubles; nothing here reads its contents.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct AcGePoint3d
{
    private double _data;
}

/// <summary>
/// Opaque 8-byte block with a long field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecord8
{
    private long _data;
}

/// <summary>
/// Opaque 8-byte block; its field is never read here.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct AcMgObjectFactoryBase
{
    private long _data;
}
