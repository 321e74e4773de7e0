using System;
using System.Collections.Generic;
using System.Linq;
using LANTAVO.Main;

namespace LANTAVO.Kolon
{
    /// <summary>
    /// The lambdas fKolon passes to Where, Count, Min, Max and GroupBy over its bars (CDonati) and
    /// ties (CColEtr). A selected bar has status 2 (Selected); positions 1 to 4 are Top, Bottom,
    /// Left, Right; tie type 0 is a cross tie (Ciroz), 1 a hoop (Etriye).
    /// </summary>
    internal sealed class BarFilters
    {
        internal static readonly BarFilters Instance = new BarFilters();

        internal float GetLineEndX(CDonati d) { return d.x; }
        internal float GetLineEndY(CDonati d) { return d.y; }
        internal float GetPointX(CDonati d) { return d.x; }
        internal float GetPointY(CDonati d) { return d.y; }
        internal int GetNoThird(CDonati d) { return d.No; }
        internal int GetNoFourth(CDonati d) { return d.No; }

        internal bool IsStatusTwoMasked(CDonati d) { return d.Stat == ColBarStat.Selected; }
        internal bool IsStatusTwoChecked(CDonati d) { return d.Stat == ColBarStat.Selected; }
        internal bool IsStatusTwoWithMask(CDonati d) { return d.Stat == ColBarStat.Selected; }
        /// <summary>The middle bar of a face of three (the corners of a diamond tie).</summary>
        internal bool HasNoOne(CDonati d) { return d.No == 1; }
        internal bool IsPosOne(CDonati d) { return d.Pos == ColBarPos.Top; }
        internal bool IsPosTwo(CDonati d) { return d.Pos == ColBarPos.Bottom; }
        internal bool IsPosThree(CDonati d) { return d.Pos == ColBarPos.Left; }
        internal bool IsPosFour(CDonati d) { return d.Pos == ColBarPos.Right; }
        internal bool IsPosOneChecked(CDonati d) { return IsStatusTwoChecked(d) && IsPosOne(d); }
        internal bool IsPosTwoChecked(CDonati d) { return IsStatusTwoChecked(d) && IsPosTwo(d); }
        internal bool IsPosThreeChecked(CDonati d) { return IsStatusTwoChecked(d) && IsPosThree(d); }
        internal bool IsPosFourChecked(CDonati d) { return IsStatusTwoChecked(d) && IsPosFour(d); }

        internal bool IsTipZero(CColEtr c) { return c.Tip == ColEtrType.Ciroz; }
        internal bool IsTipZeroChecked(CColEtr c) { return c.Tip == ColEtrType.Ciroz; }
        internal bool IsTipNonZero(CColEtr c) { return c.Tip != ColEtrType.Ciroz; }
        internal bool IsTipOne(CColEtr c) { return c.Tip == ColEtrType.Etriye; }
        /// <summary>A cross tie between a left and a right bar (its layout "H").</summary>
        internal bool MatchesTextKey(CColEtr c) { return MatchesTipOneKey(c); }
        internal bool MatchesTipOneKey(CColEtr c) { return c.Tip == ColEtrType.Ciroz && c.Layout == "H"; }
        /// <summary>A cross tie between a top and a bottom bar (its layout "V").</summary>
        internal bool MatchesTipTwoKey(CColEtr c) { return c.Tip == ColEtrType.Ciroz && c.Layout == "V"; }

        internal string GetColEtrText(CColEtr c) { return c.Layout; }
        internal string GetColEtrLabel(CColEtr c) { return c.SymbolicSize; }
        internal List<CColEtr> ToGroupList(IGrouping<string, CColEtr> g) { return g.ToList(); }
        internal List<CColEtr> GroupToList(IGrouping<string, CColEtr> g) { return g.ToList(); }
    }

    /// <summary>A bar of the preview within Tolerance pixels of (CenterX, CenterY).</summary>
    internal sealed class RangeMatcher
    {
        internal float CenterX, CenterY, Tolerance;

        internal bool MatchesWithinTolerance(CDonati d)
        {
            return Math.Abs(d.x - CenterX) <= Tolerance && Math.Abs(d.y - CenterY) <= Tolerance;
        }
    }

    /// <summary>A library column one of whose sides is Elevation long (the size its menu group names).</summary>
    internal sealed class ElevationMatcher
    {
        internal double Elevation;

        internal bool MatchesElevation(CKolon k) { return k.A == Elevation || k.B == Elevation; }
    }

    /// <summary>A tie of the given layout and symbolic size.</summary>
    internal sealed class TextMatcher
    {
        internal string KeyText, ExpectedText;

        internal bool MatchesText(CColEtr c) { return c.Layout == KeyText && c.SymbolicSize == ExpectedText; }
    }

    /// <summary>A tie of the given layout and symbolic size.</summary>
    internal sealed class LabelMatcher
    {
        internal string LabelKey, ExpectedLabel;

        internal bool MatchesLabel(CColEtr c) { return c.Layout == LabelKey && c.SymbolicSize == ExpectedLabel; }
    }

    /// <summary>The form's message texts, kept in a language table that is not in the tree.</summary>
    internal static class Language
    {
        /// <summary>A stable token made from the section and key (the table is missing).</summary>
        internal static string GetItem(string section, string key)
        {
            return "$" + section + "." + key;
        }
    }
}
