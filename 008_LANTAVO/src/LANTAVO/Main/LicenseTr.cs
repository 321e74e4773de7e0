/*
 * Holds the user-facing license status texts, several of them format strings with positional
 * placeholders, plus small generic wrappers around AutoCAD, Windows Forms, HASP and rebar members.
 * Each wrapper reaches its target member only when the XOR of two of its integer or char arguments
 * equals a fixed constant. On any other pair it returns a fixed fallback or does nothing. Callers
 * must pass a matching pair for the real call to take place.
 */
namespace LANTAVO.Main
{
    public static class LicenseTr
    {
        internal const string LicenseCheckExhaustedMessage = "Lisans dosyanız kontrol edilemedi.\nToplam kullanım hakkınız dolduğundan \nyazılımınız yüklenemedi!\n\nLütfen internete bağlanıp tekrar yüklemeyi deneyin.\nSorun çözülemiyorsa firmamızla irtibata geçiniz.";

        /// <summary>
        /// Needs two format arguments: {0} takes the count of remaining uses and {1} the error
        /// text.
        /// </summary>
        internal const string RemainingUsesMessage = "Lisans dosyanız kontrol edilemediğinden \nbu oturum hariç {0} kullanım hakkınız kaldı!\nInternet bağlantınızı kontrol ediniz.\n\nHata:{1}";

        internal const string OneWeekOfflineMessage = "Lisans dosyanıza son 7 gündür bağlanamadık!\nBir haftalık kullanım süreniz dolduğundan \nyazılımınız yüklenemedi!\n\n1) Sunucunuzdaki lisans dosyalarına ulaşmayı deneyiniz.\n2) Sunucunuzdaki lisans yazılımını kontrol ediniz.\nSorun çözülemiyorsa firmamızla irtibata geçiniz.";

        /// <summary>
        /// {0} receives the date until which the software stays usable.
        /// </summary>
        internal const string UsableUntilDateMessage = "\nLisans dosyanıza ulaşamadık!\n{0} tarihine kadar yazılımınız kullanmaya devam edebilirsiniz...";

        internal const string ServerLicenseFileMissingMessage = "\nSunucu üzerindeki lisans dosyası bulunamadı!";

        internal const string ServerLicenseNotObtainedMessage = "\nSunucu üzüerinden lisans alınamadı!";

        internal const string TechnicianLicenseMissingMessage = "Tekniker yazılımı lisansı bulunamadı!";

        internal const string BeamLicenseMissingMessage = "Kiriş yazılımı lisansı bulunamadı!";

        internal const string QuantityLicenseMissingMessage = "Metraj yazılımı lisansı bulunamadı!";

        internal const string ColumnLicenseMissingMessage = "Kolon yazılım lisansı bulunamadı!";

        /// <summary>
        /// Lisans dosyanın okunulduğuna ilişkin başarılı bilgi mesajı
        /// </summary>
        internal const string LicenseReadSuccessMessage = "\nLisans dosyanız başarı ile okundu.";

        internal const string LockProblemMessage = "Kilit ve lisansınızla ilgili bir sorun oluştu!\nLütfen firmamızla bağlantıya geçiniz.";

        /// <summary>
        /// Lisans tarihine kadar gösterilecek tarih formatı
        /// </summary>
        internal const string ValidUntilDateMessage = "{0} tarihine kadar kullanılabilir.";

        /// <summary>
        /// {0} receives the highest AutoCAD version the license covers.
        /// </summary>
        internal const string AutoCadVersionLicenseMessage = "\nLisansınız AutoCAD {0} ve daha düşük sürümler için geçerlidir..";

        /// <summary>
        /// Kullanmak istediğndiniz sürüm ilişkin lisans bulunamadığına ilişkin mesaj
        /// </summary>
        internal const string VersionLicenseNotFoundMessage = "\nKullanmak istediğiniz sürüme ilişkin lisans bulunamadı!";

        /// <summary>
        /// Internet bağlantınızın olamaması durumunda gösterilecek mesaj
        /// </summary>
        internal const string OfflineRemainingTimeMessage = "İnternet bağlantınız olmadığında \n{0}g, {1}s, {2}dk. süreyle kullanılabilir.";

        /// <summary>
        /// Advances the enumerator only when h XOR s is 66; for example h = 64 and s = (char)2 give
        /// 66 - 66 = 0. Any other pair returns false without moving, which a loop would read as the
        /// end of the data.
        /// </summary>
        internal static bool EnumerateResultBuffer<T0>(T0 b, short h, char s) where T0 : global::Autodesk.AutoCAD.DatabaseServices.ResultBufferEnumerator
        {
            if ((h ^ s) - 66 == 0)
            {
                return b.MoveNext();
            }
            return false;
        }

