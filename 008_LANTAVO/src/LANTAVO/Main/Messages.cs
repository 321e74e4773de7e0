/*
 * Holds the Turkish command-line prompts, warnings and format strings used by the plug-in, plus a
 * set of small generic helpers that each perform one AutoCAD, Windows Forms, Donati/Balon or HASP
 * operation. Every helper takes two integer or char keys and works out a selector as (key1 XOR
 * key2) minus a per-method constant; only a selector of 0 (or a few small values in the multi-case
 * setters) performs a real operation. Any other selector makes the helper do nothing or return a
 * fixed default. The static constructor registers resolvers before the first helper runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Aladdin.HASP;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using Braviro.Acad;
using Braviro.Rebar;

namespace LANTAVO.Main
{
    /// <summary>
    /// Static, so it holds no per-instance state; the only thing shared is what the static
    /// constructor sets up through fProject.
    /// </summary>
    public static class Messages
    {
        /// <summary>
        /// Prompts that start with \n begin on a new command-line row, so they do not run on after
        /// earlier output.
        /// </summary>
        public const string GETLN1 = "\nUzunluğu gösterin:";
        public const string GETLN2 = "\nİkinci uzunluğu gösterin:";
        /// <summary>
        /// The (E/H) at the end lists the two answers the user is expected to type; the blank line
        /// separates the warning from the question.
        /// </summary>
        public const string POZNUM = "\nBazı pozlar numaralandırılmamış!\n\nNumaralandırma yapılsın mı? (E/H)";
        public const string SELLBL = "\nPoz etiketlerini seçin:";
        public const string GETMUL = "\nMetraj çarpanı:";
        public const string PICKLN = "\nUzunluk için bir çizgi ya da yazı seçin:";
        public const string METRTABH = "\nMetraj tablosu başlığını girin:";
        internal const string DonatiSelectPrompt = "\nDonatı nesnesi seçin:";
        internal const string RebarInfoTextPrompt = "\nDonatı çap, adet ve aralık için bir yazı gösterin:";
        internal const string BalloonSelectPrompt = "\nPoz balonu seçin:";
        internal const string RebarOrBalloonPrompt = "\nDonatı ya da poz balonu nesnesi seçin:";
        internal const string OnlyRebarOrBalloonError = "\nSadece donatı ya da poz balonu seçebilirsiniz!";
        internal const string LockInvalidError = "\nKilidiniz takılı değil ya da bozuk!";
        internal const string StirrupCornerPrompt = "\nEtriye için köşe noktalarını gösterin (paspay dahil)";
        internal const string FirstPointPrompt = "\nİlk noktayı gösterin:";
        internal const string SecondPointPrompt = "\nİkinci noktayı gösterin:";
        internal const string NextPointPrompt = "\nSonraki nokta:";
        internal const string BeamModuleLoaded = "\nDonatıPRO Kiriş modülü yüklendi...";
        internal const string QuantityModuleLoaded = "\nDonatıPRO Metraj modülü yüklendi...";
        internal const string TeknikerModuleLoaded = "\nDonatıPRO Tekniker modülü yüklendi...";
        internal const string ColumnModuleLoaded = "\nDonatıpro Kolon modülü yüklendi...";
        /// <summary>
        /// {0} is a composite-format placeholder, so this must go through string.Format (or an
        /// equivalent) with one argument.
        /// </summary>
        internal const string LayerListRead = "\nGeçerli layer listesi okundu ({0}).";
        internal const string PlacementPointPrompt = "\nYerleşim noktasını gösterin:";
        /// <summary>
        /// Unlike the command-line prompts, this and the following multi-line warnings have no
        /// leading \n and break their lines with embedded \n.
        /// </summary>
        internal const string ResetRevisionWarning = "Bu komut tüm revizyon bilgisini silecektir!\nProje revizyon numarası 0 yapılarak tarih güncellenecektir.\nBütün donatı ve etiket nesnelerinin poz numarası silinecektir!\nDevam etmek istiyor musunuz?";
        internal const string RevisionResetDone = "Revizyon sıfırlama yapıldı.";
        internal const string DeleteAllPozWarning = "Bu komut tüm poz numaralarını silecektir!\nSadece mevcut revizyon numarasına ait pozlar silinecektir.";
        /// <summary>
        /// Needs two format arguments, filling {0} and {1} in that order.
        /// </summary>
        internal const string RevisionInfoFormat = "Revizyon bilgisi: {0}, {1}";
        internal const string ConnectBalloonPrompt = "\nBağlanacak poz balonunu seçin:";
        internal const string ConnectedPozWarning = "\nBağlanan poz nesnesi metraja dahil edilmeyecek!";
        internal const string LabelTypePrompt = "\nEtiket tipini seçin:";
        internal const string RenumberRevisionWarning = "Bu komut şu anki revizyon numarasına ait\ntüm poz numaralarını değiştirerek yeniden düzenleyecektir!";
        internal const string RenumberDrawingWarning = "Bu komut çizimdeki tüm poz numaralarını\ndeğiştirerek yeniden düzenleyecektir!";
        internal const string AutoIdentifyPrompt = "\nOtomatik tanımlama için uygun bir nesne seçin:";
        internal const string AutoIdentifyTypesError = "\nSadece çizgi, polyline ve akıllı donatı seçebilirsiniz!";
        internal const string BarCountLabel = "\nDemir adedi";
        internal const string CountMultiplierLabel = "\nAdet çarpanı";
        internal const string BarDiameterLabel = "\nDemir çapı";
        internal const string BarSpacingLabel = "\nDemir aralığı";
        internal const string FindBarCountPrompt = "\nDemir adedini bulmak için yerleşim bölgesini gösterin:";
        internal const string SearchBarDiameterPrompt = "\nAranacak demir çapı:";
        internal const string NewBarDiameterPrompt = "\nYeni demir çapı:";
        internal const string HookLengthChangePrompt = "\nKanca boyları değişecek etriyelerin çapını girin:";
        /// <summary>
        /// {0} takes one argument that is shown inside the parentheses after the prompt text.
        /// </summary>
        internal const string NewHookLengthPrompt = "\nYeni kanca boyunu girin ({0}):";
        internal const string BarAndBalloonSelectPrompt = "\nDonatı ve balon nesnelerini seçin:";
        /// <summary>
        /// {0} receives the number of stirrups changed.
        /// </summary>
        internal const string StirrupsChangedMessage = "\n{0} adet etriye değiştirildi.Lütfen kesit çizimlerinizi güncelleyin!";
        internal const string NewStirrupHeightPrompt = "\nYeni etriye yüksekliği:";
        internal const string NewStirrupWidthPrompt = "\nYeni etriye genişliği:";
        internal const string NetLengthPrompt = "\nKancalar hariç net çiroz uzunluğu:";
        internal const string LapFirstPointPrompt = "\nÇiroz yerleşimi ilk nokta:";
        internal const string LapSecondPointPrompt = "\nÇiroz yerleşimi ikinci nokta:";
        internal const string StyleMismatchWarning = "Güncel LAYER listesi ile okunan stil dosyası uyuşmuyor!\nLAYER listeniz güncellenecek ve seçimlerinizi düzenlemeniz gerekecek.";
        internal const string NewDrawingScalePrompt = "Lütfen yeni çizim ölçeğini giriniz:";
        internal const string SpacingNotationError = "\nSadece aralık notasyonlu donatı seçebilirsiniz!";
        internal const string SpacingPointsPrompt = "\nYerleşim aralığını iki nokta göstererek belirleyin:";
        internal const string BalloonAnglePrompt = "\nBalon yerleşim açısını girin:";
        /// <summary>
        /// Three placeholders, filled in order as diameter, count and spacing.
        /// </summary>
        internal const string BarInfoFormat = "\nÇap={0}, Adet={1}, Aralık:{2}";
        /// <summary>
        /// The prompt itself spells out the accepted values 0, 1 and 2, so any code reading the
        /// answer should accept only those three.
        /// </summary>
        internal const string ArrowTypePrompt = "\nAralık oku tipini seçin (0=Dolu ok, 1=Gergedan, 2=Açık ok):";
        internal const string AxisNamePrompt = "\nAks ismini girin:";
        internal const string AxisSpacingPrompt = "\nAks aralığını girin:";
        internal const string GonyeLengthPrompt = "\nGönye boyunu girin:";
        internal const string WrapBarDiameterPrompt = "\nSaran demir çapı (mm) (yoksa 0 girin)";
        internal const string SupportTypeWarning = "** Mesnet tipini kontrol edin !";
        internal const string CoverPrompt = "\nPas payı:";
        public const string PRJDEFSTL = "\nDonatıPRO temel ayarları ortak stil dosyanızdan okundu.";
        public const string PRJDEFDEF = "\nDonatıPRO temel ayarları varsayılan değerlerden oluşturuldu.";
        public const string KOLYUKDEG = "Kolon yüksekliğini değiştirdiniz!\nBu değişiklik kiriş kotlarına yansıtılacak!\nDevam etmek ister misiniz?";
        public const string OWRITEPRJ = "Mevcut proje ayarlarınız stil dosyanızdaki ayarlar ile\ndeğiştirilecek. Devam etmek ister misiniz?";
        public const string RSTCOLBARQTY = "Kolon donatı sayıları varsayılan değerleregetirilecek! Devam etmek ister misiniz?";
        internal const string MarkingPointPrompt = "\nİşaretleme noktasını gösterin:";

        /// <summary>
        /// Constant fields are inlined by the compiler and do not trigger this constructor; it runs
        /// once, before the first call to any helper method below.
        /// </summary>
        static Messages() {
            fProject.RegisterResolvers();
        }

        /// <summary>
        /// The selector is computed as ((key2 ^ key1) - 59) ^ 0, because subtraction binds tighter
        /// than XOR in C#, and XOR with 0 changes nothing. For example, key1 = 56 and key2 =
        /// (char)3 give 59 - 59 = 0, which returns id.IsNull. A selector of 1 returns id.IsValid,
        /// and any other value returns true.
        /// </summary>
        internal static bool IsEntityUsable(ref ObjectId id, short key1, char key2) {
            switch ((key2 ^ key1) - 59 ^ 0)
            {
                case 0:
                    return id.IsNull;
                case 1:
                    return id.IsValid;
                default:
                    return true;
            }
        }

        /// <summary>
        /// With a selector of 0, returns start minus end, which is negative when end is later:
        /// start 10:00 and end 10:05 give minus five minutes. Otherwise it returns a zero TimeSpan.
        /// </summary>
        internal static TimeSpan GetElapsedTime(DateTime start, DateTime end, int key1, int key2) {
            switch ((key2 ^ key1) - 15 ^ 0)
            {
                case 0:
                    return start - end;
                default:
                    return new TimeSpan();
            }
        }

        /// <summary>
        /// The generic constraint accepts ListBox, ComboBox or any other ListControl. The index is
        /// set only when (key1 ^ key2) equals 95; otherwise nothing happens.
        /// </summary>
        internal static void SetSelectedIndex<T0>(T0 control, int index, short key1, int key2) where T0 : ListControl {
            switch ((key1 ^ key2) - 95 ^ 0)
            {
                case 0:
                    control.SelectedIndex = index;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// value is converted with as string, so a non-string argument assigns null to the chosen
        /// property.
        /// </summary>
        internal static void SetRebarProperties<T0, T1>(T1 rebar, T0 value, int key1, short key2) where T0 : class where T1 : Donati {
            // Selectors 0 to 4 map in order to PozNoLay, AvLenT, B7T, B8T and Code. There is no
            // default branch, so any other selector leaves the rebar unchanged.
            switch ((key2 ^ key1) - 38 ^ 0)
            {
                case 0:
                    rebar.PozNoLay = value as string;
                    return;
                case 1:
                    rebar.AvLenT = value as string;
                    return;
                case 2:
                    rebar.B7T = value as string;
                    return;
                case 3:
                    rebar.B8T = value as string;
                    return;
                case 4:
                    rebar.Code = value as string;
                    return;
            }
        }

        /// <summary>
        /// Sets TextAlign only when (key2 ^ key1) equals 106; other key pairs leave the label as it
        /// is.
        /// </summary>
        internal static void SetLabelAlignment<T0>(T0 label, ContentAlignment alignment, int key1, short key2) where T0 : Label {
            switch ((key2 ^ key1) - 106 ^ 0)
            {
                case 0:
                    label.TextAlign = alignment;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// With a matching selector, index is passed straight to GetPoint3dAt, which expects a
        /// valid vertex index. Otherwise the method returns the origin, new Point3d().
        /// </summary>
        internal static Point3d GetPolylinePoint<T0>(T0 polyline, int index, int key1, int key2) where T0 : Polyline {
            switch ((key1 ^ key2) - 63 ^ 0)
            {
                case 0:
                    return polyline.GetPoint3dAt(index);
                default:
                    return new Point3d();
            }
        }

        /// <summary>
        /// Selectors 0 to 5 write the same double to DbTextHt, AraMin, B1, B3, B6min and B7min
        /// respectively. For example, key1 = 1 and key2 = 7 give 6 - 3 = 3, which sets B3.
        /// Unmatched selectors change nothing.
        /// </summary>
        internal static void SetRebarDimensions<T0>(T0 rebar, double value, int key1, int key2) where T0 : Donati {
            switch ((key2 ^ key1) - 3 ^ 0)
            {
                case 0:
                    rebar.DbTextHt = value;
                    return;
                case 1:
                    rebar.AraMin = value;
                    return;
                case 2:
                    rebar.B1 = value;
                    return;
                case 3:
                    rebar.B3 = value;
                    return;
                case 4:
                    rebar.B6min = value;
                    return;
                case 5:
                    rebar.B7min = value;
                    return;
            }
        }

        /// <summary>
        /// Changes AllowUserToDeleteRows only when the selector is 0.
        /// </summary>
        internal static void SetGridDeleteRows<T0>(T0 grid, bool allow, int key1, int key2) where T0 : DataGridView {
            switch ((key1 ^ key2) - 104 ^ 0)
            {
                case 0:
                    grid.AllowUserToDeleteRows = allow;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// The ObjectId is passed by ref but only read. A non-matching selector yields a default
        /// Handle.
        /// </summary>
        internal static Handle GetObjectHandle(ref ObjectId id, int key1, int key2) {
            switch ((key1 ^ key2) - 59 ^ 0)
            {
                case 0:
                    return id.Handle;
                default:
                    return new Handle();
            }
        }

        /// <summary>
        /// text goes through as string, so a non-string object sets an empty or null tooltip.
        /// </summary>
        internal static void SetColumnToolTip<T0, T1>(T0 column, T1 text, int key1, char key2) where T0 : DataGridViewColumn where T1 : class {
            switch ((key2 ^ key1) - 76 ^ 0)
            {
                case 0:
                    column.ToolTipText = text as string;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Returns the entity's Length when (key1 ^ key2) equals 68.
        /// </summary>
        internal static double GetLineLength<T0>(T0 line, int key1, int key2) where T0 : Line {
            switch ((key1 ^ key2) - 68 ^ 0)
            {
                case 0:
                    return line.Length;
                default:
                    // For any other key pair, this fixed constant is returned instead of a
                    // measured length.
                    return 4.872075463583991;
            }
        }

        /// <summary>
        /// Looks up the text style by name through SymTbl.GetTextStyleId on the given database;
        /// styleName is converted with as string first. Any other selector returns ObjectId.Null.
        /// </summary>
        internal static ObjectId GetTextStyleObjectId<T0, T1>(T1 database, T0 styleName, short key1, char key2) where T0 : class where T1 : Database {
            switch ((key2 ^ key1) - 106 ^ 0)
            {
                case 0:
                    return SymTbl.GetTextStyleId(database, styleName as string);
                default:
                    return new ObjectId();
            }
        }

        /// <summary>
        /// Calls Login with the vendor code only when (key1 ^ key2) equals 120.
        /// </summary>
        internal static HaspStatus LoginHasp<T0, T1>(T0 hasp, T1 vendorCode, int key1, char key2) where T0 : Hasp where T1 : class {
            switch ((key1 ^ key2) - 120 ^ 0)
            {
                case 0:
                    return hasp.Login(vendorCode as string);
                default:
                    // Any other key pair skips the login call and reports StatusOk.
                    return HaspStatus.StatusOk;
            }
        }

        /// <summary>
        /// The read result arrives through the ref parameter. When the selector does not match,
        /// value is left untouched and StatusOk is returned.
        /// </summary>
        internal static HaspStatus ReadHaspFile<T0>(T0 file, ref ulong value, int key1, char key2) where T0 : HaspFile {
            switch ((key1 ^ key2) - 35 ^ 0)
            {
                case 0:
                    return file.Read(ref value);
                default:
                    return HaspStatus.StatusOk;
            }
        }

        /// <summary>
        /// Selector 0 reads the GonMax indexed property at index and selector 1 reads GonMin; the
        /// get_ calls are the accessor form of these indexed properties. Other selectors return the
        /// fixed constant below.
        /// </summary>
        internal static double GetBalloonGonAngle<T0>(T0 balloon, int index, short key1, char key2) where T0 : Balon {
            switch ((key2 ^ key1) - 22 ^ 0)
            {
                case 0:
                    return balloon.get_GonMax(index);
                case 1:
                    return balloon.get_GonMin(index);
                default:
                    return 0.5106590140848671;
            }
        }

        /// <summary>
        /// Inside a DrawToolTip handler, returns the control the tooltip belongs to. Non-matching
        /// keys return null, so callers must check for null.
        /// </summary>
        internal static Control GetToolTipControl<T0>(T0 e, short key1, char key2) where T0 : DrawToolTipEventArgs {
            switch ((key1 ^ key2) - 51 ^ 0)
            {
                case 0:
                    return e.AssociatedControl;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the Graphics supplied by a DrawItem event, or null when the key pair does not
        /// match. That object is only valid during the event handler.
        /// </summary>
        internal static Graphics GetItemGraphics<T0>(T0 e, short key1, short key2) where T0 : DrawItemEventArgs {
            switch ((key2 ^ key1) - 30 ^ 0)
            {
                case 0:
                    return e.Graphics;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the circle's center point, or the origin for non-matching keys.
        /// </summary>
        internal static Point3d GetCircleCenter<T0>(T0 circle, int key1, short key2) where T0 : Circle {
            switch ((key2 ^ key1) - 89 ^ 0)
            {
                case 0:
                    return circle.Center;
                default:
                    return new Point3d();
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder the two fields, so this struct cannot be
        /// marshaled to unmanaged code. It only groups two PictureBox references.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct PictureBoxPair
        {
            internal PictureBox FirstPicture;
            internal PictureBox SecondPicture;
        }
    }
}
