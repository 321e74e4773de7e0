// The maker's libraries are missing from the tree; this is their text part: the localised texts of
// Braviro.Rebar.Langs and Braviro.Const2 are not in the tree, so a text is the stable token of its
// key (the key itself) and no text is made up.
namespace Braviro.Rebar
{
    public static class Langs
    {
        public static class Lang
        {
            /// <summary>The text of the key in the active language; the translations are not in the tree, so the key itself.</summary>
            public static string T(string key) { return key; }
        }

        /// <summary>The keys of the texts.</summary>
        public static class TR
        {
            public const string T_PASPAY = "T_PASPAY";
            public const string T_TAMBOY = "T_TAMBOY";
            public const string T_MINGON = "T_MINGON";
            public const string T_RSTLBLTEXTS = "T_RSTLBLTEXTS";
            public const string T_RSTLENGTHS = "T_RSTLENGTHS";
            public const string DIA = "DIA";
            public const string T_ALIGNLBL = "T_ALIGNLBL";
            public const string T_INSERT = "T_INSERT";
            public const string T_CHANGE = "T_CHANGE";
            public const string T_BALSCLD = "T_BALSCLD";
            public const string STILDWG = "STILDWG";
        }
    }
}

namespace Braviro
{
    /// <summary>Report captions shared by the modules; the texts are not in the tree, so each is its name.</summary>
    public static class Const2
    {
        public const string PROJELIST = "PROJELIST";
        public const string YAPIADLIST = "YAPIADLIST";
    }
}

namespace DP54
{
    public static class BLibLang
    {
        /// <summary>The length text before any length is known.</summary>
        public const string LangCodeId_mesRef_16 = "";
        /// <summary>Between the repeat count and the quantity: "3x10".</summary>
        public const string LangCodeId_mesRef_123 = "x";
        /// <summary>Between the two ends of a range: "250~290".</summary>
        public const string LangCodeId_mesRef_124 = "~";
    }

    public static class strUtil
    {
        /// <summary>A new unique code (32 hexadecimal digits).</summary>
        public static string CreateCode() { return System.Guid.NewGuid().ToString("N"); }
    }

    public static class prwUtil
    {
        /// <summary>
        /// Rounds len to the decimals fmt names ("1": one decimal; fmt that is no number is a .NET
        /// number format and len stays) and returns its text in the current culture.
        /// </summary>
        public static string FormatLenUnit(ref double len, string fmt)
        {
            int decimals;
            if (!int.TryParse(fmt, out decimals)) return len.ToString(fmt);
            decimals = System.Math.Max(0, System.Math.Min(15, decimals));
            len = System.Math.Round(len, decimals, System.MidpointRounding.AwayFromZero);
            return len.ToString("F" + decimals);
        }
    }
}
