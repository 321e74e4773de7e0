/*
 * Holds one bar record in a partial class: quantities, diameter, eight segment sizes with labels,
 * display flags, drawing placement (insertion point, ObjectId, child handles) and revision data,
 * all as public fields. Read-only properties turn these fields into display text: a quantity
 * string, a net total count, a total length scaled and formatted by the current project's
 * settings, and a min–max length range built from the segment sizes. Clone gives a memberwise copy
 * for editing or duplicating a record.
 */
namespace LANTAVO.Main
{
    using System;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using DP54;

    public partial class CDemir : ICloneable
    {
        public int PozNo;
        /// <summary>
        /// Backing store for Qty; TotQty and QtyTxt read it directly.
        /// </summary>
        int _qty;
        public int _bomqty;
        public int QtyDec;
        public int QtyRep;
        public string QtyLabel;
        public int GrpAdet;
        public int Dia;
        public string GapTeX;
        public string PozType;
        public double AvLen;
        public string AvLent;
        public double TotLen;
        public string Note;
        public string DemIsmi;
        /// <summary>
        /// Only SizeA through SizeH feed the length range in ALenT and _ALenT; GapEx, Y1 and Y2 are
        /// not summed there.
        /// </summary>
        public SBoyut SizeA, SizeB, SizeC, SizeD, SizeE, SizeF, SizeG, SizeH, GapEx, Y1, Y2;
        
        public string LabelA;
        public string LabelB;
        public string LabelC;
        public string LabelD;
        public string LabelE;
        public string LabelF;
        public string LabelG;
        public string LabelH;
        public string Y1Txt;
        public string Y2Txt;
        public bool ShowTotal;
        public bool IncludeBOM;
        public double Mult;
        public FormulaType Formula;
        public DemirTipi DTip;
        public EtiketTipi Pozs;
        public string KirL;
        public string KirR;
        public string MainAxis;

        public bool inUse;
        public int govIdx;
        public int govRows;
        public int BkmSay;
        public double MaxWd;
        public double MaxHt;
        public Point3d Ipt;
        public ObjectId Id;
        public uint PozLblLev;
        public int PozLblPos;
        public long Child1;
        public long Child2;
        public long Child3;
        public long Child4;
        public long Child5;
        public long ChildGap;
        public bool FlipX;
        public bool FlipY;
        public bool IsGap;
        public int LblFlipY;
        public bool UseDbText;
        public bool UseBalon;
        public bool UseDemIsmi;
        public bool IsEtriye;
        /// <summary>
        /// Set to 1.0 here, but TLenT and ALenT scale by the current project's DbUnitFactor, not by
        /// this field.
        /// </summary>
        public double DbUnitFactor;
        public string Code;
        public string ParentCode;
        public string Sistem;
        public uint RevNo;
        public long RevDate;
        public string RevNote;
        public long PozDate;
        public DPObjectType ObjType;
        public StructuralRole StrRole;

        /// <summary>
        /// QtyRep starts at 1 and QtyDec at 0, so a new record's TotQty equals Qty and QtyTxt shows
        /// the plain count; Code gets its value from strUtil.CreateCode.
        /// </summary>
        public CDemir()
        {
            LblFlipY = 1;
            Pozs = EtiketTipi.Normal;
            UseDbText = true;
            UseBalon = true;
            ObjType = DPObjectType.NotDefined;
            ParentCode = string.Empty;
            Code = strUtil.CreateCode();
            DbUnitFactor = 1.0;
            StrRole = StructuralRole.NotDefined;
            QtyDec = 0;
            QtyRep = 1;
            IsEtriye = false;
        }

