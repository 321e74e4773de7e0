/*
 * Holds the Turkish error, warning and confirmation texts as constants, together with one shared
 * static int array. Several texts are composite format strings with {0}… placeholders that the
 * caller must fill in the order the text expects. Texts that open with "\n" print on a fresh line;
 * the others have no leading newline.
 */
namespace LANTAVO.Main
{
    /// <summary>
    ///  Global Error messages
    /// </summary>
    public static class TurkishMessages
    {
        /// <summary>
        /// The two placeholders are adjacent with no space, so the values join directly. For
        /// example 1200 and "cm" give "…en çok 1200cm ile…".
        /// </summary>
        public const string MAXRBLEN = "Demir boyu en çok {0}{1} ile sınırlıdır!";

        /// <summary>
        /// {0} takes detail about the failed read, inserted inside the parentheses.
        /// </summary>
        public const string LAYREADE = "\nLayer ve stil listesi okunamadı ({0})!";
        public const string LAYINSF = "\nÇizimdeki katman yapısı DonatıPRO ile uyumlu değil!\nStil dosyanızdan yeni katmanlar yüklensin mi?\n(Dikkat: Bu işlem katman listesinde fazla katmanlar görünmesine sebep olabilir)";
        public const string INVVAL = "Lütfen girilen değeri düzeltin!";//Invalid value
        public const string STYLESNR = "\nStil dosyası hazır değil!";
        public const string REGREADE = "\nWindows kayıt dosyası okunamadı!";//Registry keys cannot be read
        internal const string RangeValueRequired = "Aralık değerini girin!";
        /// <summary>
        /// {0} takes the error description text.
        /// </summary>
        internal const string ErrorDescription = "\nHata açıklaması: {0}";
        internal const string MissingOrInvalidValues = "Bazı değerler eksik ya da yanlış girilmiş";
        /// <summary>
        /// Its placeholder sits inside the parentheses, after "Cannot initialize...".
        /// </summary>
        internal const string InitializeFailed = "\nCannot initialize...({0})";//Cannot initialize...
        internal const string RebarLengthExceedsLimit = "Bazı donatıların boyu belirlenen tam boy \nuzunluğunu geçiyor. Lütfen kontrollerinizi yapın!";
        internal const string NoSpaceInCalloutBalloon = "\nSeçtiğiniz poz balonunda yer yok!";
        internal const string CalloutTagLinkFailed = "\nPoz etiketi bağlanamadı!";
        internal const string CalloutNumberingInvalid = "\nBazı pozlar hatalı numaralandırılmış!";
        internal const string InvalidEnteredValue = "Girilen değer uygun değil!";
        internal const string InvalidBarDiameter = "\nGirilen demir çapı uygun değil!";
        internal const string RegistryWriteFailed = "\nWindows kayıt dosyasına yazılamıyor!";
        /// <summary>
        /// {0} is the physical bend length that the fixed value has to equal.
        /// </summary>
        internal const string FixedValueMustMatchBendLength = "Sabit değer fiziki büküm boyundan ({0}) farklı olamaz!";
        /// <summary>
        /// The placeholders fill in the order bend length, lower limit, upper limit. For example
        /// 50, 40 and 45 describe a bend length above the upper limit.
        /// </summary>
        internal const string BendLengthOutOfRange = "Fiziki büküm boyu ({0}),\ndeğişken boy alt ({1}) ve üst ({2}) sınırları içinde kalmalıdır!";
        /// <summary>
        /// {0} takes the maximum number of branches allowed.
        /// </summary>
        internal const string MaxBranchedRebarCount = "\nDonatıPRO ile en çok {0} kollu donatı çizilebilir!";
        internal const string NoRebarLinkedToObject = "\nSeçtiğiniz nesneye bağlı donatı bulunamadı!";
        /// <summary>
        /// {0} takes the collected diameter that the tag's diameter is compared against.
        /// </summary>
        internal const string TagDiameterMismatch = "\nSeçilen poz etiketindeki çap değeri, toplanan çap ({0}) değerine uygun değil!";
        internal const string TagQuantityMultiplierMismatch = "\nSeçilen poz etiketindeki adet çarpanı farklı!";
        /// <summary>
        /// {0} takes the minimum length.
        /// </summary>
        internal const string MinSquareLength = "\nGönye boyu en az {0} olmalıdır!";
        internal const string SpanNotSufficient = "\nGösterdiğiniz açıklık yeterli değil!";
        internal const string ExpandedTypeTableUnsupported = "\nBu komutla genişletilmiş tip tabloyu kullanamazsınız!\nLütfen DP_METRAJ komutunu deneyin...";
        internal const string LengthNotDisplayableForTag = "\nBu tip poz etiketinde uzunluk gösterilemez!";
        /// <summary>
        /// In the C# literal, \\ becomes one backslash and \" becomes a quote, so the user sees the
        /// characters &lt;&gt;/\":;?*|=.
        /// </summary>
        internal const string InvalidNameCharacters = "İsimlendirmede <>/\\\":;?*|= karakterleri kullanılamaz!";
        internal const string TagTextNotSuitable = "\nSeçilen poz yazısı bu işlem için uygun değil!";
        internal const string ProjectSettingsReadFailed = "Proje ayarları okunamadı!";
        internal const string StirrupsIncomplete = "Etriyeler tamamlanmamış!";
        internal const string VerticalBarCountsInvalid = "Düşey donatı sayıları hatalı!";
        internal const string ConfinementZoneTooShort = "Sarılma bölgesi uzunluğu yetersiz!";
        /// <summary>
        /// Ends with a question asking whether to continue, so it reads as a confirmation rather
        /// than a plain error.
        /// </summary>
        internal const string CoverValueTooLow = "Girdiğiniz pas payı değeri çok düşük!\nDevam etmek istiyor musunuz?";

        /// <summary>
        /// A mutable static array that is not set here, so it is null until assigned. The one
        /// reference is shared across the whole process.
        /// </summary>
        internal static int[] BarValues;
    }
}
