/*
 * Holds Turkish prompt texts for deleting and copying axis and beam definitions, plus a set of
 * internal wrappers. Each wrapper forwards one call to WinForms, System.Drawing, AutoCAD or the
 * Braviro helpers only when its two key arguments pass a check. The check XORs the keys and
 * subtracts a fixed constant, which is zero in SetScaleFactors. A result of zero, or one in the
 * switch-based methods, lets the call through; any other result returns a fixed fallback or does
 * nothing. The wrappers share no state, and the nested BeamDefinition is a plain field holder.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Drawing;
using System.Security;
using LANTAVO.Main;
using Braviro.Acad;
using Braviro;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Resources;
 
namespace LANTAVO.Kiris
{
    public static class KirisMessages
    {
        [SecuritySafeCritical]
        static KirisMessages()
        {
            // Runs once, before the first call to any method of this class. Reading the const
            // strings alone does not trigger it, because the compiler copies their values into
            // each use site.
            KirisHelper.RegisterResourceResolver();
        }

		/// <summary>
		/// These are user-facing confirmation texts. DELMAX has a {0} placeholder and a \n line
		/// break, so it must be formatted before it is shown.
		/// </summary>
		public const string DELELM = "Seçilen tanım silinecek!";
		public const string DELMAX = "Seçilen ana aks {0}, kendisine bağlı aks ve\nkiriş tanımları ile beraber silinecek!";
		public const string CopyDummyAxisPrompt = "Seçtiğiniz sanal boyuna (ana) aks kopyalanacak.\nYeni sanal aks için yerleşim noktası gösterin!";
		public const string OWRAKS = "Tanımlı aks ve kirişler silinecek!";

        [SecuritySafeCritical]
        internal static bool IsDifferentAssembly<T0, T1>(T0 first, T1 second, char key1, char key2) where T0 : System.Reflection.Assembly where T1 : System.Reflection.Assembly
        {
            // For example, key1 = 10 and key2 = 64 give 10 ^ 64 = 74, and 74 - 74 = 0, so the
            // comparison runs. Any other pair returns false without comparing the assemblies.
            if ((key1 ^ key2) - 74 != 0)
            {
                return false;
            }
            // The casts make the comparison use the Assembly inequality operator, because two
            // unrelated generic parameters cannot be compared with != directly.
            return (System.Reflection.Assembly)first != (System.Reflection.Assembly)second;
        }

        [SecuritySafeCritical]
        internal static void WriteBytesToStream<T0>(T0 stream, byte[] buffer, int offset, int count, short key1, char key2) where T0 : System.IO.Stream
        {
            // When the keys do not match, nothing is written and nothing is reported, so the
            // caller cannot tell that the write was skipped.
            if ((key2 ^ key1) - 98 == 0)
            {
                stream.Write(buffer, offset, count);
            }
        }

        [SecuritySafeCritical]
        internal static bool ContainsText<T0, T1>(T1 text, T0 value, int key1, int key2) where T0 : class where T1 : class
        {
            // A difference of 0 selects an exact match and 1 selects a substring test; every other
            // value yields false. The casts through object throw InvalidCastException if either
            // argument is not a string.
            switch ((key2 ^ key1) - 38)
            {
                case 0:
                    // String == compares contents ordinally, not references.
                    return (string)(object)text == (string)(object)value;
                case 1:
                    // Throws NullReferenceException when text is null and ArgumentNullException
                    // when value is null.
                    return ((string)(object)text).Contains((string)(object)value);
                default:
                    return false;
            }
        }

        [SecuritySafeCritical]
        internal static void SetChecked<T0>(T0 button, bool value, int key1, int key2) where T0 : System.Windows.Forms.RadioButton
        {
            if ((key2 ^ key1) - 110 == 0)
            {
                button.Checked = value;
            }
        }

        [SecuritySafeCritical]
        internal static double GetPointCoordinate(ref Point2d point, char key1, char key2)
        {
            // A difference of 0 returns X and 1 returns Y. Any other pair returns the fixed
            // constant below, which is not a coordinate of the point.
            switch ((key1 ^ key2) - 62)
            {
                case 0:
                    return point.X;
                case 1:
                    return point.Y;
                default:
                    return 1.8127365367340627;
            }
        }

        [SecuritySafeCritical]
        internal static string ToUpperText<T0>(T0 text, short key1, char key2) where T0 : class
        {
            if ((key2 ^ key1) - 28 != 0)
            {
                return null;
            }
            // ToUpper uses the current culture, so under a Turkish culture 'i' becomes the dotted
            // capital 'İ' rather than 'I'.
            return ((string)(object)text).ToUpper();
        }

        [SecuritySafeCritical]
        internal static bool ReadTextBoxValue<T0>(T0 textBox, ref SBoyut size, int key1, int key2) where T0 : System.Windows.Forms.TextBox
        {
            // The fallback here is true, so with mismatched keys the caller sees success while
            // size is left untouched.
            if ((key1 ^ key2) - 44 != 0)
            {
                return true;
            }
            // size is passed by ref, so the helper can update the caller's value.
            return Utils.evalText((System.Windows.Forms.TextBox)textBox, ref size);
        }

        [SecuritySafeCritical]
        internal static Graphics CreateGraphics<T0>(T0 image, short key1, int key2) where T0 : System.Drawing.Image
        {
            if ((key1 ^ key2) - 97 != 0)
            {
                return null;
            }
            return System.Drawing.Graphics.FromImage((System.Drawing.Image)image);
        }

        [SecuritySafeCritical]
        internal static double ParseNumber<T0>(T0 text, char key1, int key2) where T0 : class
        {
            switch ((key1 ^ key2) - 51)
            {
                case 0:
                    return System.Convert.ToDouble((string)(object)text);
                case 1:
                    return Braviro.Acad.XStr.getNumeric((string)(object)text);
                default:
                    return 0.41048017393596886;
            }
        }

        [SecuritySafeCritical]
        internal static object GetSelectedItem<T0>(T0 comboBox, char key1, short key2) where T0 : System.Windows.Forms.ComboBox
        {
            // Returns null on mismatched keys, the same value the combo box gives when nothing is
            // selected, so the two cases cannot be told apart.
            if ((key2 ^ key1) - 118 != 0)
            {
                return null;
            }
            return comboBox.SelectedItem;
        }

        [SecuritySafeCritical]
        internal static void SetImage<T0, T1>(T1 item, T0 image, char key1, char key2) where T0 : System.Drawing.Image where T1 : System.Windows.Forms.ToolStripItem
        {
            if ((key2 ^ key1) - 117 == 0)
            {
                item.Image = (System.Drawing.Image)image;
            }
        }

        [SecuritySafeCritical]
        internal static Database GetCurrentDatabase(char key1, int key2)
        {
            // Returns null on mismatched keys, so callers that use the result directly will fail
            // with NullReferenceException.
            if ((key2 ^ key1) - 49 != 0)
            {
                return null;
            }
            return (Database)Braviro.Acad.Dbase.GetCurDwg();
        }

        [SecuritySafeCritical]
        internal static bool PickSingleEntity<T0, T1>(T0 prompt, T1 filter, ref ObjectId id, short key1, char key2) where T0 : class where T1 : class
        {
            // On mismatched keys, false is returned and id keeps whatever value the caller passed
            // in.
            if ((key2 ^ key1) - 108 != 0)
            {
                return false;
            }
            return Braviro.Acad.Pick.selSingleXd((string)(object)prompt, (string)(object)filter, ref id);
        }

        [SecuritySafeCritical]
        internal static void SetRowHeadersWidth<T0>(T0 grid, int width, int key1, int key2) where T0 : System.Windows.Forms.DataGridView
        {
            // The width is applied only on a key match; otherwise the grid keeps its current row
            // header width.
            if ((key2 ^ key1) - 19 == 0)
            {
                grid.RowHeadersWidth = width;
            }
        }

        [SecuritySafeCritical]
        internal static void SetResizable<T0>(T0 band, DataGridViewTriState value, short key1, char key2) where T0 : System.Windows.Forms.DataGridViewBand
        {
            if ((key1 ^ key2) - 112 == 0)
            {
                band.Resizable = value;
            }
        }

        [SecuritySafeCritical]
        internal static void SetColumnHeaderStyle<T0, T1>(T1 grid, T0 style, short key1, short key2) where T0 : System.Windows.Forms.DataGridViewCellStyle where T1 : System.Windows.Forms.DataGridView
        {
            if ((key2 ^ key1) - 108 == 0)
            {
                grid.ColumnHeadersDefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)style;
            }
        }

        [SecuritySafeCritical]
        internal static object GetDictionaryElement<T0, T1, T2, T3, T4>(T1 database, T0 dictionary, T2 list, T3 element, T4 key, int key1, char key2) where T0 : class where T1 : Autodesk.AutoCAD.DatabaseServices.Database where T2 : class where T3 : class where T4 : class
        {
            if ((key1 ^ key2) - 75 != 0)
            {
                return null;
            }
            return Braviro.Acad.XdBase.getDicListElem((Autodesk.AutoCAD.DatabaseServices.Database)database, (string)(object)dictionary, (string)(object)list, (string)(object)element, (string)(object)key);
        }

        [SecuritySafeCritical]
        internal static void SetScaleFactors<T0>(T0 blockReference, Autodesk.AutoCAD.Geometry.Scale3d scale, short key1, int key2) where T0 : Autodesk.AutoCAD.DatabaseServices.BlockReference
        {
            // Unlike the other wrappers, nothing is subtracted here, so the keys must simply be
            // equal, for example 5 and 5.
            if ((key1 ^ key2) == 0)
            {
                blockReference.ScaleFactors = scale;
            }
        }

        [SecuritySafeCritical]
        internal static void SetPosition<T0>(T0 text, Autodesk.AutoCAD.Geometry.Point3d position, short key1, short key2) where T0 : Autodesk.AutoCAD.DatabaseServices.DBText
        {
            if ((key2 ^ key1) - 100 == 0)
            {
                text.Position = position;
            }
        }

        [SecuritySafeCritical]
        internal static void FindCapPoints<T0>(T0 points, ref bool startCap, ref bool endCap, int key1, int key2) where T0 : Autodesk.AutoCAD.Geometry.Point2dCollection
        {
            if ((key1 ^ key2) - 101 == 0)
            {
                // The cap flags are updated through ref only when the keys match; otherwise they
                // keep the caller's values.
                Utils.findInHouseCaps((Autodesk.AutoCAD.Geometry.Point2dCollection)points, ref startCap, ref endCap);
            }
        }

        [SecuritySafeCritical]
        internal static bool PickText<T0, T1>(T1 editor, T0 prompt, ref string text, ref ObjectId id, short key1, short key2) where T0 : class where T1 : Autodesk.AutoCAD.EditorInput.Editor
        {
            if ((key2 ^ key1) - 73 != 0)
            {
                return false;
            }
            // The editor is passed through, and text and id come back through ref from the helper.
            return Braviro.Acad.Pick.pickText((Autodesk.AutoCAD.EditorInput.Editor)editor, (string)(object)prompt, ref text, ref id);
        }

        [SecuritySafeCritical]
        internal static PromptResult GetKeywordResult<T0, T1>(T0 editor, T1 options, int key1, short key2) where T0 : Autodesk.AutoCAD.EditorInput.Editor where T1 : Autodesk.AutoCAD.EditorInput.PromptKeywordOptions
        {
            if ((key2 ^ key1) - 93 != 0)
            {
                return null;
            }
            // Returns null on mismatched keys, so reading Status on the result would throw.
            return editor.GetKeywords((Autodesk.AutoCAD.EditorInput.PromptKeywordOptions)options);
        }

        [SecuritySafeCritical]
        internal static void DisposeWrapper<T0>(T0 wrapper, short key1, short key2) where T0 : Autodesk.AutoCAD.Runtime.DisposableWrapper
        {
            if ((key1 ^ key2) - 84 == 0)
            {
                // With mismatched keys the wrapper is not disposed, and its underlying object
                // stays alive until it is released elsewhere.
                wrapper.Dispose();
            }
        }

        [SecuritySafeCritical]
        internal static bool PickLine<T0>(T0 prompt, ref ObjectId id, ref string layer, int key1, char key2) where T0 : class
        {
            if ((key1 ^ key2) - 77 != 0)
            {
                return false;
            }
            // On mismatched keys, id and layer are left unchanged and false is returned.
            return Braviro.Acad.Pick.pickLine((string)(object)prompt, ref id, ref layer);
        }

        [SecuritySafeCritical]
        internal static int GetObjectIdCount<T0>(T0 ids, short key1, short key2) where T0 : Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection
        {
            if ((key2 ^ key1) - 28 != 0)
            {
                // The fallback of 7 is a fixed number, not a count of any collection.
                return 7;
            }
            return ids.Count;
        }

        /// <summary>
        /// A mutable holder for one beam's placement: location, angle, length, offset, start and
        /// end members, a member list, and mirror and lock flags. Members is not initialized, so it
        /// stays null until a caller assigns a list.
        /// </summary>
        internal sealed class BeamDefinition
        {
            internal Point3d Location;
            internal double Angle;
            internal double Length;
            internal double Offset;
            internal CDemir StartMember;
            internal CDemir EndMember;
            internal List<CDemir> Members;
            internal bool IsMirrored;
            internal bool IsLocked;
        }
    }
}