        /// <summary>
        /// Returns the real vertex count only when s XOR h is 37. Otherwise it returns 8, which is
        /// not read from the polyline at all.
        /// </summary>
        internal static int GetVertexCount<T0>(T0 b, int h, int s) where T0 : global::Autodesk.AutoCAD.DatabaseServices.Polyline
        {
            if ((s ^ h) - 37 == 0)
            {
                return b.NumberOfVertices;
            }
            return 8;
        }

        /// <summary>
        /// Draws the border only when s XOR h is 95; any other pair leaves the tooltip undrawn.
        /// </summary>
        internal static void DrawToolTipBorder<T0>(T0 b, int h, char s) where T0 : global::System.Windows.Forms.DrawToolTipEventArgs
        {
            if ((s ^ h) - 95 == 0)
            {
                b.DrawBorder();
            }
        }

        /// <summary>
        /// Assigns h only when y XOR s is 115; otherwise the page keeps its current setting.
        /// </summary>
        internal static void SetTabVisualStyle<T0>(T0 b, bool h, char s, int y) where T0 : global::System.Windows.Forms.TabPage
        {
            if ((y ^ s) - 115 == 0)
            {
                b.UseVisualStyleBackColor = h;
            }
        }

        /// <summary>
        /// Sets h as the background only when ba XOR s is 120; otherwise the control is left
        /// untouched.
        /// </summary>
        internal static void SetBackgroundImage<T0, T1>(T1 b, T0 h, char s, char ba) where T0 : global::System.Drawing.Image where T1 : global::System.Windows.Forms.Control
        {
            if ((ba ^ s) - 120 == 0)
            {
                b.BackgroundImage = h;
            }
        }

        /// <summary>
        /// Rotates b by angle h about point s when ba XOR c is 127. Otherwise it returns the
        /// default Point2d, whose coordinates are zero.
        /// </summary>
        internal static Autodesk.AutoCAD.Geometry.Point2d RotatePoint(ref Autodesk.AutoCAD.Geometry.Point2d b, double h, Autodesk.AutoCAD.Geometry.Point2d s, char ba, int c)
        {
            if ((ba ^ c) - 127 == 0)
            {
                return b.RotateBy(h, s);
            }
            return default(Autodesk.AutoCAD.Geometry.Point2d);
        }

        /// <summary>
        /// A guard value of 0 gives B2max and 1 gives B7min; for example, s XOR h = 120 gives 1.
        /// Every other value returns the fixed constant.
        /// </summary>
        internal static double GetDonatiLimit<T0>(T0 b, short h, int s) where T0 : global::Braviro.Rebar.Donati
        {
            switch ((s ^ h) - 119)
            {
                case 0:
                    return b.B2max;
                case 1:
                    return b.B7min;
                default:
                    return 1.1539216969636856;
            }
        }

        internal static void AddCellContent<T0>(T0 b, short h, short s) where T0 : global::Autodesk.AutoCAD.DatabaseServices.CellContentsCollection
        {
            if ((h ^ s) - 58 == 0)
            {
                b.Add();
            }
        }

        /// <summary>
        /// When the guard matches, b is cast to string, so passing a non-string object throws
        /// InvalidCastException. A mismatch returns null.
        /// </summary>
        internal static string ToUpperText<T0>(T0 b, short h, int s) where T0 : class
        {
            if ((s ^ h) - 51 == 0)
            {
                return ((string)(object)b).ToUpper();
            }
            return null;
        }

        /// <summary>
        /// On a matching pair the file is read into h. Otherwise it returns StatusOk without
        /// reading and leaves h unchanged, so the caller sees success.
        /// </summary>
        internal static Aladdin.HASP.HaspStatus ReadHaspFile<T0>(T0 b, ref ulong h, int s, int a) where T0 : global::Aladdin.HASP.HaspFile
        {
            if ((s ^ a) - 43 == 0)
            {
                return b.Read(ref h);
            }
            return Aladdin.HASP.HaspStatus.StatusOk;
        }

        /// <summary>
        /// Returns the runtime type of b when h XOR s is 41, and typeof(FrameWork) for any other
        /// pair.
        /// </summary>
        internal static global::System.Type ResolveRuntimeType<T0>(T0 b, int h, char s)
        {
            if ((h ^ s) - 41 == 0)
            {
                return b.GetType();
            }
            return typeof(FrameWork);
        }
    }
}
