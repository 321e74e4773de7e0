/*
 * Holds Turkish user-facing message texts for the rebar tools, some with composite-format
 * placeholders, plus small generic helpers that each read or write one member of an AutoCAD,
 * WinForms, file-system or rebar object. Every helper XORs its two key arguments and subtracts a
 * fixed constant, and acts only when the result picks a branch. Any other result leaves the target
 * untouched and returns the type's default, null or DialogResult.None. Helpers with a switch map
 * results 0, 1 and sometimes 2 to different members of the same object. The static constructor
 * calls fProject.RegisterResolvers once, before the first helper call.
 */
using System.IO;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Braviro.Rebar;
using System.Windows.Forms;
using Braviro.Acad;

namespace LANTAVO.Main
{
    public static partial class RebarMessages
    {
        /// <summary>
        /// Takes two format arguments, placed back to back with no separator between them.
        /// </summary>
        public const string MAXRBLEN = "Demir boyu en çok {0}{1} ile sınırlıdır!";
        public const string LAYREADE = "\nLayer ve stil listesi okunamadı ({0})!";
        public const string LAYINSF = "\nÇizimdeki katman yapısı DonatıPRO ile uyumlu değil!\nStil dosyanızdan yeni katmanlar yüklensin mi?\n(Dikkat: Bu işlem katman listesinde fazla katmanlar görünmesine sebep olabilir)";
        public const string INVVAL = "Lütfen girilen değeri düzeltin!";
        public const string STYLESNR = "\nStil dosyası hazır değil!";
        public const string REGREADE = "\nWindows kayıt dosyası okunamadı!";
        internal const string RangeValueMissing = "Aralık değerini girin!";
        internal const string ErrorDetail = "\nHata açıklaması: {0}";
        internal const string InvalidValuesMessage = "Bazı değerler eksik ya da yanlış girilmiş";
        internal const string InitializeFailed = "\nCannot initialize...({0})";
        internal const string LengthExceedsTotal = "Bazı donatıların boyu belirlenen tam boy \nuzunluğunu geçiyor. Lütfen kontrollerinizi yapın!";
        internal const string NoBalloonSpace = "\nSeçtiğiniz poz balonunda yer yok!";
        internal const string PoseLabelLinkFailed = "\nPoz etiketi bağlanamadı!";
        internal const string PoseNumberingError = "\nBazı pozlar hatalı numaralandırılmış!";
        internal const string InvalidValue = "Girilen değer uygun değil!";
        internal const string InvalidBarDiameter = "\nGirilen demir çapı uygun değil!";
        internal const string RegistryWriteFailed = "\nWindows kayıt dosyasına yazılamıyor!";
        internal const string BendLengthMismatch = "Sabit değer fiziki büküm boyundan ({0}) farklı olamaz!";
        /// <summary>
        /// Takes three format arguments in this order: the physical bend length, then the lower
        /// limit, then the upper limit of the variable length.
        /// </summary>
        internal const string BendLengthOutOfRange = "Fiziki büküm boyu ({0}),\ndeğişken boy alt ({1}) ve üst ({2}) sınırları içinde kalmalıdır!";
        internal const string MaxBranchCount = "\nDonatıPRO ile en çok {0} kollu donatı çizilebilir!";
        internal const string NoRebarForObject = "\nSeçtiğiniz nesneye bağlı donatı bulunamadı!";
        internal const string LabelDiameterMismatch = "\nSeçilen poz etiketindeki çap değeri, toplanan çap ({0}) değerine uygun değil!";
        internal const string LabelMultiplierMismatch = "\nSeçilen poz etiketindeki adet çarpanı farklı!";
        internal const string MinSquareLength = "\nGönye boyu en az {0} olmalıdır!";
        internal const string OpeningInsufficient = "\nGösterdiğiniz açıklık yeterli değil!";
        internal const string ExpandedTableNotAllowed = "\nBu komutla genişletilmiş tip tabloyu kullanamazsınız!\nLütfen DP_METRAJ komutunu deneyin...";
        internal const string LengthNotDisplayable = "\nBu tip poz etiketinde uzunluk gösterilemez!";
        /// <summary>
        /// The escapes \\ and \" each show as one character, so the user sees a single backslash
        /// and a single double quote in the list.
        /// </summary>
        internal const string InvalidNameCharacters = "İsimlendirmede <>/\\\":;?*|= karakterleri kullanılamaz!";
        internal const string PoseTextNotSuitable = "\nSeçilen poz yazısı bu işlem için uygun değil!";
        internal const string ProjectSettingsReadFailed = "Proje ayarları okunamadı!";
        internal const string StirrupsIncomplete = "Etriyeler tamamlanmamış!";
        internal const string VerticalCountInvalid = "Düşey donatı sayıları hatalı!";
        internal const string ConfinementLengthShort = "Sarılma bölgesi uzunluğu yetersiz!";

