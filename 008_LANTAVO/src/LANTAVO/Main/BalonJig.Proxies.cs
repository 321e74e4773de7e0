namespace LANTAVO.Main
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Security;
    using Autodesk.AutoCAD.ApplicationServices;

    public partial class BalonJig
    {
        [SecuritySafeCritical]
        internal static void SetLineAlignment<T0>(T0 format, StringAlignment alignment, int key1, int key2) where T0 : class
        {
            ((StringFormat)(object)format).LineAlignment = alignment;
        }

        [SecuritySafeCritical]
        internal static string FormatString<T0, T1>(T0 format, T1 arg, int key1, int key2) where T0 : class
        {
            // A non-string format throws InvalidCastException, a null format throws
            // ArgumentNullException, and unbalanced braces throw FormatException.
            return string.Format((string)(object)format, arg);
        }

        [SecuritySafeCritical]
        internal static int IndexOfText(string text, string value, int key1, int key2)
        {
            // Uses a culture-sensitive comparison and returns -1 when value is not found. A null
            // text or value throws.
            return text.IndexOf(value);
        }

        [SecuritySafeCritical]
        internal static string ConvertToText(object value, int key1, int key2)
        {
            return Convert.ToString(value);
        }

        [SecuritySafeCritical]
        internal static IEnumerator GetDocumentEnumerator<T0>(T0 documents, int key1, int key2) where T0 : DocumentCollection
        {
            return documents.GetEnumerator();
        }

        [SecuritySafeCritical]
        internal static bool GetUseSmallValue(CProject project, int key1, int key2)
        {
            return project.useSmallVal4Ader;
        }
    }
}
