/*
 * Describes a size range from Min to Max together with a Multiplier count. Len and UnitLen work
 * from the midpoint of the range, while Text and _text render the range as whole numbers, with
 * Text scaling it by the current project's unit factor first.
 */
using System.Windows.Forms;
using App.Icons;

namespace LANTAVO.Main
{
    public struct SBoyut
    {
        public double Min;
        public double Max;
        public int Multiplier;

        public double Len
        {
            get
            {
                // Midpoint times the count, so Min 100, Max 120 and Multiplier 3 give 110 × 3 =
                // 330.
                double val = (Max + Min) / 2 * Multiplier;
                return val;
            }
        }

        public double UnitLen
        {
            get
            {
                double val = (Max + Min) / 2;
                return val;
            }
        }

        public string Text
        {
            get
            {
                double factor = ProjectGlobals.CurrentProject.DbUnitFactor;
                string str = BalonJig.FormatString("{0:0}", Max * factor, 951, 1014);
                // One particular formatted value is swapped for a fixed replacement string; when
                // the range is real, the next line overrides it.
                if (dpTextStyle.StringMatches(str, RebarNative.DecodeString(6, 8, 312221381, 11), 'Ĕ', 'ŗ')) str = RebarNative.DecodeString(4, 4, 312221389, 9);
                // A real range prints both ends, so Min 100, Max 120 and factor 1 give "100-120".
                if (Min != Max) str = DicHelpers.FormatText("{0:0}-{1:0}", Min * factor, Max * factor, 628, 533);
                return str;
            }
        }

        public string _text
        {
            get
            {
                string str = BalonJig.FormatString("{0:0}", Max, 277, 340);
                if (Min != Max) str = DicHelpers.FormatText("{0:0}-{1:0}", Min, Max, 950, 983);

                return str;
            }
        }
    }
}
