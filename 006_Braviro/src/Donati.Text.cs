// The bar's text properties, stored on the native object.
using Autodesk.AutoCAD.Geometry;

namespace Braviro.Rebar
{
    public partial class Donati
    {
        /// <summary>
        /// Each property here forwards to a Module1 pair on the address GetImpObj gives; the first
        /// read or write for an address creates that address's entry with empty texts, and every
        /// setter stores null as an empty string.
        /// </summary>
        public unsafe string PozType { get { return Module1.kv(GetImpObj()); } set { Module1.ku(GetImpObj(), value); } }
        /// <summary>Texts of the legs, e.g. "250" or "230-270", beside the numbers B1 to B8.</summary>
        public unsafe string B1T { get { return Module1.kt(GetImpObj(), 0); } set { Module1.kr(GetImpObj(), 0, value); } }
        /// <summary>
        /// The leg number minus one is the slot, so B2T uses index 1 and B8T index 7 of the eight
        /// leg texts.
        /// </summary>
        public unsafe string B2T { get { return Module1.kt(GetImpObj(), 1); } set { Module1.kr(GetImpObj(), 1, value); } }
        public unsafe string B3T { get { return Module1.kt(GetImpObj(), 2); } set { Module1.kr(GetImpObj(), 2, value); } }
        public unsafe string B4T { get { return Module1.kt(GetImpObj(), 3); } set { Module1.kr(GetImpObj(), 3, value); } }
        public unsafe string B5T { get { return Module1.kt(GetImpObj(), 4); } set { Module1.kr(GetImpObj(), 4, value); } }
        public unsafe string B6T { get { return Module1.kt(GetImpObj(), 5); } set { Module1.kr(GetImpObj(), 5, value); } }
        public unsafe string B7T { get { return Module1.kt(GetImpObj(), 6); } set { Module1.kr(GetImpObj(), 6, value); } }
        public unsafe string B8T { get { return Module1.kt(GetImpObj(), 7); } set { Module1.kr(GetImpObj(), 7, value); } }
        /// <summary>
        /// AvLenT is kept apart from the numeric average length, which Module1 derives from the
        /// geometry while unset; writing this text does not change that number.
        /// </summary>
        public unsafe string AvLenT { get { return Module1.kq(GetImpObj()); } set { Module1.kp(GetImpObj(), value); } }
        public unsafe string DemIsmi { get { return Module1.ko(GetImpObj()); } set { Module1.kn(GetImpObj(), value); } }
        public unsafe string Note { get { return Module1.km(GetImpObj()); } set { Module1.kl(GetImpObj(), value); } }
        /// <summary>The spacing text shown instead of GapExText when it is not empty.</summary>
        public unsafe string GapTex { get { return Module1.kk(GetImpObj()); } set { Module1.kj(GetImpObj(), value); } }
        /// <summary>The spacing range as text, e.g. "15-25", beside Ara, AraMin and AraMax.</summary>
        public unsafe string GapExText { get { return Module1.ki(GetImpObj()); } set { Module1.kh(GetImpObj(), value); } }
        /// <summary>
        /// QtyT is stored apart from the numeric Qty, and neither setter updates the other.
        /// </summary>
        public unsafe string QtyT { get { return Module1.kg(GetImpObj()); } set { Module1.kf(GetImpObj(), value); } }
        /// <summary>
        /// Code and ParentCode are kept as plain texts; Module1 does no lookup between them.
        /// </summary>
        public unsafe string Code { get { return Module1.ke(GetImpObj()); } set { Module1.kd(GetImpObj(), value); } }
        public unsafe string ParentCode { get { return Module1.kc(GetImpObj()); } set { Module1.kb(GetImpObj(), value); } }
        public unsafe string Sistem { get { return Module1.ka(GetImpObj()); } set { Module1.jz(GetImpObj(), value); } }
        /// <summary>
        /// A new entry's RevNote is copied from the note last given to SetNewRevision, so it holds
        /// the setting at this bar's first access, not at each read.
        /// </summary>
        public unsafe string RevNote { get { return Module1.jy(GetImpObj()); } set { Module1.jx(GetImpObj(), value); } }
        /// <summary>
        /// This and the five layer properties after it keep layer names exactly as given, with null
        /// stored as empty.
        /// </summary>
        public unsafe string GreyOutLay { get { return Module1.jw(GetImpObj()); } set { Module1.jv(GetImpObj(), value); } }
        public unsafe string PozNoLay { get { return Module1.ju(GetImpObj()); } set { Module1.jt(GetImpObj(), value); } }
        public unsafe string DbTextlayer { get { return Module1.js(GetImpObj()); } set { Module1.jr(GetImpObj(), value); } }
        public unsafe string PozTxtLay { get { return Module1.jp(GetImpObj()); } set { Module1.jo(GetImpObj(), value); } }
        public unsafe string PozBalLay { get { return Module1.jn(GetImpObj()); } set { Module1.jm(GetImpObj(), value); } }
        public unsafe string CizgiLay { get { return Module1.jl(GetImpObj()); } set { Module1.jk(GetImpObj(), value); } }
        /// <summary>Where the position label's text stands.</summary>
        public unsafe Point3d LabelTextPoint { get { return Module1.jq(GetImpObj()); } }
    }
}
