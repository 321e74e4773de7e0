/*
 * Static wrappers that forward to AutoCAD API members, Windows Forms controls, reflection and
 * outside helper classes, each doing one call, one property read or a pair of property writes and
 * returning the result unchanged. Arguments constrained only to class are cast to string, so
 * passing any other reference type throws InvalidCastException at the cast.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LANTAVO.Main
{
    public class PlineSeg
    {
        public PlineSeg()
        {
        }

        /// <summary>
        /// A static constructor runs once, before the first use of any static member or the first
        /// instance, so fProject.RegisterResolvers is in place before any wrapper below runs.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static PlineSeg()
        {
            fProject.RegisterResolvers();
        }

        public Type type;

        public object obj;

        [System.Security.SecuritySafeCritical]
        internal static double GetNumericValue<T0>(T0 text, char keyA, char keyB) where T0 : class
        {
            // A null text passes the cast as null; what happens next depends on getNumeric.
            return Braviro.Acad.XStr.getNumeric((string)(object)text);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetLabelPosition<T0>(T0 donati, short keyA, short keyB) where T0 : Braviro.Rebar.Donati
        {
            return donati.PozLblPos;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDonatiValues<T0>(T0 donati, uint value, short keyA, int keyB) where T0 : Braviro.Rebar.Donati
        {
            // Both properties receive the same value; passing 4 sets B1F and QtyRep to 4.
            donati.B1F = value;
            donati.QtyRep = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetColumnName<T0, T1>(T1 column, T0 name, char keyA, short keyB) where T0 : class where T1 : DataGridViewColumn
        {
            column.Name = (string)(object)name;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetColumnWidth<T0>(T0 column, int width, short keyA, int keyB) where T0 : DataGridViewColumn
        {
            column.Width = width;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDimensionPoints<T0>(T0 dimension, Point3d point, char keyA, int keyB) where T0 : RotatedDimension
        {
            // The dimension line point and the second extension line point become the same point,
            // so the dimension line passes through that point.
            dimension.XLine2Point = point;
            dimension.DimLinePoint = point;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool SelectXdataObjects<T0, T1>(T0 database, T1 appName, ref ObjectIdCollection ids, short keyA, char keyB) where T0 : Database where T1 : class
        {
            // The collection is passed by ref, so the helper can fill or replace the caller's
            // variable.
            return Braviro.Acad.Pick.selXdata(database, (string)(object)appName, ref ids);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ReadSegmentLengths(ObjectId id, ref List<double> lengths, int keyA, short keyB)
        {
            return Braviro.Acad.PLine.GetSegmentLengths(id, ref lengths);
        }

        [System.Security.SecuritySafeCritical]
        internal static int FindCharIndex<T0>(T0 text, char value, int keyA, int keyB) where T0 : class
        {
            // Returns -1 when the character is absent; for "A-12" and '-' it returns 1. A null
            // text throws NullReferenceException.
            return ((string)(object)text).IndexOf(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool UsesUilDescription<T0>(T0 project, int keyA, char keyB) where T0 : CProject
        {
            return project.useUilDesc;
        }

        [System.Security.SecuritySafeCritical]
        internal static string[] GetEnumNames<T0>(T0 enumType, short keyA, char keyB) where T0 : Type
        {
            // Throws ArgumentException when the type is not an enum; names come back ordered by
            // their underlying values.
            return Enum.GetNames(enumType);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetTextBoxInt<T0>(T0 textBox, char keyA, int keyB) where T0 : System.Windows.Forms.TextBox
        {
            return Braviro.Acad.XStr.getInt(textBox);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetImageWidth<T0>(T0 image, short keyA, int keyB) where T0 : System.Drawing.Image
        {
            return image.Width;
        }

        [System.Security.SecuritySafeCritical]
        internal static Vector3d GetXAxisVector(short keyA, char keyB)
        {
            // Always the unit vector (1, 0, 0).
            return Vector3d.XAxis;
        }

        [System.Security.SecuritySafeCritical]
        internal static TypedValue GetCurrentTypedValue<T0>(T0 enumerator, short keyA, char keyB) where T0 : ResultBufferEnumerator
        {
            // Current is meaningful only after MoveNext on the enumerator has returned true.
            return enumerator.Current;
        }

        [System.Security.SecuritySafeCritical]
        internal static int FindLastCharIndex<T0>(T0 text, char value, char keyA, short keyB) where T0 : class
        {
            // Searches from the end; for "a.b.c" and '.' it returns 3, and -1 when no match
            // exists.
            return ((string)(object)text).LastIndexOf(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static string[] GetResourceNames<T0>(T0 assembly, char keyA, short keyB) where T0 : Assembly
        {
            return assembly.GetManifestResourceNames();
        }

        [System.Security.SecuritySafeCritical]
        internal static Editor GetDocumentEditor<T0>(T0 document, short keyA, short keyB) where T0 : Document
        {
            return document.Editor;
        }
    }
}
