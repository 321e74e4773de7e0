/*
 * Thin static helpers that forward to AutoCAD API calls and Braviro.Acad routines: setting dynamic
 * block properties, finding objects, starting transactions, reading curve ends, printing editor
 * messages and removing dictionary lists. Reinforcement bars (CDemir) are classified by their DTip
 * value, either through the instance predicates of the DemirPredicates singleton or through
 * BlockHost, which also matches the bar's KirL text against a stored key. InputForm only holds
 * values and control references, with no behaviour of its own. Two helpers pick their action from
 * an XOR of their two key arguments, so callers must pass matching pairs.
 */
using System;
using System.Collections.Specialized;
using System.Security;
using System.Windows.Forms;
using LANTAVO.Main;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace LANTAVO.Kiris
{
    public partial class Section
    {
        /// <summary>
        /// The property name reaches Braviro.Acad.Block.setDynamicProperty through an 'as string'
        /// cast, so any non-string argument arrives there as null; the returned flag is passed
        /// through unchanged.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool SetBlockDynamicProperty<T0, T1>(ObjectId blockId, T0 propertyName, T1 value, int key1, int key2)
            where T0 : class
        {
            return Braviro.Acad.Block.setDynamicProperty(blockId, propertyName as string, value);
        }

        /// <summary>
        /// Calculate Distance
        /// </summary>
        [SecuritySafeCritical]
        internal static double DistanceBetween(ref Point3d from, Point3d to, int key1, short key2)
        {
            return from.DistanceTo(to);
        }

        /// <summary>
        /// Collection Read
        /// </summary>
        [SecuritySafeCritical]
        internal static string GetStringAt<T0>(T0 collection, int index, char key1, int key2)
            where T0 : StringCollection
        {
            // An index outside 0 to Count-1 makes the StringCollection indexer throw
            // ArgumentOutOfRangeException.
            return collection[index];
        }

        /// <summary>
        /// Numeric Option
        /// </summary>
        [SecuritySafeCritical]
        internal static void ConfigureNumericalOptions<T0>(T0 options, bool value, short key1, char key2)
            where T0 : PromptNumericalOptions
        {
            // The keys choose which flag is set: key1=64, key2=0 gives 0 and sets AllowNone, and
            // key1=65, key2=0 gives 1 and sets AllowZero. Any other result leaves options
            // untouched.
            switch ((key1 ^ key2) - 64)
            {
                case 0:
                    options.AllowNone = value;
                    break;
                case 1:
                    options.AllowZero = value;
                    break;
            }
        }

        /// <summary>
        /// As with the other string-typed generics, a non-string name becomes null before the
        /// lookup.
        /// </summary>
        [SecuritySafeCritical]
        internal static ObjectId FindObjectId<T0, T1>(T0 database, T1 name, int key1, int key2)
            where T0 : Database
            where T1 : class
        {
            return Braviro.Acad.Dbase.GetObjectId(database, name as string);
        }

        [SecuritySafeCritical]
        internal static Transaction BeginTransaction<T0>(T0 transactionManager, short key1, char key2)
            where T0 : Autodesk.AutoCAD.DatabaseServices.TransactionManager
        {
            return transactionManager.StartTransaction();
        }

        [SecuritySafeCritical]
        internal static bool IsSameWrapper<T0, T1>(T1 first, T0 second, char key1, int key2)
            where T0 : DisposableWrapper
            where T1 : DisposableWrapper
        {
            // Both arguments are viewed as DisposableWrapper, so the equality operator of that
            // type decides the result.
            DisposableWrapper left = first;
            DisposableWrapper right = second;
            return left == right;
        }

        [SecuritySafeCritical]
        internal static Point3d GetCurvePoint<T0>(T0 curve, short key1, char key2)
            where T0 : Curve
        {
            // key1=32 with key2=0 gives 0 and the start point, and key1=33 with key2=0 gives 1 and
            // the end point. Any other pair returns the default Point3d, whose coordinates are all
            // zero, which callers cannot tell apart from a real point at the origin.
            switch ((key2 ^ key1) - 32)
            {
                case 0:
                    return curve.StartPoint;
                case 1:
                    return curve.EndPoint;
                default:
                    return default(Point3d);
            }
        }

        [SecuritySafeCritical]
        internal static void PrintFormattedMessage<T0, T1>(T0 editor, T1 format, object[] args, char key1, char key2)
            where T0 : Editor
            where T1 : class
        {
            editor.WriteMessage(format as string, args);
        }

        /// <summary>
        /// Removes a dictionary list from the database
        /// </summary>
        [SecuritySafeCritical]
        internal static bool RemoveDictionaryList<T0, T1>(ref Database database, T0 dictionaryName, T1 listName, int key1, short key2)
            where T0 : class
            where T1 : class
        {
            // The database goes in by ref, so the callee is able to replace the caller's
            // reference.
            return Braviro.Acad.XData.delDicList(ref database, dictionaryName as string, listName as string);
        }

        [SecuritySafeCritical]
        internal static nint ToIntPointer(long value, int key1, int key2)
        {
            return (IntPtr)value;
        }

        // Database  O nesneyi işaretler.
        [SecuritySafeCritical]
        internal static void HighlightObject(ObjectId id, int key1, char key2)
        {
            Braviro.Acad.Pick.highlight(id);
        }

        internal sealed class BlockHost
        {
            public string LookupKey;

            /// <summary>
            /// Only bars of types 0 to 3 are checked against LookupKey, which must be set first;
            /// every other type returns false.
            /// </summary>
            internal bool HasKirlEntry(CDemir demir)
            {
                if (demir.DTip == (DemirTipi)0 || demir.DTip == (DemirTipi)1 ||
                    demir.DTip == (DemirTipi)2 || demir.DTip == (DemirTipi)3)
                {
                    return KirisMessages.ContainsText<string, string>(demir.KirL, LookupKey, 0, 38);
                }
                return false;
            }
        }

        [Serializable]
        internal sealed class DemirPredicates
        {
            /// <summary>
            /// The predicate methods are instance members, so delegates for them are created from
            /// this single instance, which the static constructor builds.
            /// </summary>
            public static readonly DemirPredicates Instance;

            /// <summary>
            /// These delegate fields start out null and the static constructor leaves them unset.
            /// </summary>
            public static Predicate<CDemir> Types4to7Predicate;

            public static Predicate<CDemir> Type8Predicate;

            public static Predicate<CDemir> Type16Predicate;

            public static Predicate<CDemir> Types0to3Predicate;

            public static Predicate<CDemir> Types13to15Predicate;

            public static Predicate<CDemir> Types10to12Predicate;

            static DemirPredicates()
            {
                Instance = new DemirPredicates();
            }

            internal bool MatchesTypes4to7(CDemir demir)
                => demir.DTip == (DemirTipi)4 || demir.DTip == (DemirTipi)5 ||
                   demir.DTip == (DemirTipi)6 || demir.DTip == (DemirTipi)7;

            internal bool MatchesType8(CDemir demir)
                => demir.DTip == (DemirTipi)8;

            internal bool MatchesType16(CDemir demir)
                => demir.DTip == (DemirTipi)16;

            /// <summary>
            /// Tests the same type range that BlockHost.HasKirlEntry checks before its text match.
            /// </summary>
            internal bool MatchesTypes0to3(CDemir demir)
                => demir.DTip == (DemirTipi)0 || demir.DTip == (DemirTipi)1 ||
                   demir.DTip == (DemirTipi)2 || demir.DTip == (DemirTipi)3;

            internal bool MatchesTypes13to15(CDemir demir)
                => demir.DTip == (DemirTipi)13 || demir.DTip == (DemirTipi)14 ||
                   demir.DTip == (DemirTipi)15;

            internal bool MatchesTypes10to12(CDemir demir)
                => demir.DTip == (DemirTipi)10 || demir.DTip == (DemirTipi)11 ||
                   demir.DTip == (DemirTipi)12;
        }

        /// <summary>
        /// A plain holder rather than a Form subclass: it keeps the picked base point, target
        /// object and distance beside references to the dialog's controls.
        /// </summary>
        internal sealed class InputForm
        {
            internal Point3d BasePoint;

            internal ObjectId TargetId;

            internal double Distance;

            internal System.ComponentModel.IContainer Components;

            internal System.Windows.Forms.Button OkButton;

            internal TextBox StartTextBox;

            internal System.Windows.Forms.TextBox EndTextBox;

            internal System.Windows.Forms.Label StartLabel;

            internal System.Windows.Forms.Label EndLabel;

            internal System.Windows.Forms.GroupBox OptionsGroupBox;

            internal System.Windows.Forms.CheckBox EnableCheckBox;

            internal TextBox ValueTextBox;

            internal GroupBox DirectionGroupBox;

            internal RadioButton FirstRadio;

            internal System.Windows.Forms.RadioButton SecondRadio;

            internal RadioButton ThirdRadio;
        }
    }
}
