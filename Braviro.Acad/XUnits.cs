// The maker's Braviro.Acad library is missing from the tree; this is its length-unit part: a length
// held in a drawing unit and read or written in centimetres.
using System;
using System.Collections.Specialized;

namespace Braviro.Acad
{
    public enum EDistanceUnits { eMillimeters, eCentimeters, eMeters, eKilometers }

    public partial class XUnits
    {
        readonly EDistanceUnits units;

        public XUnits(EDistanceUnits units) { this.units = units; }

        /// <summary>The length in the unit this object was made with; a new object holds one unit (CKolon reads a new one's AsCm as centimetres per unit).</summary>
        public double CurrentValue { get; set; } = 1;

        /// <summary>Centimetres in one unit.</summary>
        double CmPerUnit
        {
            get
            {
                switch (units)
                {
                    case EDistanceUnits.eMillimeters: return 0.1;
                    case EDistanceUnits.eMeters: return 100;
                    case EDistanceUnits.eKilometers: return 100000;
                    default: return 1;
                }
            }
        }

        public double AsCm
        {
            get { return CurrentValue * CmPerUnit; }
            set { CurrentValue = value / CmPerUnit; }
        }
    }

    public static partial class XStr
    {
        /// <summary>Adds the trimmed, non-empty parts of s split at sep; a text without sep is no list and adds nothing.</summary>
        public static bool sepStrList(string s, char sep, ref StringCollection list)
        {
            bool found = false;
            if (s == null || s.IndexOf(sep) < 0) return false;
            foreach (var part in s.Split(sep))
            {
                var p = part.Trim();
                if (p.Length == 0) continue;
                list.Add(p);
                found = true;
            }
            return found;
        }
    }
}
