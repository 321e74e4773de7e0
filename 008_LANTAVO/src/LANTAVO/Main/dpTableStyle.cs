/*
 * Each helper performs one property read, property write or string operation on an AutoCAD, rebar,
 * project, resource or WinForms object, but only when two integer arguments combine to an expected
 * value. The pair is XORed, and the result either picks a case in a switch or must equal one fixed
 * number. If it is not matched, setters do nothing and getters return a fallback. The static
 * constructor registers resolvers before any helper runs.
 */
using System;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Braviro.Rebar;

namespace LANTAVO.Main
{
    public static class dpTableStyle
    {
        /// <summary>
        /// Table style names exposed as compile-time constants, so callers embed the literal text.
        /// </summary>
        public const string DPRO_METTBL = "TAL-METTBL";
        public const string DPRO_METTBL_RU = "TAL-METTBL-RU";
        [SecuritySafeCritical]
        static dpTableStyle()
        {
            // Runs once, before the first use of any member of this class.
            fProject.RegisterResolvers();
        }

        [SecuritySafeCritical]
        internal static void ConfigureNumericalOptions<T0>(T0 options, bool value, int key, char selector) where T0 : PromptNumericalOptions
        {
            // The XOR is shifted so the cases start at zero; key 5 with selector 15 gives 5^15 =
            // 10, then 0, which sets AllowNegative. Any other result leaves the options unchanged.
            switch ((selector ^ key) - 10)
            {
            case 0:
                options.AllowNegative = value;
                break;
            case 1:
                options.AllowZero = value;
                break;
            case 2:
                options.AllowArbitraryInput = value;
                break;
            }
        }

        [SecuritySafeCritical]
        internal static DpUnit GetProjectUnit<T0>(T0 project, short first, short second) where T0 : CProject
        {
            // A non-matching pair yields the default DpUnit rather than the project's units.
            return (first ^ second) == 63 ? project.Units : default(DpUnit);
        }

        [SecuritySafeCritical]
        internal static void SetRebarText<T0, T1>(T1 balloon, T0 text, int key, short selector) where T1 : Balon where T0 : class
        {
            // The text is passed through an 'as string' cast, so a non-string argument assigns
            // null to the chosen property.
            switch ((key ^ selector) - 40)
            {
            case 0:
                balloon.PozBalLay = text as string;
                break;
            case 1:
                balloon.AraText = text as string;
                break;
            }
        }

        [SecuritySafeCritical]
        internal static string GetRebarType<T0>(T0 rebar, int key, char selector) where T0 : Donati
        {
            // Returns null both for an unmatched pair and when the chosen property itself is null.
            switch ((selector ^ key) - 115)
            {
            case 0:
                return rebar.B6T;
            case 1:
                return rebar.PozType;
            default:
                return null;
            }
        }

        [SecuritySafeCritical]
        internal static void SetPromptMessage<T0, T1>(T0 options, T1 message, char key, short selector) where T0 : PromptOptions
            where T1 : class
        {
            if ((selector ^ key) == 101)
            {
                options.Message = message as string;
            }
        }

        [SecuritySafeCritical]
        internal static string TransformString<T0>(T0 value, short first, short second) where T0 : class
        {
            // A non-string value leaves text null, so the upper- and lower-case branches would
            // throw NullReferenceException.
            string text = value as string;
            switch ((first ^ second) - 78)
            {
            case 0:
                return text.ToUpper();
            case 1:
                return Path.GetDirectoryName(text);
            case 2:
                return text.ToLower();
            default:
                return null;
            }
        }

        [SecuritySafeCritical]
        internal static void SetCellAutoScale<T0>(T0 content, bool value, int key, int selector) where T0 : CellContent
        {
            if ((selector ^ key) == 17)
            {
                content.IsAutoScale = value;
            }
        }

        [SecuritySafeCritical]
        internal static ObjectId GetLayerTableId<T0>(T0 database, char first, int second) where T0 : Database
        {
            return (first ^ second) == 51 ? database.LayerTableId : default(ObjectId);
        }

        [SecuritySafeCritical]
        internal static int GetTimeSpanDays(ref TimeSpan span, short first, int second)
        {
            // An unmatched pair returns the fixed value 5 instead of the span's days.
            return (first ^ second) == 21 ? span.Days : 5;
        }

        [SecuritySafeCritical]
        internal static DateTime SubtractTime(DateTime date, TimeSpan span, short first, int second)
        {
            // An unmatched pair returns the date unchanged.
            return (first ^ second) == 37 ? date - span : date;
        }

        [SecuritySafeCritical]
        internal static bool ShouldUseGovDesc<T0>(T0 project, short first, short second) where T0 : CProject
        {
            // The project flag is read only when the pair matches; otherwise the result is false.
            return (first ^ second) == 107 && project.useGovDesc;
        }

        [SecuritySafeCritical]
        internal static string LookupResourceString<T0, T1>(T1 resources, T0 name, short first, int second) where T1 : ResourceManager
            where T0 : class
        {
            // The name goes through an 'as string' cast before the resource lookup. An unmatched
            // pair returns null without touching the resource manager.
            return (first ^ second) == 25 ? resources.GetString(name as string) : null;
        }

        [SecuritySafeCritical]
        internal static void ApplyTabVisualStyle<T0>(T0 page, bool value, int key, char selector) where T0 : TabPage
        {
            if ((selector ^ key) == 77)
            {
                page.UseVisualStyleBackColor = value;
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields, so the struct's memory layout is not
        /// fixed for interop.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct VectorHolder
        {
            internal Vector3d Offset;
        }
    }
}
