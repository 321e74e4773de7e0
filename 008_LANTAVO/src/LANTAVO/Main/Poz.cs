/*
 * Selects rebar and balloon entities in the drawing, reads each one into a CDemir, and filters
 * them by system, revision, diameter or type; it also works out bar lengths, size labels and
 * display texts. Length work starts with a point list in FillDimensionsFromPoints, goes on to
 * calcLen, whose text helpers round through getNextProperLengthGap; roundBarLength uses that same
 * gap to stretch drawn points. IsMatchingPoz, FindPozNo and FindPozNoBySystem let callers reuse
 * the poz number of an equal bar, while getLast and cmdPozSil read and clear numbers across a
 * selection. Rounding reads project values and the unit scale on every call, so results follow the
 * project that is open at the time.
 */
using System;
using System.Collections.Generic;
using Braviro.Rebar;
using Braviro.Acad;
using System.Linq;
using LANTAVO.DemMetraj;
using App.Icons;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;


namespace LANTAVO.Main
{
    public partial class Poz
    {
        /// <summary>
        /// 0.01 / UF of the current project, read on each use (1 while no project is open).
        /// </summary>
        private static double dm { get { return ProjectGlobals.UnitScale; } }
        /// <summary>
        /// Son poz numarasını bulur.
        /// </summary>
        /// <returns>Son poz numarası</returns>
        public static int getLast()
        {
            // Gathers the BOM selection without a prompt (SelectAll is true), so the highest
            // number is taken over every counted rebar and balloon.
            Dictionary<ObjectId, CDemir> Dms = new Dictionary<ObjectId, CDemir>();
            // A failed selection and an empty one both yield 0.
            if (!PickPozCollection(Dms, true))
                return 0;
            if (Dms.Count < 1)
                return 0;

            int last = 1;
            CDemir dem;
            // ElementAt on a Dictionary walks the entries from the start on each call; the loop
            // only needs the values, in any order.
            for (int i = 0; i < Dms.Count; i++)
            {
                dem = Dms.ElementAt(i).Value;
                if (dem.PozNo > last)
                    last = dem.PozNo;
            }
            if (last == 1)
                last = 0;
            return last;
        }
        /// <summary>
        /// Donatı formülüne göre uzunluğu hesaplar.
        /// </summary>
        /// <param name="Dem">Donati nesnesi</param>
        /// <returns>İşlem tamamlandı ise True</returns>
        public static bool calcLen(ref CDemir Dem)
        {
            double Len = 0;
            // Each branch sets AvLen, and most set TotLen, from the sizes already on Dem.
            // FillDimensionsFromPoints calls this method last, so those values follow the new
            // sizes.
            switch (Dem.Formula)
            {
                case FormulaType.Circle:
                    {
                        // getCircleText sets AvLen and TotLen itself as a side effect, so this
                        // branch assigns only the text.
                        Dem.AvLent = getCircleText(Dem);
                        break;
                    }
                case FormulaType.Helix:
                    {
                        // For example, A=30, C=10, D=E=0 and Dia=8 give π·30·10 + 400 ≈ 1342.48.
                        // The 50·Dia term grows with the bar diameter.
                        Len = Math.PI * Dem.SizeA.Len * Dem.SizeC.Len + Dem.SizeE.Len + Dem.SizeD.Len + (50 * Dem.Dia);
                        // TotLen is the length of one bar times TotQty; a quantity of 0 gives 0.
                        Dem.TotLen = Len * Dem.TotQty;
                        Dem.AvLen = Len;
                        Dem.AvLent = getAverageText(Dem);
                        break;
                    }
                case FormulaType.Chord:
                    {
                        // SizeA is split in half to get R, so the arc ends at x = SizeA. For
                        // example, SizeA=200 and SizeB=50 place the middle point at (100, 50) and
                        // the end at (200, 0).
                        double H2 = Dem.SizeB.Len;
                        double R = Dem.SizeA.Len / 2;
                        Point2d start = dpTextStyle.GetOrigin2d('ŏ', 330);
                        Point2d mid = new Point2d(R, H2);
                        Point2d end = new Point2d(2 * R, 0);
                        // CircularArc2d builds the arc through three points, so the middle point
                        // at height H2 sets its curvature; points on one line cannot form an arc.
                        Curve2d arc = new CircularArc2d(start, mid, end);
                        // The length is measured between the curve parameters of the start and end
                        // points, which gives the arc length between them.
                        Dem.AvLen = fBalon.GetCurveLength(arc, fChangeProp.GetParameterAtPoint(arc, start, 98, 15), fChangeProp.GetParameterAtPoint(arc, end, 746, 647), 179, 132);
                        Dem.TotLen = Dem.AvLen * Dem.TotQty;
                        // When UnitScale is below 1, the default ToString form is used instead of
                        // the format string.
                        Dem.AvLent = ProjectGlobals.UnitScale >= 1 ? Dem.AvLen.ToString(StringTables.DecodeString(1776710996, 'Ü', 6, null)) : Dem.AvLen.ToString();
                        break;
                    }
                case FormulaType.Normal:
                case FormulaType.OmitB:
                case FormulaType.OmitD:
                case FormulaType.OmitCD:
                default:
                    {
                        // Every other formula, including unknown values, sums the Len of all six
                        // sizes. A size the formula leaves out adds only whatever its Len holds.
                        Len = Dem.SizeA.Len + Dem.SizeB.Len + Dem.SizeC.Len + Dem.SizeD.Len + Dem.SizeE.Len + Dem.SizeF.Len;
                        Dem.TotLen = Len * Dem.TotQty;
                        Dem.AvLen = Len; //Ortalama Uzunluk
                        // getAverageText builds the text from Min, Max and Multiplier, not from
                        // Len, so the text can show a range while AvLen is a single value.
                        Dem.AvLent = getAverageText(Dem);
                        break;
                    }
            }
            return true;
        }
        /// <summary>
        /// Verilen 2-4 noktadan boyutları ve poz tipini belirler.
        /// </summary>
        /// <param name="Pts">Noktalar</param>
        /// <param name="Dem">Donati nesnesi</param>
        /// <returns>İşlem başarılı ise True</returns>
        internal static bool FillDimensionsFromPoints(Point2dCollection Pts, ref CDemir Dem)
        {
            Point2d pt;
            // Only polylines with two to four points are accepted; other counts return false and
            // leave Dem as it was.
            if (fObjectProp.GetCount(Pts, 404, 'Ǣ') < 2)
                return false;
            if (fObjectProp.GetCount(Pts, 1021, '\u038B') > 4)
                return false;
            // The points give every size: none is left from a shape Dem held before.
            Dem.SizeB = Dem.SizeC = Dem.SizeD = Dem.SizeE = Dem.SizeF = new SBoyut();
            Dem.LabelB = Dem.LabelC = null;

            // The point count picks the shape: 2 gives a straight bar, 3 an L shape with two legs,
            // and 4 three segments.
            switch (fObjectProp.GetCount(Pts, 306, 'ń'))
            {
                case 2:
                    {
                        Dem.Formula = FormulaType.Normal;
                        Dem.PozType = RebarNative.DecodeString(28, 6, 312221286, 21);
                        Dem.SizeA.Multiplier = 1;
                        pt = fDemirTip.GetPoint2dAt(Pts, 0, 541, 'ɕ');
                        // Adding 0.1 before truncating keeps a length that falls just short of a
                        // whole number from dropping by one. For example, 249.95 becomes 250,
                        // while 249.8 still becomes 249.
                        Dem.SizeA.Min = Dem.SizeA.Max = (int)(fBalon.GetDistance2d(ref pt, fDemirTip.GetPoint2dAt(Pts, 1, 268, 'ń'), 'ȁ', 638) + 0.1);
                        Dem.LabelA = getBoyutText(Dem.SizeA);
                        // PozLblPos 0 puts the label on the first segment, the only one a
                        // two-point bar has.
                        Dem.PozLblPos = 0;
                        break;
                    }
                case 3:
                    {
                        pt = fDemirTip.GetPoint2dAt(Pts, 0, 713, 'ʁ');
                        // The two legs give SizeA and SizeB; the longer one takes the label.
                        double FirstLen = fBalon.GetDistance2d(ref pt, fDemirTip.GetPoint2dAt(Pts, 1, 965, '\u038D'), 'ʧ', 728) + 0.1;
                        pt = fDemirTip.GetPoint2dAt(Pts, 1, 33, 'i');
                        double SecondLen = fBalon.GetDistance2d(ref pt, fDemirTip.GetPoint2dAt(Pts, 2, 586, 'Ȃ'), 'ʈ', 759) + 0.1;
                        Dem.SizeA.Multiplier = 1;
                        Dem.SizeA.Min = Dem.SizeA.Max = (int)FirstLen;
                        Dem.SizeB.Multiplier = 1;
                        Dem.SizeB.Min = Dem.SizeB.Max = (int)SecondLen;
                        Dem.Formula = FormulaType.Normal;
                        Dem.PozType = StringTables.DecodeString(1776711582, '\u0016', 3, null);
                        Dem.LabelA = getBoyutText(Dem.SizeA);
                        Dem.LabelB = getBoyutText(Dem.SizeB);
                        //Pozisyonlandır
                        Dem.PozLblPos = FirstLen > SecondLen ? 0 : 1;
                        break;
                    }
                case 4:
                    {
                        Dem.SizeA.Multiplier = 1;
                        pt = fDemirTip.GetPoint2dAt(Pts, 0, 992, 'Ψ');
                        Dem.SizeA.Min = Dem.SizeA.Max = (int)(fBalon.GetDistance2d(ref pt, fDemirTip.GetPoint2dAt(Pts, 1, 806, 'ͮ'), '̭', 850) + 0.1);
                        Dem.SizeB.Multiplier = 1;
                        pt = fDemirTip.GetPoint2dAt(Pts, 1, 322, 'Ċ');
                        Dem.SizeB.Min = Dem.SizeB.Max = (int)(fBalon.GetDistance2d(ref pt, fDemirTip.GetPoint2dAt(Pts, 2, 416, 'Ǩ'), 'Ț', 613) + 0.1);
                        Dem.SizeC.Multiplier = 1;
                        pt = fDemirTip.GetPoint2dAt(Pts, 2, 26, 'R');
                        Dem.SizeC.Min = Dem.SizeC.Max = (int)(fBalon.GetDistance2d(ref pt, fDemirTip.GetPoint2dAt(Pts, 3, 799, '͗'), 'ʤ', 731) + 0.1);
                        Dem.Formula = FormulaType.Normal;
                        Dem.PozType = StringTables.DecodeString(1776711609, '*', 8, null);

                        Dem.LabelA = getBoyutText(Dem.SizeA);
                        Dem.LabelB = getBoyutText(Dem.SizeB);
                        Dem.LabelC = getBoyutText(Dem.SizeC);
                        // For three segments the label is always placed at index 1, the middle
                        // segment.
                        Dem.PozLblPos = 1;
                        break;
                    }
                default:
                    // Unreachable while the count checks above hold, but kept so that any other
                    // count returns false.
                    return false;
            }
            Dem.Note = RebarNative.DecodeString(6, 0, 312221385, 24);
            // calcLen runs last so that AvLen, TotLen and AvLent follow the sizes just set; its
            // result is not checked.
            Dem.ShowTotal = true;
            calcLen(ref Dem);
            return true;
        }
        /// <summary>
        /// Çubuk uzunluğunu yuvarlar ve uç noktaları buna göre uzatır.
        /// </summary>
        /// <param name="Pts">Dizi</param>
        /// <param name="Cmf">Cmf değeri</param>
        /// <param name="UseFullLength">Tam length uygula</param>
        /// <param name="Yon">Uzatma yönü</param>
        /// <returns>İşlem başarılı ise True</returns>
        public static bool roundBarLength(ref Point2dCollection Pts, double Cmf, bool UseFullLength = false,
                Dir Yon = Dir.LeftRight)
        {
            double Len;
            Point2d pt2;
            int Rnd2;
            double X, Y;

            // Accepts two or three points; any other count returns false and leaves Pts unchanged.
            if (fObjectProp.GetCount(Pts, 615, 'ȑ') < 2)
                return false;
            if (fObjectProp.GetCount(Pts, 640, '˶') > 3)
                return false;

            // The rounding step is a project value divided by Cmf, truncated to a whole number, so
            // it is in the same units as the lengths scaled by Cmf below.
            Rnd2 = (int)(LayName.GetProjectValue(ProjectGlobals.CurrentProject, 192, '¿') / Cmf);
            if (fObjectProp.GetCount(Pts, 704, 'ʶ') == 2)
            {
                pt2 = fDemirTip.GetPoint2dAt(Pts, 0, 1005, 'Υ');
                Len = fBalon.GetDistance2d(ref pt2, fDemirTip.GetPoint2dAt(Pts, 1, 689, '˹'), 'ę', 358);
                // The drawn length is divided by Cmf, rounded, and multiplied back, so Len ends up
                // as the extra drawing distance needed to reach the rounded length.
                Len /= Cmf;
                // Dir.None turns the gap into 0, so none of the direction branches below fires and
                // the points keep their places.
                Len = Yon == Dir.None ? 0d : getNextProperLengthGap(Len, Rnd2, UseFullLength);
                Len *= Cmf;
                pt2 = fDemirTip.GetPoint2dAt(Pts, 0, 380, 'Ĵ');
                // Every moved point takes this Y, worked out from point 0, so a two-point bar ends
                // up horizontal at that height.
                Y = DocReac.ComputeScaledY(ref pt2, 957, 966);
                // Left moves point 1 by +Len along X, and Right moves point 0 by −Len along X.
                // Each branch changes one end only.
                if (Yon == Dir.Left)
                {
                    pt2 = fDemirTip.GetPoint2dAt(Pts, 1, 800, 'ͨ');
                    X = FlagState.ReadPointX(ref pt2, 529, 544) + Len;
                    EnglishHeaders.SetPoint(Pts, 1, new Point2d(X, Y), 608, 'Ȱ');
                }
                if (Yon == Dir.Right)
                {
                    pt2 = fDemirTip.GetPoint2dAt(Pts, 0, 682, 'ˢ');
                    X = FlagState.ReadPointX(ref pt2, 556, 541) - Len;
                    EnglishHeaders.SetPoint(Pts, 0, new Point2d(X, Y), 937, 'Ϲ');
                }
                if (Yon == Dir.LeftRight)
                {
                    pt2 = fDemirTip.GetPoint2dAt(Pts, 0, 160, 'è');
                    // LeftRight splits the gap evenly. For example, a gap of 4 moves point 0 by -2 and
                    // point 1 by +2.
                    X = FlagState.ReadPointX(ref pt2, 905, 952) - Len / 2;
                    EnglishHeaders.SetPoint(Pts, 0, new Point2d(X, Y), 52, 'd');
                    pt2 = fDemirTip.GetPoint2dAt(Pts, 1, 519, 'ɏ');
                    X = FlagState.ReadPointX(ref pt2, 539, 554) + Len / 2;
                    EnglishHeaders.SetPoint(Pts, 1, new Point2d(X, Y), 725, 'ʅ');
                }
                return true;
            }

            // With three points Yon is not consulted. The rounding gap, worked out on the total
            // length of both legs, is added to the shorter leg's free end along X.
            pt2 = fDemirTip.GetPoint2dAt(Pts, 0, 278, 'Ş');
            double FirstLen = fBalon.GetDistance2d(ref pt2, fDemirTip.GetPoint2dAt(Pts, 1, 721, 'ʙ'), '͓', 812);
            pt2 = fDemirTip.GetPoint2dAt(Pts, 1, 607, 'ȗ');
            // When the first leg is shorter, point 2 moves. Otherwise, including equal legs, point
            // 0 moves to the left.
            if (FirstLen < fBalon.GetDistance2d(ref pt2, fDemirTip.GetPoint2dAt(Pts, 2, 415, 'Ǘ'), 'ή', 977))
            {
                pt2 = fDemirTip.GetPoint2dAt(Pts, 0, 220, '\u0094');
                Len = fBalon.GetDistance2d(ref pt2, fDemirTip.GetPoint2dAt(Pts, 1, 204, '\u0084'), 'ϡ', 926);
                pt2 = fDemirTip.GetPoint2dAt(Pts, 1, 471, 'Ɵ');
                Len += fBalon.GetDistance2d(ref pt2, fDemirTip.GetPoint2dAt(Pts, 2, 972, '΄'), 'ť', 282);
                Len /= Cmf;
                Len = getNextProperLengthGap(Len, Rnd2, UseFullLength);
                Len *= Cmf;
                Pts[2] = new Point2d(Pts[2].X + Len, Pts[2].Y);
            }
            else
            {
                // Same total as the branch above, measured here with GetDistanceTo on the points
                // directly.
                Len = Pts[0].GetDistanceTo(Pts[1]) + Pts[1].GetDistanceTo(Pts[2]);
                Len /= Cmf;
                Len = getNextProperLengthGap(Len, Rnd2, UseFullLength);
                Len *= Cmf;
                Pts[0] = new Point2d(Pts[0].X - Len, Pts[0].Y);
            }
            return true;
        }
        /// <summary>
        /// Uzunluğu yuvarlamak için eklenmesi gereken farkı döndürür.
        /// </summary>
        /// <param name="Len">Uzunluk değeri</param>
        /// <param name="Rnd2">Yuvarlama adımı</param>
        /// <param name="UseFullLength">Proje yuvarlama değerlerini kullan</param>
        /// <returns>Hesaplanmış Uzunluk Farkı</returns>
        public static double getNextProperLengthGap(double Len, int Rnd2, bool UseFullLength = false)
        {
            int val = 0, val2;
            // Adding 0.01·dm before truncation keeps a value such as 124.999 from falling to 124.
            int L = (int)(Len + 0.01 * dm);
            // Tol is a project value divided by dm. A project round value is used only when it
            // lies less than Tol above the stepped length.
            int Tol = (int)(dpDimStyle.GetProjectValue(ProjectGlobals.CurrentProject, 601, 'ɶ') / dm);
            // val receives the remainder of L divided by the step. A non-zero remainder lifts L to
            // the next multiple. For example, with dm=1, Len=123.4 and Rnd2=5, L is 123, val is 3,
            // L becomes 125, and the gap returned is 1.6.
            DicHelpers.DivideWithRemainder(L, Rnd2, ref val, 903, 1017);
            if (val > 0)
            {
                L -= val;
                L += Rnd2;
            }
            if (UseFullLength)
            {
                // The first round value, in list order, that is above L and less than Tol away
                // replaces L; later values are not checked.
                foreach (var r in ProjectGlobals.RoundValues)
                {
                    val2 = (int)(r / dm);
                    if (L < val2)
                    {
                        if (val2 - L < Tol)
                        {
                            L = val2;
                            break;
                        }
                    }
                }
            }
            // The gap is measured from the unrounded Len, so it includes the fraction dropped by
            // truncation. A length already on a step gives a gap near 0.
            return L - Len;
        }
        /// <summary>
        /// Yuvarlanmış uzunluk değerini verir.
        /// </summary>
        /// <param name="Len">Uzunluk</param>
        /// <returns>Yuvarlanmış uzunluk</returns>
        public static double getNextRoundedLengthCm(double Len)
        {
            int Lt;
            // cmf and dm both read ProjectGlobals.UnitScale, so here they are the same value.
            double cmf = ProjectGlobals.UnitScale;
            int Yds = (int)(LayName.GetProjectValue(ProjectGlobals.CurrentProject, 923, 'Ϥ') / cmf);
            // For example, with a scale of 1, Len=247 and a step of 10: Lt is 247, the remainder
            // is 7, and 250 is returned. A value already on a step is returned unchanged.
            Lt = (int)((Len / dm) + (0.1 * cmf));
            int Kyr = 0;
            DicHelpers.DivideWithRemainder(Lt, Yds, ref Kyr, 643, 765);
            if (Kyr > 0)
            {
                Lt -= Kyr;
                Lt += Yds;
            }
            return Lt;
        }
        /// <summary>
        /// Kiriş ve demir tipine göre adet/çap textini döndürür.
        /// </summary>
        internal static string FormatDimensionLabel(CKiris Kiris, DemirTipi Tip, Dir Yon = Dir.None)
        {
            // A fresh CDemir is filled from the beam and bar type, and only its quantity label and
            // diameter are used in the text.
            CDemir dem = new CDemir();
            global::Utils.TryFillBar(Kiris, Tip, ref dem, Yon);
            return DicHelpers.FormatText<object, string, object>(StringTables.DecodeString(1776712615, 'L', 5, null), dem.QtyLabel, (object)dem.Dia, 950, 983);
        }
        /// <summary>
        /// Boyutun text halini döndürür.
        /// </summary>
        /// <param name="Boy">Boyut</param>
        /// <returns>Text</returns>
        public static string getBoyutText(SBoyut Boy)
        {
            string res;
            // Equal Min and Max give a single number; otherwise both ends go into a range format.
            if (Boy.Min == Boy.Max)
                res = Boy.Max.ToString();
            else
                res = DicHelpers.FormatText<object, string, object>(StringTables.DecodeString(1776712817, 'Ë', 6, null), (object)Boy.Min, (object)Boy.Max, 845, 812);
            return res;
        }
        /// <summary>
        /// Dairesel donatının ortalama uzunluğunu hesaplar ve text olarak verir.
        /// </summary>
        private static string getCircleText(CDemir Dem)
        {
            double len;
            double len1;
            string res;

            // Min and max lengths are found separately. SizeA is multiplied by π, and B, C and D
            // are added as they stand.
            len = (Dem.SizeA.Min * Math.PI) + Dem.SizeB.Min + Dem.SizeC.Min + Dem.SizeD.Min;
            len1 = (Dem.SizeA.Max * Math.PI) + Dem.SizeB.Max + Dem.SizeC.Max + Dem.SizeD.Max;
            // Each bound is raised to the next multiple of 5 through the rounding gap. For
            // example, with dm=1, a SizeA of 100 gives about 314.16, which becomes 315.
            len += getNextProperLengthGap(len, 5, false);
            len1 += getNextProperLengthGap(len1, 5, false);
            // AvLen is the mean of the two rounded bounds and TotLen is that mean times TotQty;
            // both are written straight onto Dem.
            Dem.AvLen = (len + len1) / 2;
            Dem.TotLen = Dem.AvLen * Dem.TotQty;
            // After rounding, the two bounds can match even when Min and Max differed, which gives
            // a single value.
            if (len == len1)
                res = len.ToString();
            else
                res = fLisans.ConcatStrings<string, string, string>(len.ToString(), RebarNative.DecodeString(17, 1, 312221285, 31), len1.ToString(), 832, 892);
            return res;
        }
        /// <summary>
        /// Ortalama uzunluğu text olarak verir.
        /// </summary>
        /// <param name="Dem">Kullanılacak Demir değişkeni</param>
        /// <returns>Text</returns>
        public static string getAverageText(CDemir Dem)
        {
            double max, min;
            string res;
            // Each size adds Min·Multiplier, so a Multiplier of 0 drops that size from both
            // totals, whatever its Min and Max.
            min = (Dem.SizeA.Min * Dem.SizeA.Multiplier) + (Dem.SizeB.Min * Dem.SizeB.Multiplier) + (Dem.SizeC.Min * Dem.SizeC.Multiplier) +
                (Dem.SizeD.Min * Dem.SizeD.Multiplier) + (Dem.SizeE.Min * Dem.SizeE.Multiplier) + (Dem.SizeF.Min * Dem.SizeF.Multiplier);
            max = (Dem.SizeA.Max * Dem.SizeA.Multiplier) + (Dem.SizeB.Max * Dem.SizeB.Multiplier) + (Dem.SizeC.Max * Dem.SizeC.Multiplier) +
                (Dem.SizeD.Max * Dem.SizeD.Multiplier) + (Dem.SizeE.Max * Dem.SizeE.Multiplier) + (Dem.SizeF.Max * Dem.SizeF.Multiplier);
            if (min == max)
            {
                res = min.ToString();
            }
            else
                res = fLisans.ConcatStrings<string, string, string>(min.ToString(), RebarNative.DecodeString(22, 7, 312221283, 28), max.ToString(), 169, 149);

            return res;
        }
        /// <summary>
        /// Adet ve çap bilgisiyle poz textini döndürür.
        /// </summary>
        /// <param name="Dem">Donati değişkeni</param>
        /// <returns>Text</returns>
        public static string getPozText(CDemir Dem)
        {
            string res;
            // A positive GapEx.UnitLen selects a format with a third value, the gap text;
            // otherwise only quantity and diameter are shown.
            if (Dem.GapEx.UnitLen > 0)
                res = LayProp.FormatText<string, object, object, object>(TableTemplate.DecodeString(963055339, null, 3), Dem.QtyLabel, (object)Dem.Dia, Dem.GapEx.Text, '͊', 891);
            else
                res = DicHelpers.FormatText<object, string, object>(StringTables.DecodeString(1776712621, '¿', 5, null), Dem.QtyLabel, (object)Dem.Dia, 719, 686);
            return res;
        }
        /// <summary>
        /// Seçilen donatılardan verilen sisteme ait olanları listeler.
        /// </summary>
        /// <param name="Dems">Donatı Değişkeni (List)</param>
        /// <param name="Sistem">Sistem</param>
        /// <returns>Başarı Durumunda "True"</returns>
        internal static bool PickPozBySystem(List<CDemir> Dems, string Sistem)
        {
            ObjectId id;
            CDemir dem;
            bool isDonati;
            // Dems is cleared first, so a failed selection returns false with the list empty.
            Dems.Clear();
            ObjectIdCollection ltbrc = new ObjectIdCollection();
            fChangeProp.GetWorkingDatabase('ȵ', 615);
            List<string> dxf = new List<string>() { StringTables.DecodeString(1776711146, '1', 4, null), StringTables.DecodeString(1776711143, '\u0081', 6, null) };
            if (!Braviro.Acad.Pick.selDxfName(dxf, ltbrc))
                return false;
            foreach (ObjectId dbreff in ltbrc)
            {
                id = dbreff;
                dem = new CDemir();
                // The runtime class name of the entity is compared with that of
                // Braviro.Rebar.Donati; any other selected entity is read as a balloon.
                isDonati = dpTextStyle.StringMatches<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref id, 729, 'ˤ'), 452, 'ǁ'),
                    BlockPlacementJig.GetClassName<RXClass>(LicenseMessages.GetRxClass<Type>(typeof(Braviro.Rebar.Donati), 'Ϲ', 980), 689, 'ʴ'), '͍', '̎');
                if (isDonati)
                {
                    // Entities that cannot be read are skipped without ending the loop.
                    if (!global::Utils.dmrFromDonati(id, ref dem))
                        continue;
                }
                else if (!global::Utils.dmrFromBalon(id, ref dem))
                    continue;
                // The system is compared with plain string equality, so case and spacing must
                // match exactly.
                if (dem.Sistem == Sistem)
                    Dems.Add(dem);
            }
            return true;
        }
        /// <summary>
        /// Seçilen ve poz numarası verilmiş donatıları listeler.
        /// </summary>
        /// <param name="Dems">Donatı Değişkeni (Dictionary)</param>
        /// <param name="RevNo">Revizyon Numarası (negatif ise tümü)</param>
        /// <returns>Başarı Durumunda "True"</returns>
        internal static bool PickPozObjects(Dictionary<ObjectId, CDemir> Dems, int RevNo = -1)
        {
            ObjectId id;
            CDemir dem;
            Dems.Clear();
            ObjectIdCollection ltbrc = new ObjectIdCollection();
            fChangeProp.GetWorkingDatabase('\u0017', 69);
            List<string> filter = new List<string>() { StringTables.DecodeString(1776711144, 'º', 6, null), StringTables.DecodeString(1776711139, '\u009F', 2, null) };
            // The call without a prompt string is used; the selection it makes is not shown here.
            if (!Braviro.Acad.Pick.selDxfName(filter, ltbrc))
                return false;
            foreach (ObjectId dbreff in ltbrc)
            {
                id = dbreff;
                dem = new CDemir();
                // Both checks run in turn. An entity that both read paths accept is read as a
                // balloon last, overwriting the data read before.
                if (global::Utils.IsDonatiEntity(id))
                {
                    if (!global::Utils.dmrFromDonati(id, ref dem))
                        continue;
                }
                if (global::Utils.IsBalonEntity(id))
                {
                    if (!global::Utils.dmrFromBalon(id, ref dem))
                        continue;
                }
                // Only numbered entities are kept; a PozNo of 0 or below is skipped.
                if (dem.PozNo <= 0)
                    continue;
                // A negative RevNo turns the revision filter off, so every numbered entity is
                // kept.
                if (RevNo >= 0)
                    if (RevNo != dem.RevNo)
                        continue;

                // Entries are keyed by ObjectId, so the caller can write results back to the same
                // entity.
                Dems.Add(id, dem);
            }
            return true;
        }
        /// <summary>
        /// Seçilen donatılardan verilen revizyona ait olanları listeler.
        /// </summary>
        /// <param name="Dems">Donatı Değişkeni (Dictionary)</param>
        /// <param name="RevNo">Revizyon Numarası</param>
        /// <returns>Başarı Durumunda "True"</returns>
        internal static bool PickPozObjectsByRevision(Dictionary<ObjectId, CDemir> Dems, int RevNo)
        {
            ObjectId id;
            CDemir dem;
            Dems.Clear();
            ObjectIdCollection ltbrc = new ObjectIdCollection();
            fChangeProp.GetWorkingDatabase('¾', 236);
            List<string> filter = new List<string>() { StringTables.DecodeString(1776711144, '\u0085', 6, null), StringTables.DecodeString(1776711138, '\u000B', 3, null) };
            if (!Braviro.Acad.Pick.selDxfName(filter, ltbrc))
                return false;
            foreach (ObjectId dbreff in ltbrc)
            {
                id = dbreff;
                dem = new CDemir();
                if (global::Utils.IsDonatiEntity(id))
                {
                    if (!global::Utils.dmrFromDonati(id, ref dem))
                        continue;
                }
                if (global::Utils.IsBalonEntity(id))
                {
                    if (!global::Utils.dmrFromBalon(id, ref dem))
                        continue;
                }
                // Unlike PickPozObjects, unnumbered entities are kept as long as their revision
                // matches.
                if (dem.RevNo != RevNo)
                    continue;
                Dems.Add(id, dem);
            }
            return true;
        }
        /// <summary>
        /// Seçilen donatılardan poz tipi uyan olanları listeler.
        /// </summary>
        /// <param name="Dems">Donatı Değişkeni (List)</param>
        /// <returns>Başarı Durumunda "True"</returns>
        internal static bool PickPozEntities(List<CDemir> Dems)
        {
            ObjectId id;
            CDemir dem;
            bool isDonati;
            Dems.Clear();
            List<string> filter = new List<string>() { StringTables.DecodeString(1776711147, 'í', 5, null) };
            filter.Add(StringTables.DecodeString(1776711142, 'é', 7, null));
            ObjectIdCollection ltbrc = new ObjectIdCollection();
            // This overload takes a prompt string as well as the DXF filter.
            if (!Braviro.Acad.Pick.selDxfName(TableTemplate.DecodeString(963055323, null, 3), filter, ltbrc))
                return false;
            foreach (ObjectId dbreff in ltbrc)
            {
                id = dbreff;
                dem = new CDemir();
                isDonati = dpTextStyle.StringMatches<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref id, 180, '\u0089'), 794, '̟'),
                    BlockPlacementJig.GetClassName<RXClass>(LicenseMessages.GetRxClass<Type>(typeof(Braviro.Rebar.Donati), '˚', 759), 246, 'ó'), 'n', '-');
                if (isDonati)
                {
                    if (!global::Utils.dmrFromDonati(id, ref dem))
                        continue;
                }
                else if (!global::Utils.dmrFromBalon(id, ref dem))
                    continue;
                // A rebar entity is kept only when IsGap is set; balloons pass this check.
                if (isDonati && !dem.IsGap)
                    continue;
                // Only entries whose PozType matches a fixed string are kept.
                if (!dpTextStyle.StringMatches<string, string>(dem.PozType, StringTables.DecodeString(1776711288, '=', 4, null), 'ɧ', 'Ȥ'))
                    continue;
                Dems.Add(dem);
            }
            return true;
        }
        /// <summary>
        /// Seçilen donatıları çap ve boyuta göre süzerek listeler.
        /// </summary>
        /// <param name="Dems">Donati List'i</param>
        /// <param name="Dia">Çap (0 ise tümü)</param>
        /// <param name="Size">C boyutu (0 ise tümü)</param>
        /// <returns>İşlem başarılı ise True</returns>
        internal static bool PickPozEntitiesByDia(List<CDemir> Dems, int Dia, double Size)
        {
            ObjectId id;
            CDemir dem;
            bool isDonati;
            Dems.Clear();
            List<string> strs = new List<string>() { StringTables.DecodeString(1776711144, ';', 6, null) };
            strs.Add(StringTables.DecodeString(1776711142, '=', 7, null));
            ObjectIdCollection ltbrc = new ObjectIdCollection();
            if (!Braviro.Acad.Pick.selDxfName(TableTemplate.DecodeString(963055327, null, 7), strs, ltbrc))
                return false;
            foreach (ObjectId dbreff in ltbrc)
            {
                id = dbreff;
                dem = new CDemir();
                isDonati = dpTextStyle.StringMatches<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref id, 662, 'ʫ'), 581, 'ɀ'),
                    BlockPlacementJig.GetClassName<RXClass>(LicenseMessages.GetRxClass<Type>(typeof(Braviro.Rebar.Donati), 'Ί', 935), 703, 'ʺ'), '0', 's');
                if (isDonati)
                {
                    if (!global::Utils.dmrFromDonati(id, ref dem))
                        continue;
                }
                else if (!global::Utils.dmrFromBalon(id, ref dem))
                    continue;
                if (isDonati && !dem.IsGap)
                    continue;
                if (!dpTextStyle.StringMatches<string, string>(dem.PozType, StringTables.DecodeString(1776711295, '\u0014', 3, null), 'ï', '¬'))
                    continue;
                // A Dia of 0 or below turns the diameter filter off.
                if (Dia > 0)
                    if (dem.Dia != Dia)
                        continue;
                if (Size > 0)
                    if (dem.SizeC.Max == Size)
                        continue;

                Dems.Add(dem);
            }
            return true;
        }
        /// <summary>
        /// Etriye boyutlarını günceller.
        /// </summary>
        /// <returns>Başarı Durumunda "True"</returns>
        internal static bool UpdateEtrBoyut(List<CDemir> Dems, double Height, double Width)
        {
            ObjectId id;
            // Each CDemir must carry the Id of its entity. Rebar entities go through the dnt
            // update path and all others through the bal path.
            foreach (CDemir dem in Dems)
            {
                id = dem.Id;
                if (dpTextStyle.StringMatches<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref id, 483, 'Ǟ'), 1004, 'ϩ'),
                    BlockPlacementJig.GetClassName<RXClass>(LicenseMessages.GetRxClass<Type>(typeof(Braviro.Rebar.Donati), 'ƺ', 407), 173, '¨'), 'r', '1'))
                    global::Utils.dntUpdateEtrBoyut(id, Height, Width);
                else
                    global::Utils.balUpdateEtrBoyut(id, Height, Width);
            }
            // Returns true in every case; the results of the individual updates are not reported.
            return true;
        }
        /// <summary>
        /// Kanca Boyu Düzeltme
        /// </summary>
        /// <returns>Başarı Durumunda "True"</returns>
        internal static bool UpdateEtrKanca(double Kanca, List<CDemir> Dems)
        {
            ObjectId id;
            foreach (CDemir dem in Dems)
            {
                id = dem.Id;
                if (dpTextStyle.StringMatches<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref id, 611, 'ɞ'), 730, '˟'),
                    BlockPlacementJig.GetClassName<RXClass>(LicenseMessages.GetRxClass<Type>(typeof(Braviro.Rebar.Donati), 'Ǣ', 463), 938, 'ί'), 'ª', 'é'))
                    global::Utils.dntUpdateEtrKanca(id, Kanca);
                else
                    global::Utils.balUpdateEtrKanca(id, Kanca);
            }
            return true;
        }
        /// <summary>
        /// Donatı Çapı Düzeltme
        /// </summary>
        /// <returns>Başarı Durumunda "True"</returns>
        internal static bool UpdateDia(int Dia, List<CDemir> Dems)
        {
            ObjectId id;
            foreach (CDemir dem in Dems)
            {
                id = dem.Id;
                if (dpTextStyle.StringMatches<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref id, 15, '2'), 269, 'Ĉ'),
                    BlockPlacementJig.GetClassName<RXClass>(LicenseMessages.GetRxClass<Type>(typeof(Braviro.Rebar.Donati), 'Ż', 342), 553, 'Ȭ'), 'ȹ', 'ɺ'))
                    global::Utils.dntUpdateDia(id, Dia);
                else
                    global::Utils.balUpdateDia(id, Dia);
            }
            return true;
        }
        /// <summary>
        /// Seçilen donatıları listeler.
        /// </summary>
        /// <param name="Dems">Donatı Değişkeni (List)</param>
        /// <returns>Başarı Durumunda "True"</returns>
        internal static bool PickDimensionEntities(List<CDemir> Dems)
        {
            ObjectId id;
            CDemir dem;
            bool isDonati, read;
            fChangeProp.GetWorkingDatabase('q', 35);
            List<string> filter = new List<string>();
            ObjectIdCollection ltbrc = new ObjectIdCollection();
            Dems.Clear();
            filter.Add(StringTables.DecodeString(1776711146, '4', 4, null));
            filter.Add(StringTables.DecodeString(1776711145, '\u0010', 8, null));
            if (!Braviro.Acad.Pick.selDxfName(filter, ltbrc))
                return false;
            foreach (ObjectId dbreff in ltbrc)
            {
                id = dbreff;
                isDonati = dpTextStyle.StringMatches<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref id, 283, 'Ħ'), 748, '˩'),
                    BlockPlacementJig.GetClassName<RXClass>(LicenseMessages.GetRxClass<Type>(typeof(Braviro.Rebar.Donati), 'Ć', 299), 17, '\u0014'), 'ͯ', '̬');
                dem = new CDemir();
                // Unlike the filtered pickers, every entity that reads without error is kept.
                if (isDonati)
                    read = global::Utils.dmrFromDonati(id, ref dem);
                else
                    read = global::Utils.dmrFromBalon(id, ref dem);
                if (read)
                    Dems.Add(dem);
            }
            return true;
        }
        /// <summary>
        /// Seçilen donatılardan verilen çaptakileri listeler.
        /// </summary>
        /// <param name="Dia">Çap (0 ise tümü)</param>
        /// <param name="Dems">Donatı Değişkeni (List)</param>
        /// <returns>Başarı Durumunda "True"</returns>
        internal static bool PickPozByDia(int Dia, List<CDemir> Dems)
        {
            ObjectId id;
            CDemir dem;
            bool isDonati, read;
            fChangeProp.GetWorkingDatabase('\u0098', 202);
            List<string> filter = new List<string>();
            ObjectIdCollection ltbrc = new ObjectIdCollection();
            Dems.Clear();
            filter.Add(StringTables.DecodeString(1776711146, 'õ', 4, null));
            filter.Add(StringTables.DecodeString(1776711143, 'Æ', 6, null));
            if (!Braviro.Acad.Pick.selDxfName(TableTemplate.DecodeString(963055294, null, 0), filter, ltbrc))
                return false;
            foreach (ObjectId dbreff in ltbrc)
            {
                id = dbreff;
                isDonati = dpTextStyle.StringMatches<string, string>(BlockPlacementJig.GetClassName<RXClass>(MarkerNames.GetObjectClass(ref id, 733, 'ˠ'), 702, 'ʻ'),
                    BlockPlacementJig.GetClassName<RXClass>(LicenseMessages.GetRxClass<Type>(typeof(Braviro.Rebar.Donati), 'ô', 217), 837, '\u0340'), '\u009F', 'Ü');
                dem = new CDemir();
                if (isDonati)
                    read = global::Utils.dmrFromDonati(id, ref dem);
                else
                    read = global::Utils.dmrFromBalon(id, ref dem);
                if (!read)
                    continue;
                // Dia 0 turns the filter off; negative values are compared like any other value.
                if (Dia != 0)
                    if (dem.Dia != Dia)
                        continue;
                Dems.Add(dem);
            }
            return true;
        }
        /// <summary>
        /// Seçilen donatı ve balonları listeler.
        /// </summary>
        /// <param name="Dems">Donatı Değişkeni (List)</param>
        /// <returns>Başarı Durumunda "True"</returns>
        internal static bool PickPozByType(List<CDemir> Dems)
        {
            ObjectId id;
            CDemir dem;
            Dems.Clear();
            ObjectIdCollection ltbrc = new ObjectIdCollection();
            fChangeProp.GetWorkingDatabase(':', 104);
            List<string> filter = new List<string>();
            filter.Add(StringTables.DecodeString(1776711146, '\t', 4, null));
            filter.Add(StringTables.DecodeString(1776711137, 'S', 0, null));
            if (!Braviro.Acad.Pick.selDxfName(TableTemplate.DecodeString(963055288, null, 6), filter, ltbrc))
                return false;
            foreach (ObjectId dbreff in ltbrc)
            {
                id = dbreff;
                dem = new CDemir();
                // The same CDemir instance is passed to both read paths, so if both checks pass,
                // the list can hold it twice.
                if (global::Utils.IsDonatiEntity(id))
                {
                    if (global::Utils.dmrFromDonati(id, ref dem))
                        Dems.Add(dem);
                }
                if (global::Utils.IsBalonEntity(id))
                {
                    if (global::Utils.dmrFromBalon(id, ref dem))
                        Dems.Add(dem);
                }
            }
            return true;
        }
        /// <summary>
        /// Metraja dahil donatıları ve balonları seçer.
        /// </summary>
        /// <param name="Dems">Donatı Değişkeni (Dictionary)</param>
        /// <param name="SelectAll">True ise mesajsız seçim yapılır</param>
        /// <returns>Başarı Durumunda "True"</returns>
        internal static bool PickPozCollection(Dictionary<ObjectId, CDemir> Dems, bool SelectAll = false)
        {
            ObjectId id;
            CDemir dem;
            Dems.Clear();
            ObjectIdCollection ltbrc = new ObjectIdCollection();
            fChangeProp.GetWorkingDatabase('ɝ', 527);
            List<string> filter = new List<string>();
            filter.Add(StringTables.DecodeString(1776711145, 'ê', 7, null));
            filter.Add(StringTables.DecodeString(1776711139, 'ì', 2, null));
            // SelectAll uses the selection call without a prompt string; otherwise the prompt
            // overload lets the user pick.
            if (SelectAll)
            {
                if (!Braviro.Acad.Pick.selDxfName(filter, ltbrc))
                    return false;
            }
            else
            {
                if (!Braviro.Acad.Pick.selDxfName(TableTemplate.DecodeString(963055295, null, 1), filter, ltbrc))
                    return false;
            }
            foreach (ObjectId dbreff in ltbrc)
            {
                id = dbreff;
                dem = new CDemir();
                if (global::Utils.IsDonatiEntity(id))
                {
                    // Rebar entities count only when IncludeBOM is set, while every balloon that
                    // reads without error is added.
                    if (global::Utils.dmrFromDonati(id, ref dem))
                        if (dem.IncludeBOM)
                            Dems.Add(id, dem);
                }
                if (global::Utils.IsBalonEntity(id))
                {
                    if (global::Utils.dmrFromBalon(id, ref dem))
                        Dems.Add(id, dem);
                }
            }
            return true;
        }
        /// <summary>
        /// Poz numarası verilmemiş donatı olup olmadığını bulur.
        /// </summary>
        /// <param name="Dems">Donati Collectionu</param>
        /// <returns>Poz numarası verilmemiş donatı varsa True</returns>
        internal static bool HasPozEntries(Dictionary<ObjectId, CDemir> Dems)
        {
            // Returns true when at least one entry has a PozNo of 0 or below; an empty dictionary
            // gives false.
            if (Dems.Count(brc => brc.Value.PozNo <= 0) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// İki donatının aynı poz olup olmadığını kontrol eder.
        /// </summary>
        internal static bool IsSamePoz(CDemir Dem1, CDemir Dem2)
        {
            // All checks use exact equality, including the double AvLen, so two lengths that
            // differ only by rounding are different. Sizes G and H are compared here too.
            if (Dem1.RevNo != Dem2.RevNo)
                return false;
            if (Dem1.BkmSay != Dem2.BkmSay)
                return false;
            if (IconResources.AreTextsDifferent<string, string>(Dem1.PozType, Dem2.PozType, 'Õ', '»'))
                return false;
            if (Dem1.Dia != Dem2.Dia)
                return false;
            if (Dem1.AvLen != Dem2.AvLen)
                return false;
            if (Dem1.SizeA.UnitLen != Dem2.SizeA.UnitLen)
                return false;
            if (Dem1.SizeB.UnitLen != Dem2.SizeB.UnitLen)
                return false;
            if (Dem1.SizeC.UnitLen != Dem2.SizeC.UnitLen)
                return false;
            if (Dem1.SizeD.UnitLen != Dem2.SizeD.UnitLen)
                return false;
            if (Dem1.SizeE.UnitLen != Dem2.SizeE.UnitLen)
                return false;
            if (Dem1.SizeF.UnitLen != Dem2.SizeF.UnitLen)
                return false;
            if (Dem1.SizeG.UnitLen != Dem2.SizeG.UnitLen)
                return false;
            if (Dem1.SizeH.UnitLen != Dem2.SizeH.UnitLen)
                return false;
            return true;
        }
        /// <summary>
        /// İki donatının eşleşip eşleşmediğini kontrol eder. Boyut textleri ters sırada da karşılaştırılır.
        /// </summary>
        internal static bool IsMatchingPoz(CDemir Dem1, CDemir Dem2, bool CheckRev, double Tolerance = 1d)
        {
            // CheckRev false lets bars from different revisions, or with a different BkmSay, still
            // match.
            if (CheckRev)
            {
                if (Dem1.RevNo != Dem2.RevNo)
                    return false;
                if (Dem1.BkmSay != Dem2.BkmSay)
                    return false;
            }
            // Returns false only when neither PozType equals the fixed strings and the two types
            // differ, so a bar whose type matches one of those strings passes this check whatever
            // the other type is.
            if (IconResources.AreTextsDifferent<string, string>(Dem1.PozType, TableTemplate.DecodeString(963052414, null, 6), 'ǵ', 'ƛ'))
                if (IconResources.AreTextsDifferent<string, string>(Dem2.PozType, TableTemplate.DecodeString(963052409, null, 1), '˅', 'ʫ'))
                    if (IconResources.AreTextsDifferent<string, string>(Dem1.PozType, Dem2.PozType, 'Ƶ', 'Ǜ'))
                        return false;
            if (Dem1.Dia != Dem2.Dia)
                return false;
            if (Dem1.AvLen != Dem2.AvLen)
                return false;

            Pliner pl1 = new Pliner(Dem1);
            Pliner pl2 = new Pliner(Dem2);
            // The difference between the two Pliner distances is passed through
            // ApplyMathOperation, and only non-gap bars are held to 0.1·dm.
            double diff = IconResources.ApplyMathOperation(pl1.Distance - pl2.Distance, 920, 'π');
            if (!Dem1.IsGap)
                if (diff > 0.1 * dm)
                    return false;

            // Labels A to H are taken in order; only the first BkmSay entries, counted from Dem1,
            // are compared.
            string[] texts1 = new string[] { Dem1.LabelA, Dem1.LabelB, Dem1.LabelC, Dem1.LabelD, Dem1.LabelE, Dem1.LabelF, Dem1.LabelG, Dem1.LabelH };
            string[] texts2 = new string[] { Dem2.LabelA, Dem2.LabelB, Dem2.LabelC, Dem2.LabelD, Dem2.LabelE, Dem2.LabelF, Dem2.LabelG, Dem2.LabelH };

            bool match = true;
            // First pass: labels are compared in the same order.
            for (int i = 0; i < Dem1.BkmSay; i++)
                match &= dpTextStyle.StringMatches<string, string>(texts1[i], texts2[i], '\u001F', '\\');
            if (match)
                return match;

            match = true;
            // Second pass: Dem1's labels are reversed. With BkmSay=3 it pairs texts1[2] with
            // texts2[0], texts1[1] with texts2[1], and texts1[0] with texts2[2], using plain
            // string equality. A bar drawn from the other end therefore still matches.
            for (int i = Dem1.BkmSay - 1; i >= 0; i--)
                match &= texts1[Dem1.BkmSay - 1 - i] == texts2[i];
            return match;
        }
        /// <summary>
        /// İki donatının boyut birim uzunluklarının aynı olup olmadığını kontrol eder.
        /// </summary>
        internal static bool IsSameUnitLengths(CDemir Dem1, CDemir Dem2)
        {
            // Unlike IsSamePoz, revision and BkmSay are not compared, and sizes G and H are left
            // out.
            if (!dpTextStyle.StringMatches<string, string>(Dem1.PozType, Dem2.PozType, 'ʎ', 'ˍ'))
                return false;
            if (Dem1.Dia != Dem2.Dia)
                return false;
            if (Dem1.AvLen != Dem2.AvLen)
                return false;
            if (Dem1.SizeA.UnitLen != Dem2.SizeA.UnitLen)
                return false;
            if (Dem1.SizeB.UnitLen != Dem2.SizeB.UnitLen)
                return false;
            if (Dem1.SizeC.UnitLen != Dem2.SizeC.UnitLen)
                return false;
            if (Dem1.SizeD.UnitLen != Dem2.SizeD.UnitLen)
                return false;
            if (Dem1.SizeE.UnitLen != Dem2.SizeE.UnitLen)
                return false;
            if (Dem1.SizeF.UnitLen != Dem2.SizeF.UnitLen)
                return false;
            return true;
        }
        /// <summary>
        /// Poz tipine göre kısa olan kenarı A boyutuna alır.
        /// </summary>
        internal static void NormalizeLabelSides(ref CDemir Dem)
        {
            SBoyut tmp;
            string tmpText;
            // The sides are ordered by the mean of Min and Max. For example, A=300..300 and
            // B=200..200 give 300 and 200, so A and B swap and the shorter side ends up as A.
            double avA = (Dem.SizeA.Max + Dem.SizeA.Min) / 2d;
            double avB = (Dem.SizeB.Max + Dem.SizeB.Min) / 2d;
            double avC = (Dem.SizeC.Max + Dem.SizeC.Min) / 2d;
            string pozType = Dem.PozType;

            // Only the first matching type is handled. The swap exchanges the size and its label
            // together, so each label stays with its size.
            if (dpTextStyle.StringMatches<string, string>(pozType, StringTables.DecodeString(1776711579, '\u0019', 6, null), '˶', 'ʵ'))
            {
                if (avA > avB)
                {
                    tmp = Dem.SizeB;
                    tmpText = Dem.LabelB;
                    Dem.SizeB = Dem.SizeA;
                    Dem.LabelB = Dem.LabelA;
                    Dem.SizeA = tmp;
                    Dem.LabelA = tmpText;
                }
                return;
            }
            // For this type A is compared with C instead, and B stays where it is.
            if (dpTextStyle.StringMatches<string, string>(pozType, TableTemplate.DecodeString(963052101, null, 3), '͆', '̅'))
            {
                if (avA > avC)
                {
                    tmp = Dem.SizeC;
                    tmpText = Dem.LabelC;
                    Dem.SizeC = Dem.SizeA;
                    Dem.LabelC = Dem.LabelA;
                    Dem.SizeA = tmp;
                    Dem.LabelA = tmpText;
                }
            }
        }
        /// <summary>
        /// Etiketleri Y koordinatına göre büyükten küçüğe sıralar.
        /// </summary>
        /// <param name="Lbls">Dict. data</param>
        /// <returns>Sıralanmış List</returns>
        public static List<KeyValuePair<ObjectId, CLabel>> sortCoordianetBased(Dictionary<ObjectId, CLabel> Lbls)
        {
            List<KeyValuePair<ObjectId, CLabel>> items = new List<KeyValuePair<ObjectId, CLabel>>(Lbls);
            // Arguments are compared as y against x, which gives a descending Y order, highest
            // first. The source dictionary is not changed.
            items.Sort((x, y) => DbReacKir.ReadPointY(ref y.Value.Position, 574, 526).CompareTo(x.Value.Position.Y));
            return items;
        }
        /// <summary>
        /// PozNo'ları sıfırlar.
        /// </summary>
        /// <param name="Dems">Dictionary List</param>
        internal static void ResetPozNumbers(Dictionary<ObjectId, CDemir> Dems)
        {
            foreach (KeyValuePair<ObjectId, CDemir> DictData in Dems)
                DictData.Value.PozNo = 0;
        }
        /// <summary>
        /// Aynı sistemdeki numaralı donatılar arasında eşleşenin poz numarasını bulur.
        /// </summary>
        /// <returns>Bulunan poz numarası, yoksa -1</returns>
        internal static int FindPozNoBySystem(Dictionary<ObjectId, CDemir> Dems, CDemir Dem, string Sistem, bool CheckRev = false)
        {
            int i = -1;
            foreach (KeyValuePair<ObjectId, CDemir> DictData in Dems)
            {
                CDemir dem = DictData.Value;

                // Only numbered entries can supply a number.
                if (dem.PozNo <= 0)
                    continue;

                if (IconResources.AreTextsDifferent<string, string>(dem.Sistem, Sistem, 'Þ', '°'))
                    continue;

                // Both are normalized in place, so the stored entries and the Dem passed in keep
                // the swapped sides after this call returns. The first match in dictionary order
                // wins.
                NormalizeLabelSides(ref dem);
                NormalizeLabelSides(ref Dem);

                if (!IsMatchingPoz(dem, Dem, CheckRev, 1d))
                    continue;

                i = dem.PozNo;
                break;
            }

            return i;
        }
        /// <summary>
        /// Numaralı donatılar arasında eşleşenin poz numarasını bulur.
        /// </summary>
        /// <returns>Bulunan poz numarası, yoksa -1</returns>
        internal static int FindPozNo(Dictionary<ObjectId, CDemir> Dems, CDemir Dem, bool CheckRev = false)
        {
            int i = -1;
            foreach (KeyValuePair<ObjectId, CDemir> DictData in Dems)
            {
                CDemir dem = DictData.Value;

                if (dem.PozNo <= 0)
                    continue;

                // Same loop as FindPozNoBySystem without the system filter; entries are normalized
                // in place as well.
                NormalizeLabelSides(ref dem);
                NormalizeLabelSides(ref Dem);

                // Tolerance is passed as 1, and CheckRev decides whether revision and BkmSay must
                // agree.
                if (!IsMatchingPoz(dem, Dem, CheckRev, 1d))
                    continue;

                i = dem.PozNo;
                break;
            }

            return i;
        }
        /// <summary>
        /// Pozisyon numaralarını Silme Komutu
        /// </summary>
        /// <returns>True if Succeed</returns>
        public static bool cmdPozSil(bool EraseAll)
        {
            Dictionary<ObjectId, CDemir> _demrs = new Dictionary<ObjectId, CDemir>();
            // EraseAll selects every counted entity without a prompt; otherwise the user picks.
            if (!PickPozCollection(_demrs, EraseAll))
                return false;

            foreach (KeyValuePair<ObjectId, CDemir> demr in _demrs)
            {
                ObjectId key = demr.Key;
                CDemir value = demr.Value;
                // The number is cleared on the in-memory object first, then written to the entity
                // through donUpdateRev one by one; the result of that call is not checked.
                value.PozNo = 0;
                global::Utils.donUpdateRev(key, value);
            }

            return true;
        }
    }
}
