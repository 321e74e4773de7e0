// The balloon's texts (leg, spacing, note and identity texts and its layer names), stored on the
// native object like the numbers in Balon.cs.
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Runtime.CompilerServices;

namespace Braviro.Rebar
{
    public partial class Balon
    {
        /// <summary>The runtime class name of the entity, as ObjectId.ObjectClass.Name gives it.</summary>
        public static string classname { get { return RXObject.GetClass(typeof(Balon)).Name; } }

        /// <summary>Text of leg Idx (0 to 7), e.g. "250" or "230-270"; GonBoy, GonMin and GonMax are read from it.</summary>
        [SpecialName]
        public unsafe string get_GonTxt(int Idx) { return Module1.nj(GetImpObj(), Idx); }

        [SpecialName]
        public unsafe void set_GonTxt(int Idx, string Val) { Module1.ni(GetImpObj(), Idx, Val); }

        /// <summary>Texts of the two extra lengths; Y1Boy/Y1Min/Y1Max and Y2Boy/Y2Min/Y2Max are read from them.</summary>
        public unsafe string Y1Txt { get { return Module1.nr(GetImpObj()); } set { Module1.nq(GetImpObj(), value); } }
        public unsafe string Y2Txt { get { return Module1.np(GetImpObj()); } set { Module1.no(GetImpObj(), value); } }
        /// <summary>The spacing text, e.g. "20" or "15-25"; Ara is read from it.</summary>
        public unsafe string AraText { get { return Module1.nn(GetImpObj()); } set { Module1.nm(GetImpObj(), value); } }
        /// <summary>The spacing text shown instead of AraText when it is not empty.</summary>
        public unsafe string AraTxtEx { get { return Module1.nl(GetImpObj()); } set { Module1.nk(GetImpObj(), value); } }
        public unsafe string Not { get { return Module1.nh(GetImpObj()); } set { Module1.ng(GetImpObj(), value); } }
        public unsafe string PozType { get { return Module1.nf(GetImpObj()); } set { Module1.ne(GetImpObj(), value); } }
        public unsafe string QtyText { get { return Module1.nd(GetImpObj()); } set { Module1.nc(GetImpObj(), value); } }
        public unsafe string RevNote { get { return Module1.nb(GetImpObj()); } set { Module1.na(GetImpObj(), value); } }
        public unsafe string DemIsmi { get { return Module1.mz(GetImpObj()); } set { Module1.my(GetImpObj(), value); } }
        public unsafe string Code { get { return Module1.mx(GetImpObj()); } set { Module1.mw(GetImpObj(), value); } }
        public unsafe string ParentCode { get { return Module1.mv(GetImpObj()); } set { Module1.mu(GetImpObj(), value); } }
        public unsafe string Sistem { get { return Module1.mt(GetImpObj()); } set { Module1.ms(GetImpObj(), value); } }
        public unsafe string PozBalLay { get { return Module1.mr(GetImpObj()); } set { Module1.mq(GetImpObj(), value); } }
        public unsafe string PozNumLay { get { return Module1.mp(GetImpObj()); } set { Module1.mo(GetImpObj(), value); } }
        public unsafe string PozTxtLay { get { return Module1.mn(GetImpObj()); } set { Module1.mm(GetImpObj(), value); } }
        public unsafe string GreyOutLay { get { return Module1.ml(GetImpObj()); } set { Module1.mk(GetImpObj(), value); } }
        public unsafe string DemIsmiLay { get { return Module1.mj(GetImpObj()); } set { Module1.mi(GetImpObj(), value); } }
        /// <summary>The average length as text, beside AvLen.</summary>
        public unsafe string AvLenT { get { return Module1.mg(GetImpObj()); } set { Module1.mf(GetImpObj(), value); } }

        /// <summary>The middle of the name label.</summary>
        public unsafe Point3d LblMidPt { get { return Module1.mh(GetImpObj(), Center); } }
    }
}