        /// <summary>
        /// The const fields are inlined at their use sites, so reading them does not trigger this
        /// constructor. Only a call to one of the helpers below does.
        /// </summary>
        static RebarMessages()
        {
            fProject.RegisterResolvers();
        }

        internal static Vector2d ScaleVector(Vector2d vector, double factor, int key, char check)
        {
            // Worked example: key 1 and check 'a' (97) give 97 ^ 1 = 96, and 96 - 96 = 0, so the
            // scaled vector is returned. Any other pair returns a zero vector.
            if ((check ^ key) - 96 == 0)
                return vector * factor;
            return default(Vector2d);
        }

        internal static object ReadCellValue<T0>(T0 cell, char key, short check) where T0 : DataGridViewCell
        {
            // The gate needs key ^ check to equal 51. For example, key '3' (51) with check 0
            // passes. Without a match the cell is not read and null is returned.
            if ((key ^ check) - 51 == 0)
                return cell.Value;
            return null;
        }

        internal static void SetRebarType<T0>(T0 rebar, uint value, char key, char check) where T0 : Donati
        {
            // Result 0 sets DemType and result 1 sets DrawingRole. For example, key 'P' (80) with
            // check 1 gives 81 - 81 = 0, and with check 2 gives 82 - 81 = 1. Every other value
            // does nothing.
            switch ((check ^ key) - 81)
            {
                case 0:
                    rebar.DemType = value;
                    break;
                case 1:
                    rebar.DrawingRole = value;
                    break;
            }
        }

        internal static void SetBlockScale<T0>(T0 block, Scale3d scale, char key, char check) where T0 : Block
        {
            if ((check ^ key) - 56 == 0)
                block.InsScale = scale;
        }

        internal static double GetProjectValue<T0>(T0 project, char key, char check) where T0 : CProject
        {
            // Results 0, 1 and 2 return TamBoyCm, EtrBos and DIMLFAC. Any other result returns the
            // fixed literal below, not zero, so a bad key pair can look like a real value.
            switch ((check ^ key) - 37)
            {
                case 0:
                    return project.TamBoyCm;
                case 1:
                    return project.EtrBos;
                case 2:
                    return project.DIMLFAC;
                default:
                    return 0.29215137008057773;
            }
        }

        internal static DialogResult ShowMessage<T0, T1>(T1 text, T0 caption, MessageBoxButtons buttons, MessageBoxIcon icon, char key, char check) where T0 : class where T1 : class
        {
            // Both generic arguments are cast to string. A non-null argument of another class type
            // throws InvalidCastException here.
            if ((key ^ check) - 40 == 0)
                return MessageBox.Show((string)(object)text, (string)(object)caption, buttons, icon);
            return DialogResult.None;
        }

        internal static void SetBalonQuantity<T0>(T0 balloon, uint quantity, int key, short check) where T0 : Balon
        {
            // Result 0 writes the value into BenzerAdet and result 1 into Qty. Every other result
            // leaves the balloon unchanged.
            switch ((key ^ check) - 50)
            {
                case 0:
                    balloon.BenzerAdet = quantity;
                    break;
                case 1:
                    balloon.Qty = quantity;
                    break;
            }
        }

        internal static CellRange CreateCellRange<T0>(T0 table, int topRow, int leftColumn, int bottomRow, int rightColumn, short key, char check) where T0 : Table
        {
            // Without a match no range is created and callers get null, so they must check for
            // null before using the range.
            if ((key ^ check) - 54 == 0)
                return CellRange.Create(table, topRow, leftColumn, bottomRow, rightColumn);
            return null;
        }

        internal static Point2d GetStartPoint<T0>(T0 segment, char key, char check) where T0 : LineSegment2d
        {
            if ((key ^ check) - 49 == 0)
                return segment.StartPoint;
            return default(Point2d);
        }

        internal static void SetUserInputControls<T0>(T0 options, UserInputControls controls, short key, short check) where T0 : JigPromptOptions
        {
            // This gate uses the same constant, 118, as GetFileExtension. So a single key pair
            // unlocks both helpers.
            if ((key ^ check) - 118 == 0)
                options.UserInputControls = controls;
        }

        internal static string GetFileExtension<T0>(T0 file, int key, char check) where T0 : FileSystemInfo
        {
            // Without a match the extension is not read and null is returned. That null cannot be
            // told apart from a real missing value by the caller.
            if ((key ^ check) - 118 == 0)
                return file.Extension;
            return null;
        }
    }
}
