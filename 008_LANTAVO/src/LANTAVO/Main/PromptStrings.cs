/*
 * Holds the Turkish user-facing text of the rebar-drawing commands as compile-time constants. This
 * covers command-line prompts, warnings, yes/no confirmations and status notes. The class has no
 * state and no methods, so callers read the constants directly and hand them to the editor or to
 * formatting calls. Every entry whose name ends in Format carries composite-format placeholders
 * that the caller must fill in before showing it.
 */
using Braviro.Acad;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Braviro;
using Autodesk.AutoCAD.Runtime;
using Aladdin.HASP;
using Braviro.Rebar;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Main
{
    /// <summary>
    /// A static class holding only constants. Public members are visible outside the assembly and
    /// internal ones only inside it. Because C# copies a public const value into each referencing
    /// assembly at compile time, editing one of the public strings requires rebuilding any other
    /// assembly that uses it.
    /// </summary>
    public static class PromptStrings
    {
        /// <summary>
        /// Most prompts begin with "\n" so the text starts on a fresh command line rather than
        /// trailing after earlier output. Keep that prefix when adding new prompts.
        /// </summary>
        public const string GETLN1 = "\nUzunluğu gösterin:";
        public const string GETLN2 = "\nİkinci uzunluğu gösterin:";
        /// <summary>
        /// The embedded "\n\n" leaves a blank line between the notice and the closing yes/no
        /// question.
        /// </summary>
        public const string POZNUM = "\nBazı pozlar numaralandırılmamış!\n\nNumaralandırma yapılsın mı?";
        public const string SELLBL = "\nPoz etiketlerini seçin:";
        public const string GETMUL = "\nMetraj çarpanı:";
        public const string PICKLN = "\nUzunluk için bir çizgi ya da yazı seçin:";
        public const string METRTABH = "\nMetraj tablosu başlığını girin:";
        internal const string SelectRebarPrompt = "\nDonatı nesnesi seçin:";
        internal const string RebarTextPrompt = "\nDonatı çap, adet ve aralık için bir yazı gösterin:";
        internal const string SelectBalloonPrompt = "\nPoz balonu seçin:";
        internal const string SelectRebarOrBalloonPrompt = "\nDonatı ya da poz balonu nesnesi seçin:";
        internal const string OnlyRebarOrBalloonWarning = "\nSadece donatı ya da poz balonu seçebilirsiniz!";
        internal const string LockInvalidWarning = "\nKilidiniz takılı değil ya da bozuk!";
        internal const string StirrupCornerPrompt = "\nEtriye için köşe noktalarını gösterin (paspay dahil)";
        internal const string FirstPointPrompt = "\nİlk noktayı gösterin:";
        internal const string SecondPointPrompt = "\nİkinci noktayı gösterin:";
        internal const string NextPointPrompt = "\nSonraki nokta:";
        internal const string BeamModuleLoaded = "\nDonatıPRO Kiriş modülü yüklendi...";
        internal const string QuantityModuleLoaded = "\nDonatıPRO Metraj modülü yüklendi...";
        internal const string TechnikerModuleLoaded = "\nDonatıPRO Tekniker modülü yüklendi...";
        internal const string ColumnModuleLoaded = "\nDonatıpro Kolon modülü yüklendi...";
        /// <summary>
        /// {0} is the only placeholder. Calling string.Format on this text with no argument throws
        /// FormatException, while extra arguments are silently ignored.
        /// </summary>
        internal const string LayerListReadFormat = "\nGeçerli layer listesi okundu ({0}).";
        internal const string PlacementPointPrompt = "\nYerleşim noktasını gösterin:";
        /// <summary>
        /// Unlike the command-line prompts, this text has no leading newline and is split over
        /// several lines by embedded "\n". It ends with a question, so the caller is expected to
        /// collect a yes/no answer before acting.
        /// </summary>
        internal const string RevisionResetWarning = "Bu komut tüm revizyon bilgisini silecektir!\nProje revizyon numarası 0 yapılarak tarih güncellenecektir.\nBütün donatı ve etiket nesnelerinin poz numarası silinecektir!\nDevam etmek istiyor musunuz?";
        internal const string RevisionResetDone = "Revizyon sıfırlama yapıldı.";
        internal const string DeletePositionNumbersWarning = "Bu komut tüm poz numaralarını silecektir!\nSadece mevcut revizyon numarasına ait pozlar silinecektir.";
        /// <summary>
        /// Two placeholders filled in order. For example, string.Format(RevisionInfoFormat, 2, "A")
        /// yields "Revizyon bilgisi: 2, A".
        /// </summary>
        internal const string RevisionInfoFormat = "Revizyon bilgisi: {0}, {1}";
        internal const string SelectBalloonToConnect = "\nBağlanacak poz balonunu seçin:";
        internal const string ConnectedPosNotInQuantity = "\nBağlanan poz nesnesi metraja dahil edilmeyecek!";
        internal const string SelectLabelType = "\nEtiket tipini seçin:";
        internal const string RenumberRevisionWarning = "Bu komut şu anki revizyon numarasına ait\ntüm poz numaralarını değiştirerek yeniden düzenleyecektir!";
        internal const string RenumberDrawingWarning = "Bu komut çizimdeki tüm poz numaralarını\ndeğiştirerek yeniden düzenleyecektir!";
        internal const string SelectObjectForAutoDefine = "\nOtomatik tanımlama için uygun bir nesne seçin:";
        internal const string OnlyLineOrPolylineWarning = "\nSadece çizgi, polyline ve akıllı donatı seçebilirsiniz!";
        internal const string RebarCountLabel = "\nDemir adedi";
        internal const string QuantityMultiplierLabel = "\nAdet çarpanı";
        internal const string RebarDiameterLabel = "\nDemir çapı";
        internal const string RebarSpacingLabel = "\nDemir aralığı";
        internal const string SelectRegionForCount = "\nDemir adedini bulmak için yerleşim bölgesini gösterin:";
        internal const string RebarDiameterToFind = "\nAranacak demir çapı:";
        internal const string NewRebarDiameterPrompt = "\nYeni demir çapı:";
        internal const string StirrupDiameterPrompt = "\nKanca boyları değişecek etriyelerin çapını girin:";
        /// <summary>
        /// {0} is shown in parentheses just before the colon, so whatever value the caller passes
        /// appears inside the question itself.
        /// </summary>
        internal const string NewHookLengthFormat = "\nYeni kanca boyunu girin ({0}):";
        internal const string SelectRebarAndBalloons = "\nDonatı ve balon nesnelerini seçin:";
        /// <summary>
        /// {0} is a count placed at the start. Passing 5 gives "\n5 adet etriye değiştirildi.Lütfen
        /// kesit çizimlerinizi güncelleyin!".
        /// </summary>
        internal const string StirrupChangedFormat = "\n{0} adet etriye değiştirildi.Lütfen kesit çizimlerinizi güncelleyin!";
        internal const string NewStirrupHeightPrompt = "\nYeni etriye yüksekliği:";
        internal const string NewStirrupWidthPrompt = "\nYeni etriye genişliği:";
        internal const string NetLengthPrompt = "\nKancalar hariç net çiroz uzunluğu:";
        internal const string StirrupLayoutFirstPoint = "\nÇiroz yerleşimi ilk nokta:";
        internal const string StirrupLayoutSecondPoint = "\nÇiroz yerleşimi ikinci nokta:";
        internal const string StyleLayerMismatchWarning = "Güncel LAYER listesi ile okunan stil dosyası uyuşmuyor!\nLAYER listeniz güncellenecek ve seçimlerinizi düzenlemeniz gerekecek.";
        internal const string NewDrawingScalePrompt = "Lütfen yeni çizim ölçeğini giriniz:";
        internal const string OnlySpacingRebarWarning = "\nSadece aralık notasyonlu donatı seçebilirsiniz!";
        internal const string SpacingTwoPointPrompt = "\nYerleşim aralığını iki nokta göstererek belirleyin:";
        internal const string BalloonAnglePrompt = "\nBalon yerleşim açısını girin:";
        /// <summary>
        /// Three placeholders in a fixed order: diameter, count, spacing. For example, passing 12,
        /// 8 and 20 gives "\nÇap=12, Adet=8, Aralık:20". Swapping the argument order would mislabel
        /// the values.
        /// </summary>
        internal const string RebarInfoFormat = "\nÇap={0}, Adet={1}, Aralık:{2}";
        /// <summary>
        /// The numbered choices 0 to 2 are written into the text itself. Any code that interprets
        /// the typed number must use the same numbering, and adding or reordering arrow types means
        /// editing this string too.
        /// </summary>
        internal const string ArrowTypePrompt = "\nAralık oku tipini seçin (0=Dolu ok, 1=Gergedan, 2=Açık ok):";
        internal const string AxisNamePrompt = "\nAks ismini girin:";
        internal const string AxisSpacingPrompt = "\nAks aralığını girin:";
        internal const string GonyeLengthPrompt = "\nGönye boyunu girin:";
        /// <summary>
        /// The unit (mm) and the meaning of zero as "none" are stated only in this text. Changing
        /// how the answer is interpreted therefore also means changing the wording here.
        /// </summary>
        internal const string WrapDiameterPrompt = "\nSaran demir çapı (mm) (yoksa 0 girin)";
        internal const string SupportTypeWarning = "** Mesnet tipini kontrol edin !";
        internal const string CoverPrompt = "\nPas payı:";
        /// <summary>
        /// These public constants report which source the base settings were built from: the shared
        /// style file here, default values in the next line.
        /// </summary>
        public const string PRJDEFSTL = "\nDonatıPRO temel ayarları ortak stil dosyanızdan okundu.";
        public const string PRJDEFDEF = "\nDonatıPRO temel ayarları varsayılan değerlerden oluşturuldu.";
        public const string KOLYUKDEG = "Kolon yüksekliğini değiştirdiniz!\nBu değişiklik kiriş kotlarına yansıtılacak!\nDevam etmek ister misiniz?";
        public const string OWRITEPRJ = "Mevcut proje ayarlarınız stil dosyanızdaki ayarlar ile\ndeğiştirilecek. Devam etmek ister misiniz?";
        public const string RSTCOLBARQTY = "Kolon donatı sayıları varsayılan değerleregetirilecek! Devam etmek ister misiniz?";
        internal const string MarkPointPrompt = "\nİşaretleme noktasını gösterin:";
        /// <summary>
        /// Short plain words with no newline, unlike the prompts, so they can be inserted into
        /// other text without breaking a line.
        /// </summary>
        internal const string YesText = "Evet";
        internal const string NoText = "Hayır";
    }
}
