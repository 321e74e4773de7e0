/*
 * Holds process-wide static state for the program: constant keys and limits, a table of doubles
 * keyed by integer, shared lists, the workspace and the currently open project. The static
 * constructor runs once, on first use of the class, and creates LAYS, DDIAS, RoundValues and
 * Workspace, so early readers find these objects already in place. UnitScale and UnitShortName
 * both read CurrentProject, which starts null. Round values move between a semicolon-separated
 * string and a list of doubles through Rnds2Doubles and Doubles2Rnds.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security;

namespace LANTAVO.Main
{

    public static class ProjectGlobals
    {
        public static string LICPATH;
        public static string STILDWG;
        internal const string ProductName = "DonatıPRO";
        internal const string ProductWebsite = "www.product.example";
        internal const int TextHeightKey = 31;
        internal const int DimensionKey = 32;
        internal const int StyleKey = 33;
        internal const int TableKey = 34;
        internal const int LayerKey = 42;
        internal const int BlockKey = 44;
        internal const int LineKey = 88;
        internal const int HatchKey = 96;
        internal const int ArrowKey = 104;
        internal const string LicenseDate = "2018-00";
        internal const int MinPrecision = 6;
        internal const int DefaultScaleIndex = 35;
        internal const int DefaultRoundKey = 14;
        internal const int PaddingSlotA = 6;
        internal const int PaddingSlotB = 0;
        internal const int PaddingSlotC = 6;
        internal const int PaddingSlotD = 0;
        internal const int PaddingSlotE = 6;
        internal const int PaddingSlotF = 0;
        internal const int PaddingSlotG = 6;
        internal const int PaddingSlotH = 0;
        internal const string RegistryKeyPath = "Software\\Braviro\\DonatiPRO";
        /// <summary>
        /// Public constants are copied into calling code at compile time, so changing these limits
        /// means rebuilding every assembly that references them.
        /// </summary>
        public const int MAXTEXTS = 5;
        public const int MAXDIMST = 2;
        public const int MAXTBLST = 1;
        public static bool stylesReady = false;
        public static List<string> LAYS;
        public static Dictionary<int, double> DDIAS;
        public static List<double> RoundValues;
        public static string SUPTPATH;
        public static string APPLPATH;
        internal static double ScaleFactor;
        [SecuritySafeCritical]
        static ProjectGlobals()
        {
            // Called before any other field is set in this constructor, including the decode call
            // that fills LICPATH.
            fProject.RegisterResolvers();
            LICPATH = global::App.Icons.RebarNative.DecodeString(6, 1, 312221384, 15);
            stylesReady = false;
            LAYS = new List<string>();
            // Seventeen entries, keyed from 8 to 50 with gaps; reading a missing key through the
            // indexer throws KeyNotFoundException.
            DDIAS = new Dictionary<int, double>() { { 8, 0.395 }, { 10, 0.617 }, { 12, 0.888 }, { 14, 1.208 }, { 16, 1.578 }, { 18, 1.998 }, { 20, 2.466 }, { 22, 2.984 }, { 24, 3.551 }, { 25, 3.853 }, { 26, 4.168 }, { 28, 4.834 }, { 30, 5.549 }, { 32, 6.313 }, { 36, 7.99 }, { 40, 9.865 }, { 50, 15.413 } };
            RoundValues = new List<double>();
            ScaleFactor = 1;
            Workspace = new CWorkspace();
            CurrentProject = null;
            _DOCREAC = null;
            _DBREAC = null;
        }
        internal static CWorkspace Workspace;
        public static CProject CurrentProject;
        public static double UnitScale
        {
            get
            {
                // With no project open the scale is 1.0; otherwise it is 0.01 divided by UF, so UF
                // = 0.01 gives 1.0 and UF = 1 gives 0.01.
                if (CurrentProject == null)
                    return 1.0;
                else
                    return 0.01 / CurrentProject.UF;
            }
        }
        /// <summary>
        /// Needs an open project, because CurrentProject is dereferenced without a null check. The
        /// Units value is used directly as an index into the label array.
        /// </summary>
        public static string UnitShortName { get { return LocalizedLabels.UNTSHORT[(int)CurrentProject.Units]; } }
        /// <summary>
        /// Splits Vals on ';' and parses each piece with the current culture into the shared
        /// RoundValues, so "5;10;20" gives 5, 10, 20. The list is cleared before parsing, so an
        /// empty string or a bad piece throws FormatException and leaves RoundValues empty or
        /// partly filled.
        /// </summary>
        public static void Rnds2Doubles(string Vals)
        {
            StringCollection coll = new StringCollection();
            coll.AddRange(Vals.Split(';'));
            RoundValues.Clear();

            foreach (var i in coll)
            {
                double d = double.Parse(i);
                RoundValues.Add(d);
            }
        }
        /// <summary>
        /// Parses the same way as the overload above, but clears and fills the caller's list and
        /// leaves RoundValues untouched.
        /// </summary>
        public static void Rnds2Doubles(string Vals, List<double> Rnds)
        {
            StringCollection coll = new StringCollection();
            coll.AddRange(Vals.Split(';'));
            Rnds.Clear();

            foreach (var i in coll)
            {
                double d = double.Parse(i);
                Rnds.Add(d);
            }
        }

        public static string Doubles2Rnds(List<double> Vals)
        {
            // Sorts the caller's list in place, so the caller sees its values reordered after this
            // returns.
            Vals.Sort();
            string rnds = global::App.Icons.RebarNative.DecodeString(2, 1, 312221384, 13);
            foreach (var v in Vals)
            {
                // Adds the decoded separator before a value whenever the text built so far differs
                // from the second decoded string.
                if (rnds != global::App.Icons.RebarNative.DecodeString(31, 4, 312221389, 7)) rnds += StringTables.DecodeString(1776713000, 'ë', 1, null);
                // ToString uses the current culture, the same culture that double.Parse uses in
                // Rnds2Doubles.
                rnds += v.ToString();
            }
            return rnds;
        }

        internal const string LicenseKeyCipher = "LICENSE_KEY_CIPHER_PLACEHOLDER";
        internal const string LicenseSeedCipher = "LICENSE_SEED_CIPHER_PLACEHOLDER";
        /// <summary>
        /// Starts null; nothing in this class assigns it.
        /// </summary>
        internal static string CachedLicenseText;


        /// <summary>
        /// Both fields are set to null by the static constructor and are not assigned anywhere else
        /// in this class.
        /// </summary>
        public static DocReac _DOCREAC;
        public static DbReacKir _DBREAC;
    }
}