        public int Qty
        {
            get { return _qty; }
            set { _qty = value; }
        }
        public string QtyTxt
        {
            get
            {
                // Any QtyRep of 1 or less, including 0 or negatives, shows only the count;
                // otherwise, e.g. QtyRep 3 and Qty 5 gives "3", the language separator text, then
                // "5".
                if (QtyRep <= 1) return _qty.ToString();
                string rt = QtyRep.ToString() + BLibLang.LangCodeId_mesRef_123 + _qty.ToString();
                return rt;
            }
        }
        public int TotQty
        {
            get
            {
                // Deducts QtyDec before multiplying: QtyRep 2, Qty 10, QtyDec 3 gives 2 * 7 = 14.
                // Nothing clamps the result, so QtyDec above Qty yields a negative count.
                return QtyRep * (_qty - QtyDec);
            }
        }

        public string TLenT
        {
            get
            {
                // Below a UnitScale of 1.0 the scaled length is returned unformatted; otherwise
                // prwUtil.FormatLenUnit formats it, taking tlen by ref.
                double tlen = TotLen * ProjectGlobals.CurrentProject.DbUnitFactor;
                if (ProjectGlobals.UnitScale < 1.0)
                    return tlen.ToString();
                return prwUtil.FormatLenUnit(ref tlen, "1");
                
            }
        }
        public string ALenT
        {
            get
            {
                string ALenT = BLibLang.LangCodeId_mesRef_16;
                // Each segment adds Min (or Max) times its Multiplier: SizeA 100/100 ×1 and SizeB
                // 200/300 ×2 give min 500 and max 700, scaled by the project factor and shown as
                // "500-700" when that factor is 1.
                double min = SizeA.Min * SizeA.Multiplier + SizeB.Min * SizeB.Multiplier + SizeC.Min * SizeC.Multiplier +
                        SizeD.Min * SizeD.Multiplier + SizeE.Min * SizeE.Multiplier + SizeF.Min * SizeF.Multiplier + SizeG.Min * SizeG.Multiplier +
                        SizeH.Min * SizeH.Multiplier;
                double max = SizeA.Max * SizeA.Multiplier + SizeB.Max * SizeB.Multiplier + SizeC.Max * SizeC.Multiplier +
                        SizeD.Max * SizeD.Multiplier + SizeE.Max * SizeE.Multiplier + SizeF.Max * SizeF.Multiplier + SizeG.Max * SizeG.Multiplier +
                        SizeH.Max * SizeH.Multiplier;
                min *= ProjectGlobals.CurrentProject.DbUnitFactor;
                max *= ProjectGlobals.CurrentProject.DbUnitFactor;
                // Exact double comparison: a single number is shown only when the two sums match
                // exactly.
                if (min == max)
                {
                    ALenT = min.ToString();
                }
                else
                {
                    ALenT = min.ToString() + "-" + max.ToString();
                }
                return ALenT;
            }
        }
        public string _ALenT
        {
            get
            {
                string ALenT = BLibLang.LangCodeId_mesRef_16;
                // Same sums as ALenT, but left in stored units and joined by a language-text
                // separator instead of "-".
                double min = SizeA.Min * SizeA.Multiplier + SizeB.Min * SizeB.Multiplier + SizeC.Min * SizeC.Multiplier +
                        SizeD.Min * SizeD.Multiplier + SizeE.Min * SizeE.Multiplier + SizeF.Min * SizeF.Multiplier + SizeG.Min * SizeG.Multiplier +
                        SizeH.Min * SizeH.Multiplier;
                double max = SizeA.Max * SizeA.Multiplier + SizeB.Max * SizeB.Multiplier + SizeC.Max * SizeC.Multiplier +
                        SizeD.Max * SizeD.Multiplier + SizeE.Max * SizeE.Multiplier + SizeF.Max * SizeF.Multiplier + SizeG.Max * SizeG.Multiplier +
                        SizeH.Max * SizeH.Multiplier;

                if (min == max)
                {
                    ALenT = min.ToString();
                }
                else
                {
                    ALenT = min.ToString() + BLibLang.LangCodeId_mesRef_124 + max.ToString();
                }
                return ALenT;
            }
        }
        public CDemir Clone()
        {
            // MemberwiseClone skips the constructor, so the copy keeps the same Code, Id and child
            // handles as the original, and any reference-type fields are shared, not copied.
            return (CDemir)MemberwiseClone();
        }
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
