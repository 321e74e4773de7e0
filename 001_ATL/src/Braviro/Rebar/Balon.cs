/*
 * Wraps a native TBalon object as a managed entity derived from AutoCAD's Circle. Every property
 * and method gets the native pointer from GetImpObj and passes it, with any argument, to a Module1
 * routine. The managed object therefore keeps no state of its own, and each read returns what the
 * native object holds at that moment. The getter and setter of one property call different
 * routines. Some values are read-only, and Cmf and Uf can only be written.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.EditorInput;
namespace Braviro.Rebar
{
    [Wrapper("TBalon")]
    public partial class Balon : Circle
    {
        /// <summary>
        /// Wraps an existing native object at unmanagedPointer. bAutoDelete tells the AutoCAD
        /// wrapper base whether disposing this wrapper also deletes the native object. The public
        /// constructor passes true for a freshly created TBalon. The Wrapper attribute links this
        /// class to the native class name TBalon. The U1 attribute marshals the flag as one byte.
        /// </summary>
        internal Balon(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete) : base(unmanagedPointer, bAutoDelete)
        {
        }

        /// <summary>
        /// Creates a new native TBalon and wraps it; other parts call new Balon().
        /// </summary>
        public unsafe Balon() : this(new IntPtr(Module1.NewTBalon()), true)
        {
        }

        /// <summary>
        /// Reinterprets the base wrapper's UnmanagedObject handle as a TBalon pointer. Every member
        /// below goes through this call, so each of them works only while the wrapper still holds a
        /// live native object.
        /// </summary>
        internal unsafe TBalon* GetImpObj()
        {
            return (TBalon*) this.UnmanagedObject.ToPointer();
        }

        /// <summary>
        /// Reads go to sh and writes go to sg. No value is cached here, so reading Scale after
        /// setting it returns whatever the native side kept.
        /// </summary>
        public unsafe double Scale
        {
            get
            {
                return Module1.sh(this.GetImpObj());
            }
            set
            {
                Module1.sg(this.GetImpObj(), value);
            }
        }

        public unsafe double Rotation
        {
            get
            {
                return Module1.sf(this.GetImpObj());
            }
            set
            {
                Module1.se(this.GetImpObj(), value);
            }
        }

        public unsafe double BalonRadius
        {
            get
            {
                return Module1.sd(this.GetImpObj());
            }
            set
            {
                Module1.sc(this.GetImpObj(), value);
            }
        }

        public unsafe double PozTxtHt
        {
            get
            {
                return Module1.sb(this.GetImpObj());
            }
            set
            {
                Module1.sa(this.GetImpObj(), value);
            }
        }

        /// <summary>
        /// The native routines work with int, so both directions cast, and the cast keeps the bit
        /// pattern. For example, setting 2147483648 passes -2147483648, and a native -1 reads back
        /// as 4294967295.
        /// </summary>
        public unsafe uint PozNo
        {
            get
            {
                return (uint) Module1.rz(this.GetImpObj());
            }
            set
            {
                Module1.ry(this.GetImpObj(), (int) value);
            }
        }

        /// <summary>
        /// Unlike PozNo and Qty, this value goes to and from the native routines as uint with no
        /// cast.
        /// </summary>
        public unsafe uint BenzerAdet
        {
            get
            {
                return Module1.rx(this.GetImpObj());
            }
            set
            {
                Module1.rw(this.GetImpObj(), value);
            }
        }

        public unsafe uint Dia
        {
            get
            {
                return Module1.rv(this.GetImpObj());
            }
            set
            {
                Module1.ru(this.GetImpObj(), value);
            }
        }

        /// <summary>
        /// Has only a getter, so this class cannot change the value.
        /// </summary>
        public unsafe uint BkmSay
        {
            get
            {
                return Module1.rt(this.GetImpObj());
            }
        }

        /// <summary>
        /// Uses the same int cast pattern as PozNo. For example, setting 4294967295 passes -1 to
        /// the native routine.
        /// </summary>
        public unsafe uint Qty
        {
            get
            {
                return (uint) Module1.rs(this.GetImpObj());
            }
            set
            {
                Module1.rr(this.GetImpObj(), (int) value);
            }
        }

        public unsafe uint QtyRep
        {
            get
            {
                return Module1.rq(this.GetImpObj());
            }
            set
            {
                Module1.rp(this.GetImpObj(), value);
            }
        }

        /// <summary>
        /// Read-only. The value comes directly from the rk routine.
        /// </summary>
        public unsafe double Ara
        {
            get
            {
                return Module1.rk(this.GetImpObj());
            }
        }

        /// <summary>
        /// Each of the five ChildId values, ChildGap and TotalId has its own pair of get and set
        /// routines. Values pass through as long with no conversion.
        /// </summary>
        public unsafe long ChildId1
        {
            get
            {
                return Module1.rf(this.GetImpObj());
            }
            set
            {
                Module1.re(this.GetImpObj(), value);
            }
        }

        public unsafe long ChildId2
        {
            get
            {
                return Module1.rd(this.GetImpObj());
            }
            set
            {
                Module1.rc(this.GetImpObj(), value);
            }
        }

        public unsafe long ChildId3
        {
            get
            {
                return Module1.rb(this.GetImpObj());
            }
            set
            {
                Module1.ra(this.GetImpObj(), value);
            }
        }

        public unsafe long ChildId4
        {
            get
            {
                return Module1.qz(this.GetImpObj());
            }
            set
            {
                Module1.qy(this.GetImpObj(), value);
            }
        }

        public unsafe long ChildId5
        {
            get
            {
                return Module1.qx(this.GetImpObj());
            }
            set
            {
                Module1.qw(this.GetImpObj(), value);
            }
        }

        public unsafe long ChildGap
        {
            get
            {
                return Module1.qv(this.GetImpObj());
            }
            set
            {
                Module1.qu(this.GetImpObj(), value);
            }
        }

        public unsafe long TotalId
        {
            get
            {
                return Module1.qt(this.GetImpObj());
            }
            set
            {
                Module1.qs(this.GetImpObj(), value);
            }
        }

        /// <summary>
        /// SpecialName with a get_ prefix shapes this as an indexed-property accessor. Idx is
        /// passed on unchanged, and nothing in managed code checks it.
        /// </summary>
        [SpecialName]
        public unsafe double get_GonBoy(int Idx)
        {
            return Module1.qr(this.GetImpObj(), Idx);
        }

        /// <summary>
        /// The native int result is cast to uint, keeping its bits, so a native -1 becomes
        /// 4294967295.
        /// </summary>
        [SpecialName]
        public unsafe uint get_GonFac(int Idx)
        {
            return (uint) Module1.qq(this.GetImpObj(), Idx);
        }

        /// <summary>
        /// Val is cast to int before the call. For example, Val 4294967295 reaches the native
        /// routine as -1.
        /// </summary>
        [SpecialName]
        public unsafe void set_GonFac(int Idx, uint Val)
        {
            Module1.qp(this.GetImpObj(), Idx, (int) Val);
        }

        [SpecialName]
        public unsafe double get_GonMax(int Idx)
        {
            return Module1.qo(this.GetImpObj(), Idx);
        }

        [SpecialName]
        public unsafe double get_GonMin(int Idx)
        {
            return Module1.qn(this.GetImpObj(), Idx);
        }

        /// <summary>
        /// The Boy, Min and Max values for Y1 are read-only; only Y1Fac below can be set.
        /// </summary>
        public unsafe double Y1Boy
        {
            get
            {
                return Module1.qm(this.GetImpObj());
            }
        }

        public unsafe double Y1Min
        {
            get
            {
                return Module1.ql(this.GetImpObj());
            }
        }

        public unsafe double Y1Max
        {
            get
            {
                return Module1.qk(this.GetImpObj());
            }
        }

        public unsafe uint Y1Fac
        {
            get
            {
                return Module1.qj(this.GetImpObj());
            }
            set
            {
                Module1.qi(this.GetImpObj(), value);
            }
        }

        public unsafe double Y2Boy
        {
            get
            {
                return Module1.qf(this.GetImpObj());
            }
        }

        public unsafe double Y2Min
        {
            get
            {
                return Module1.qe(this.GetImpObj());
            }
        }

        public unsafe double Y2Max
        {
            get
            {
                return Module1.qd(this.GetImpObj());
            }
        }

        public unsafe uint Y2Fac
        {
            get
            {
                return Module1.qc(this.GetImpObj());
            }
            set
            {
                Module1.qb(this.GetImpObj(), value);
            }
        }

        /// <summary>
        /// AvLen and TotLen below have getters only. Their values come straight from the native
        /// routines py and px.
        /// </summary>
        public unsafe double AvLen
        {
            get
            {
                return Module1.py(this.GetImpObj());
            }
        }

        public unsafe double TotLen
        {
            get
            {
                return Module1.px(this.GetImpObj());
            }
        }

        public unsafe uint RevNo
        {
            get
            {
                return Module1.pp(this.GetImpObj());
            }
            set
            {
                Module1.po(this.GetImpObj(), value);
            }
        }

        /// <summary>
        /// Passes a raw long in both directions, and no date conversion happens in managed code.
        /// </summary>
        public unsafe long RevDate
        {
            get
            {
                return Module1.pn(this.GetImpObj());
            }
            set
            {
                Module1.pm(this.GetImpObj(), value);
            }
        }

        public unsafe uint LblType
        {
            get
            {
                return Module1.pj(this.GetImpObj());
            }
            set
            {
                Module1.pi(this.GetImpObj(), value);
            }
        }

        /// <summary>
        /// The U1 attributes on the getter's return value and the setter's parameter marshal the
        /// bool as a single byte, the size of a native C++ bool. The other bool properties follow
        /// the same pattern.
        /// </summary>
        public unsafe bool InUpdate
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.ok(this.GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.oj(this.GetImpObj(), value);
            }
        }

        public unsafe bool IsGapDim
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.oi(this.GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.oh(this.GetImpObj(), value);
            }
        }

        public unsafe bool ShowLbl
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.og(this.GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.of(this.GetImpObj(), value);
            }
        }

        public unsafe bool UseDemIsmi
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.oe(this.GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.od(this.GetImpObj(), value);
            }
        }

        public unsafe bool UseGreyOut
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.oc(this.GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.ob(this.GetImpObj(), value);
            }
        }

        /// <summary>
        /// Passes only the native pointer to oa; the method takes no arguments and returns nothing.
        /// </summary>
        public unsafe void ResetNamePosition()
        {
            Module1.oa(this.GetImpObj());
        }

        /// <summary>
        /// Passes only the native pointer to nz, with no arguments or result.
        /// </summary>
        public unsafe void recalculateLen()
        {
            Module1.nz(this.GetImpObj());
        }

        public unsafe bool ShowTotal
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.ny(this.GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.nx(this.GetImpObj(), value);
            }
        }

        public unsafe bool InclBom
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.nw(this.GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.nv(this.GetImpObj(), value);
            }
        }

        /// <summary>
        /// Has a setter only, so a value written here cannot be read back through this class.
        /// </summary>
        public unsafe double Cmf
        {
            set
            {
                Module1.nu(this.GetImpObj(), value);
            }
        }

        /// <summary>
        /// Write-only like Cmf; the value goes to the nt routine.
        /// </summary>
        public unsafe double Uf
        {
            set
            {
                Module1.nt(this.GetImpObj(), value);
            }
        }
    }
}
