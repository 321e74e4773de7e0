/*
 * Holds the Turkish license status and error texts shown to the user, as constants in one static
 * partial class. Some are composite format templates whose {0} and {1} placeholders a caller
 * fills. Several verbatim literals begin with a line break, so they start on a new line when
 * appended to other text.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using App.Icons;

namespace LANTAVO.Main
{
    public static partial class LicenseMessages
    {
        /// <summary>
        /// Static reference field with no initializer, so it stays null until some code assigns it.
        /// </summary>
        internal static char[] CharBuffer;

        /// <summary>
        /// Text for when the license could not be checked and the total usage quota has run out.
        /// </summary>
        internal const string LicenseCheckQuotaExhausted = @"Lisans dosyanız kontrol edilemedi.
Toplam kullanım hakkınız dolduğundan 
yazılımınız yüklenemedi!

Lütfen internete bağlanıp tekrar yüklemeyi deneyin.
Sorun çözülemiyorsa firmamızla irtibata geçiniz.";

        /// <summary>
        /// {0} takes the uses left excluding this session and {1} the error text, e.g. 3 and a
        /// timeout message.
        /// </summary>
        internal const string LicenseCheckUsesRemaining = @"Lisans dosyanız kontrol edilemediğinden 
bu oturum hariç {0} kullanım hakkınız kaldı!
Internet bağlantınızı kontrol ediniz.

Hata:{1}";

        /// <summary>
        /// Text for when the license has been unreachable for seven days, so the one-week grace
        /// period has ended.
        /// </summary>
        internal const string LicenseUnreachedForWeek = @"Lisans dosyanıza son 7 gündür bağlanamadık!
Bir haftalık kullanım süreniz dolduğundan 
yazılımınız yüklenemedi!

1) Sunucunuzdaki lisans dosyalarına ulaşmayı deneyiniz.
2) Sunucunuzdaki lisans yazılımını kontrol ediniz.
Sorun çözülemiyorsa firmamızla irtibata geçiniz.";

        /// <summary>
        /// {0} takes the last date on which use may continue.
        /// </summary>
        internal const string LicenseUnreachableUntilDate = @"
Lisans dosyanıza ulaşamadık!
{0} tarihine kadar yazılımınız kullanmaya devam edebilirsiniz...";

        internal const string ServerLicenseFileMissing =
            @"
Sunucu üzerindeki lisans dosyası bulunamadı!";

        internal const string ServerLicenseFetchFailed =
            @"
Sunucu üzüerinden lisans alınamadı!";

        internal const string TechnicianLicenseMissing =
            @"Tekniker yazılımı lisansı bulunamadı!";

        internal const string BeamLicenseMissing =
            @"Kiriş yazılımı lisansı bulunamadı!";

        internal const string QuantityLicenseMissing =
            @"Metraj yazılımı lisansı bulunamadı!";

        internal const string ColumnLicenseMissing =
                @"Kolon yazılım lisansı bulunamadı!";


        internal const string LicenseReadSuccess =
            @"
Lisans dosyanız başarı ile okundu.";

        internal const string LockLicenseError = @"Kilit ve lisansınızla ilgili bir sorun oluştu!
Lütfen firmamızla bağlantıya geçiniz.";

        /// <summary>
        /// {0} takes the expiry date.
        /// </summary>
        internal const string UsableUntilDate =
            @"{0} tarihine kadar kullanılabilir.";

        /// <summary>
        /// {0} takes the highest AutoCAD version the license covers.
        /// </summary>
        internal const string AutoCadVersionLicense =
            @"
Lisansınız AutoCAD {0} ve daha düşük sürümler için geçerlidir..";

        internal const string VersionLicenseMissing = @"
Kullanmak istediğiniz sürüme ilişkin lisans bulunamadı!";
    }
}
