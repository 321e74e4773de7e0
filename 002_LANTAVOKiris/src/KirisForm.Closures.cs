using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    /// <summary>
    /// The state and predicates of the lambdas the form's searches use (each class holds what one
    /// search captures).
    /// </summary>
    public partial class KirisForm : Form
    {
        internal sealed class Selectors
        {
            internal static readonly Selectors Instance = new Selectors();
            internal double PointScoreA(Point2d p) { return p.X; }
            internal double PointScoreB(Point2d p) { return p.X; }
            internal double PointScoreC(Point2d p) { return p.X; }
            internal double PointScoreD(Point2d p) { return p.X; }
            internal double LengthOf(CKiris k) { return k.L; }
            internal string NameOf(CKiris k) { return k.Name; }
            internal int AksIndexOf(CAks a) { return a.Index; }
            internal int AksIndexOfChecked(CAks a) { return a.Index; }
        }

        /// <summary>An axis of the form's main axis with the expected name.</summary>
        internal sealed class AxisNameChecker
        {
            internal KirisForm Owner;
            internal string ExpectedName;
            internal bool MatchesMainAxisDefault(CAks a) { return a.MainAxis == Owner.axisSettings.MainAxis; }
            internal bool MatchesNameExpected(CAks a) { return a.Name == ExpectedName; }
        }

        internal sealed class ElevationFontKey
        {
            internal KirisForm Owner;
            internal string ExpectedName;
            internal bool MatchesAxisOrExpected(CAks a) { return a.MainAxis == Owner.axisSettings.MainAxis && a.Name == ExpectedName; }
        }

        internal sealed class FallbackAxisMatcher
        {
            internal KirisForm Owner;
            internal string ExpectedName;
            internal bool MatchesAxisOrExpectedName(CAks a) { return a.MainAxis == Owner.axisSettings.MainAxis && a.Name == ExpectedName; }
        }

        internal sealed class AxisNameMatcher
        {
            internal string ExpectedAxisName;
            internal bool MatchesMainAxisName(CKiris k) { return k.MainAxis == ExpectedAxisName; }
        }

        /// <summary>The beams ending (AksR) or starting (AksL) on the target axis.</summary>
        internal sealed class AksClosure
        {
            internal CAks Target;
            internal bool MatchesAksRightName(CKiris k) { return k.AksR == Target.Name; }
            internal bool MatchesAksRightNameChecked(CKiris k) { return k.AksR == Target.Name; }
            internal bool MatchesAksLeftName(CKiris k) { return k.AksL == Target.Name; }
            internal bool MatchesAksLeftNameChecked(CKiris k) { return k.AksL == Target.Name; }
        }

        /// <summary>
        /// The beams whose right end (AksR) or left end (AksL) is the target axis: none ends on the
        /// first axis and none starts on the last, the two cases TryBuildAxes checks for.
        /// </summary>
        internal sealed class AxisClosure
        {
            internal CAks Target;
            internal bool MatchesRightTarget(CKiris k) { return k.AksR == Target.Name; }
            internal bool MatchesRightTargetChecked(CKiris k) { return k.AksR == Target.Name; }
            internal bool MatchesRightTargetPlain(CKiris k) { return k.AksR == Target.Name; }
            internal bool MatchesLeftTarget(CKiris k) { return k.AksL == Target.Name; }
            internal bool MatchesLeftTargetChecked(CKiris k) { return k.AksL == Target.Name; }
        }

        internal sealed class AksRightLeftFilter
        {
            internal KirisForm Owner;
            internal CAks Reference;
            internal bool MatchesAksRight(CKiris k) { return k.AksR == Reference.Name; }
            internal bool MatchesAksRightChecked(CKiris k) { return k.AksR == Reference.Name; }
            internal bool MatchesAksLeft(CKiris k) { return k.AksL == Reference.Name; }
            internal bool MatchesAksLeftOnly(CKiris k) { return k.AksL == Reference.Name; }
        }

        /// <summary>The axis record of the main axis named by an axis position.</summary>
        internal sealed class FileKey
        {
            internal AksRightLeftFilter RightFilter;
            internal KeyValuePair<string, double> NameEntry;
            internal bool MatchesMainAxisOrEntry(CAks a) { return a.MainAxis == RightFilter.Owner.axisSettings.MainAxis && a.Name == NameEntry.Key; }
        }

        internal sealed class KeyNameMatcher
        {
            internal KeyValuePair<string, double> NameEntry;
            internal bool MatchesEntryName(CAks a) { return a.Name == NameEntry.Key; }
            internal bool MatchesEntryNameChecked(CAks a) { return a.Name == NameEntry.Key; }
        }

        /// <summary>The axis the target beam ends on.</summary>
        internal sealed class HeaderFontKey
        {
            internal CKiris Target;
            internal bool MatchesNameAgainstTarget(CAks a) { return a.Name == Target.AksR; }
        }

        /// <summary>The beam that starts where the given one ends.</summary>
        internal sealed class KirisFilter
        {
            internal CKiris Kiris;
            internal bool MatchesLeftKirisRight(CKiris k) { return k.AksL == Kiris.AksR; }
        }

        /// <summary>The target axis in Items and the beam that ends on the axis after it.</summary>
        internal sealed class AksFinder
        {
            internal CAks Target;
            internal List<CAks> Items;
            internal int Index;
            internal bool MatchesTarget(CAks a) { return a.Name == Target.Name; }
            internal bool MatchesNextItemName(CKiris k) { return k.AksR == Items[Index + 1].Name; }
        }

        /// <summary>The target axis in Items and the beam that starts on the axis before it.</summary>
        internal sealed class AksSearch
        {
            internal CAks Target;
            internal List<CAks> Items;
            internal int Index;
            internal bool MatchesTargetName(CAks a) { return a.Name == Target.Name; }
            internal bool MatchesPreviousItemName(CKiris k) { return k.AksL == Items[Index - 1].Name; }
        }

        /// <summary>The section drawn for the named beam.</summary>
        internal sealed class DimStyleSourceA
        {
            internal string ExpectedName;
            internal bool MatchesKesitKirisName(CKesit s) { return s.Kiris == ExpectedName; }
        }

        // Named only as type arguments of the decoders; they have no members.
        internal sealed class AxisExpectedMatcher { }
        internal sealed class LabelFormat { }
        internal sealed class LabelStrings { }
        internal sealed class DimStyleSourceB { }
        internal sealed class ColumnTexts { }
        internal sealed class AqTargetFilter { }
    }
}
