/*
 * Implements AutoCAD editing commands for rebar drawings. They copy a picked quantity and diameter
 * text into a selected Donati, turn on a balloon total, set a balloon label type, store a project
 * gap value, and rescale rebar, balloon and dimension entities. Each command prompts through the
 * active document's Editor and returns false as soon as a prompt or selection is cancelled or
 * rejected. Entity changes are written inside a transaction. Project settings live on
 * ProjectGlobals.CurrentProject, and the methods that change them persist the project with
 * setDicData afterwards. The static constructor calls fProject.RegisterResolvers before any member
 * runs, and the remaining helpers are thin wrappers over framework calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Aladdin.HASP;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Braviro.Acad;
using Braviro.Rebar;
using App.Icons;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace LANTAVO.Main
{
    public class ModifyEx
    {
        [StructLayout(LayoutKind.Auto)]
        internal struct FormLayout
        {
            internal bool IsEnabled;
            internal bool IsVisible;
            internal bool IsLocked;
            internal bool IsSelected;
            internal bool IsDirty;
            internal bool IsReadOnly;
            internal bool IsHidden;
            internal bool IsDefault;
            internal bool IsActive;
            internal bool IsModified;
            internal double ScaleFactor;
            internal double Tolerance;
            internal IContainer components;
            internal Button okButton;
            internal DataGridViewCheckBoxColumn checkBoxColumn;
            internal DataGridViewTextBoxColumn textBoxColumn;
            internal Button cancelButton;
        }

        /// <summary>
        /// Reads a picked text shaped as quantity, the 'ƒ' marker, then a diameter ending at '/' or
        /// a space, and applies both to a Donati the user selects next. For example, "4ƒ12/20"
        /// gives quantity text "4" and diameter 12.
        /// </summary>
        internal static bool UpdateDimensionQuantity()
        {
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            ObjectId pickedId = ObjectId.Null;
            string pickedText = RebarNative.DecodeString(22, 5, 312221388, 31);
            if (!global::DatabaseHelper.PickText(editor, EtikTip.DecodeString(0L, 6, 1548111517, typeof(BalloonPlacementJig)), ref pickedText, ref pickedId, 1014, 'θ'))
            {
                return false;
            }
            // Trimming also removes a trailing space, so "4ƒ12 " becomes "4ƒ12". That string has
            // neither '/' nor a space after the marker, so it is rejected further down.
            string normalized = NormalizeString<string>(pickedText, 989, '·');
            if (!normalized.Contains('ƒ'))
            {
                editor.WriteMessage(RebarNative.DecodeString(18, 5, 312217679, 20));
                return false;
            }
            // LastIndexOf keeps any earlier 'ƒ' inside the quantity part. For "4ƒ12/20" end is 1,
            // so qtyText is "4".
            int end = normalized.LastIndexOf('ƒ');
            string qtyText = normalized.Substring(0, end);
            SBoyut sBoyut = default(SBoyut);
            if (!global::Utils.evalQtyText(qtyText, ref sBoyut))
            {
                editor.WriteMessage(RebarNative.DecodeString(24, 8, 312217666, 6));
                return false;
            }
            // The diameter starts right after the marker. In the example start is 2, the '/' is
            // found at 4, and Substring(2, 2) yields "12".
            int start = end + 1;
            end = normalized.IndexOf('/', start);
            if (end < 0)
            {
                end = normalized.IndexOf(' ', start);
                // If neither a '/' nor a space follows the marker, the method fails without
                // printing a message.
                if (end < 0)
                {
                    return false;
                }
            }
            int diameter;
            if (!int.TryParse(normalized.Substring(start, end - start), out diameter))
            {
                return false;
            }
            // The Donati is selected only after the text has parsed fully, so a bad text never
            // touches an entity. selDonati replaces pickedId by ref with the chosen rebar.
            if (!global::Utils.selDonati(StringTables.DecodeString(1776710828, 's', 3, null), ref pickedId))
            {
                return false;
            }
            // The diameter is written first and the quantity second. Both calls target the id
            // returned by the selection, not the picked text.
            global::Utils.dntUpdateDia(pickedId, diameter);
            global::Utils.dntUpdateQty(pickedId, sBoyut);
            return true;
        }

        /// <summary>
        /// Turns on ShowTotal for one selected balloon. It returns false only when the selection is
        /// cancelled or the object is not a Balon. A thrown exception aborts the transaction, but
        /// the method still returns true.
        /// </summary>
        internal static bool ShowBalloonTotal()
        {
            ObjectId objectId = ObjectId.Null;
            if (!global::Utils.selBalon(TableTemplate.DecodeString(963052917, null, 3), ref objectId))
            {
                return false;
            }
            using (Transaction transaction = objectId.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    Balon balon = transaction.GetObject(objectId, OpenMode.ForWrite) as Balon;
                    if (balon == null)
                    {
                        transaction.Commit();
                        return false;
                    }
                    // When the balloon number helper returns 3, a message is shown and ShowTotal
                    // is left unchanged, yet the call counts as success.
                    if (SecDntJig.GetBalloonNumber<Balon>(balon, 814, 889) == 3u)
                    {
                        Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(EtikTip.DecodeString(14L, 3, 1548109042, typeof(PositionFinderForm.GapTextFilter)));
                        transaction.Commit();
                        return true;
                    }
                    balon.ShowTotal = true;
                    transaction.Commit();
                }
                catch
                {
                    transaction.Abort();
                }
            }
            return true;
        }

        /// <summary>
        /// Asks for an integer label type first and selects the balloon only after a valid entry.
        /// It returns true whatever SetBalloonLabelType reports.
        /// </summary>
        internal static bool PromptLabelTypeAndApply()
        {
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            PromptIntegerOptions options = new PromptIntegerOptions(StringTables.DecodeString(1776712257, 'z', 7, null));
            dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options, false, 425, 'ƥ');
            dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options, false, 998, 'Ϭ');
            RebarNative.SetIntegerLimits<PromptIntegerOptions>(options, 4, 738, 'ʩ');
            PromptIntegerResult promptIntegerResult = editor.GetInteger(options);
            if (promptIntegerResult.Status != PromptStatus.OK)
            {
                return false;
            }
            ObjectId objectId = ObjectId.Null;
            if (!global::Utils.selBalon(TableTemplate.DecodeString(963052914, null, 4), ref objectId))
            {
                return false;
            }
            SetBalloonLabelType(objectId, promptIntegerResult.Value);
            return true;
        }

        /// <summary>
        /// Writes LblType on the balloon inside its own transaction. It returns false only when the
        /// id is not a Balon. An exception aborts the change and still returns true.
        /// </summary>
        private static bool SetBalloonLabelType(ObjectId objectId, int labelType)
        {
            using (Transaction transaction = objectId.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    Balon balon = transaction.GetObject(objectId, OpenMode.ForWrite) as Balon;
                    if (balon == null)
                    {
                        transaction.Commit();
                        return false;
                    }
                    // The int is cast to uint, so a negative value would wrap to a large number.
                    balon.LblType = (uint)labelType;
                    transaction.Commit();
                }
                catch
                {
                    transaction.Abort();
                }
            }
            return true;
        }

        /// <summary>
        /// Prompts for the project's AraOku value, offering the current value as the default. On OK
        /// it stores the value, updates LastDrawingVersion and saves the project dictionary. Only
        /// then does it pass the new value to _dntChangeGapArrorw to update the drawing.
        /// </summary>
        internal static bool PromptAndSaveAraOku()
        {
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            PromptIntegerOptions options = new PromptIntegerOptions(RebarNative.DecodeString(4, 5, 312217712, 1));
            dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options, false, 467, 'ǟ');
            dpTableStyle.ConfigureNumericalOptions<PromptNumericalOptions>(options, false, 158, '\u0094');
            RebarMessages.SetDefaultValue<PromptIntegerOptions>(options, ProjectGlobals.CurrentProject.AraOku, '\u0167', 381);
            RebarNative.SetIntegerLimits<PromptIntegerOptions>(options, 2, 347, 'Đ');
            PromptIntegerResult promptIntegerResult = editor.GetInteger(options);
            if (promptIntegerResult.Status != PromptStatus.OK)
            {
                return false;
            }
            ProjectGlobals.CurrentProject.AraOku = promptIntegerResult.Value;
            ProjectGlobals.CurrentProject.LastDrawingVersion = TableTemplate.DecodeString(963053417, null, 7);
            ((XdBase)ProjectGlobals.CurrentProject).setDicData(Dbase.Database, RebarNative.DecodeString(3, 5, 312221278, 8), EtikTip.DecodeString(8L, 0, 1548110447, typeof(LANTAVO.DemMetraj.Metraj.LoopState)));
            global::Utils._dntChangeGapArrorw(ProjectGlobals.CurrentProject.AraOku);
            return true;
        }

        /// <summary>
        /// Collects the picked rebar and balloon entities and rescales them. It returns true once
        /// picking succeeds, whatever UpdateScales reports.
        /// </summary>
        public static bool updateOlcek()
        {
            List<CDemir> items = new List<CDemir>();
            if (!Poz.PickDimensionEntities(items))
            {
                return false;
            }
            UpdateScales(items);
            return true;
        }

        /// <summary>
        /// Rescales project text and balloon sizes by new/old sheet scale. For example, going from
        /// 50 to 100 gives ratio 2, so a BkmTxtHt of 0.25 becomes 0.5 and BalonScale doubles. Only
        /// project values change here; no entity is touched.
        /// </summary>
        public static void updateAnnotative(int Scl)
        {
            double newScale = Scl;
            // The ratio must use the old PaftaOlcek, which is why PaftaOlcek is assigned only
            // after the scaled values. If PaftaOlcek is 0, double division makes the ratio
            // infinite, or NaN when Scl is also 0.
            double ratio = newScale / ProjectGlobals.CurrentProject.PaftaOlcek;
            ProjectGlobals.CurrentProject.BkmTxtHt *= ratio;
            CProject project = ProjectGlobals.CurrentProject;
            LayName.ApplyProjectSettings<CProject>(project, LayName.GetProjectValue<CProject>(project, 73, '5') * ratio, 662, 709);
            ProjectGlobals.CurrentProject.BalonScale *= ratio;
            ProjectGlobals.CurrentProject.PaftaOlcek = newScale;
            ProjectGlobals.CurrentProject.LastDrawingVersion = TableTemplate.DecodeString(963053419, null, 5);
            ((XdBase)ProjectGlobals.CurrentProject).setDicData(fChangeProp.GetWorkingDatabase('ʚ', 712), RebarNative.DecodeString(10, 5, 312221278, 23), EtikTip.DecodeString(2L, 8, 1548110439, typeof(global::Utils.AxisNameMatcher)));
        }

        /// <summary>
        /// Applies current project sizes to the given entities, then sets one Dimscale on every
        /// dimension found on the dimension layer. An empty list returns true and does nothing.
        /// </summary>
        private static bool UpdateScales(List<CDemir> items)
        {
            if (items.Count <= 0)
            {
                return true;
            }
            // The dimension scale is 0.01 times a project value divided by UF. For example, a
            // value of 100 with UF 1 gives a Dimscale of 1.0.
            double dimScale = 0.01 * LayName.GetProjectValue<CProject>(ProjectGlobals.CurrentProject, 668, 'ˡ') / ProjectGlobals.CurrentProject.UF;
            ObjectIdCollection dimensionIds = new ObjectIdCollection();
            DbReacKir.SelectByLayerAndDxf<string, ObjectIdCollection, string>(ProjectGlobals.LAYS[LayName.Dim], EtikTip.DecodeString(8L, 4, 1548108932, typeof(global::Utils.GroupAksFilter)), dimensionIds, 522, 593);
            // The transaction is opened on the first item's database, so all items are expected to
            // share that database.
            Database database = items[0].Id.Database;
            bool result = true;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                try
                {
                    foreach (CDemir item in items)
                    {
                        ObjectId objectId = item.Id;
                        // Objects are sorted by runtime class name. Anything that is not a Donati
                        // is tried as a Balon, and objects that are neither are skipped.
                        if (objectId.ObjectClass.Name == RXObject.GetClass(typeof(Donati)).Name)
                        {
                            Donati donati = transaction.GetObject(objectId, OpenMode.ForWrite) as Donati;
                            if (donati != null)
                            {
                                Messages.SetRebarDimensions<Donati>(donati, ProjectGlobals.CurrentProject.BkmTxtHt, 365, 366);
                                fObjectProp.SetProjectScale<Donati>(donati, LayName.GetProjectValue<CProject>(ProjectGlobals.CurrentProject, 128, 'ü'), 26, 87);
                            }
                        }
                        else
                        {
                            Balon balon = transaction.GetObject(objectId, OpenMode.ForWrite) as Balon;
                            if (balon != null)
                            {
                                FlagState.ApplyBalonStyle<Balon>(balon, ProjectGlobals.CurrentProject.BalonScale, 740, 733);
                            }
                        }
                    }
                    // The dimension ids were gathered before the transaction began by a layer and
                    // DXF filter selection. They are changed in the same transaction as the rebar
                    // and balloons.
                    foreach (ObjectId dimensionId in dimensionIds)
                    {
                        Dimension dimension = transaction.GetObject(dimensionId, OpenMode.ForWrite) as Dimension;
                        if (dimension != null)
                        {
                            dimension.Dimscale = dimScale;
                        }
                    }
                    transaction.Commit();
                }
                catch
                {
                    // Any exception rolls back every change made in this call, including those
                    // already applied to earlier items, and reports false.
                    transaction.Abort();
                    result = false;
                }
            }
            return result;
        }

        [SecuritySafeCritical]
        static ModifyEx()
        {
            fProject.RegisterResolvers();
        }

        /// <summary>
        /// Returns the unmanaged OldIdPtr held by the given ObjectId.
        /// </summary>
        [SecuritySafeCritical]
        internal static IntPtr GetOldIdPointer(ref ObjectId b, short h, char s)
        {
            return b.OldIdPtr;
        }

        [SecuritySafeCritical]
        internal static void CloseForm<T0>(T0 t0_0, char c, char c2) where T0 : Form
        {
            t0_0.Close();
        }

        /// <summary>
        /// Color.FromArgb with three components always yields a fully opaque color.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color MakeColor(int R, int G, int B, int A, int num)
        {
            return Color.FromArgb(R, G, B);
        }

        /// <summary>
        /// Casts the argument to string and trims it. A non-string argument throws
        /// InvalidCastException, and null throws on Trim.
        /// </summary>
        [SecuritySafeCritical]
        internal static string NormalizeString<T0>(T0 t0_0, short num, char c) where T0 : class
        {
            return ((string)(object)t0_0).Trim();
        }

        /// <summary>
        /// Looks up a block table record id in the database, using the key as the block name.
        /// </summary>
        [SecuritySafeCritical]
        internal static ObjectId GetBlockTableRecordId<T0, T1>(T1 database, T0 key, short num, int num2) where T0 : class where T1 : Database
        {
            return Braviro.Acad.Block.getBtrId((Database)database, (string)(object)key);
        }

        /// <summary>
        /// The right operand is typed as object, so this is a reference comparison. It is true only
        /// when both arguments are the same instance.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool IsSameHasp<T0, T1>(T0 t0_0, T1 t1_1, short num, int num2) where T0 : Hasp
        {
            return (Hasp)t0_0 == (object)t1_1;
        }

        /// <summary>
        /// Parses with the given NumberStyles. It throws FormatException on text that does not
        /// match the style and OverflowException on values outside ulong.
        /// </summary>
        [SecuritySafeCritical]
        internal static ulong ParseUlong<T0>(T0 t0_0, NumberStyles numberStyles, char c, int num) where T0 : class
        {
            return ulong.Parse((string)(object)t0_0, numberStyles);
        }

        [SecuritySafeCritical]
        internal static void DrawFocusFrame<T0>(T0 t0_0, int num, char c) where T0 : DrawItemEventArgs
        {
            t0_0.DrawFocusRectangle();
        }

        /// <summary>
        /// Copies the stream's whole buffer into a new array, regardless of the current Position.
        /// </summary>
        [SecuritySafeCritical]
        internal static byte[] ToByteArray<T0>(T0 t0_0, int num, char c) where T0 : MemoryStream
        {
            return t0_0.ToArray();
        }
    }
}
