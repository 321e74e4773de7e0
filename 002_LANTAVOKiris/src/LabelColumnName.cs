/*
 * Holds fixed Turkish display strings for labels, captions, file dialog filters and parenthesized
 * name tags, plus a four-entry array filled once by lookups when the class is first used.
 */
namespace LANTAVO.Kiris
{
    public static class LabelColumnName
    {
        /// <summary>
        /// Filled only by the static constructor, with four entries in the order of the lookups
        /// below.
        /// </summary>
        public static readonly string[] KIROTR;
        public const string DEMILV = "İlave";
        public const string DEMACK = "Açıklık";
        public const string DEMMON = "Montaj";
        public const string DEMUIL = "Üst ilave";
        public const string DEMAIL = "Alt ilave";
        public const string DEMGOV = "Gövde";
        /// <summary>
        /// Composite format string where {1} appears twice, so callers must supply at least two
        /// arguments.
        /// </summary>
        public const string LBTEXT = "{1} ise sıkıştırılmış bölge devam etsin. (Lb={0}{1})";
        /// <summary>
        /// Filter in the "description|pattern" form that file dialogs expect.
        /// </summary>
        public const string FDFDWG = "Çizim dosyaları (*.dwg)|*.dwg";
        public const string FDFXLS = "Excel dosyaları (*.xls veya *.xlsx)|*.xlsx;*.xls";
        public const string NAMEIL = "(İLAVE)";
        public const string NAMEAC = "(AÇIKLIK)";
        public const string NAMEMO = "(MONTAJ)";
        public const string NAMEGO = "(GÖVDE)";

        [System.Security.SecuritySafeCritical]
        static LabelColumnName()
        {
            // Runs before the lookups that fill KIROTR.
            KirisHelper.RegisterResourceResolver();
            KIROTR = new string[]
            {
                KirisForm.LookupCachedString(26551132, typeof(KirisForm.HeaderFontKey), 3),
                KirisForm.LookupCachedString(26551106, typeof(Resources2.ColorKey), 2),
                KirisForm.LookupCachedString(26551113, typeof(KirisForm.AksFinder), 0),
                KirisForm.LookupCachedString(26551155, typeof(fBar), 0)
            };
        }
    }
}
