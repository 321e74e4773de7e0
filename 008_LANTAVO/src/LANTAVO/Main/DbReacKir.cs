/*
 * Keeps a table of open AutoCAD drawing databases and hooks a handler to each one's save, so that
 * each save writes a value into the current project's LastDrawingVersion. The constructor fills
 * state.settings with one FlagState per open document, and Do then attaches SAVED to each entry
 * and sets its Flag. Undo, UndoADb and removeDb detach the handler again. The flag field records
 * whether the handlers should be on, and state.database holds the database most recently touched.
 * The remaining static members each forward a single call to AutoCAD, Windows Forms, HASP or
 * Braviro APIs, and two of them pick which property to set from a pair of codes.
 */
using System;
using System.Collections.Generic;
using ad = Autodesk.AutoCAD.DatabaseServices;
using mdb = Autodesk.AutoCAD.DatabaseServices;
using ma = Autodesk.AutoCAD.ApplicationServices;

#region Autodesk.AutoCAD.Runtime
using Autodesk.AutoCAD.Runtime;
#endregion

#region Autodesk.AutoCAD.ApplicationServices
using Autodesk.AutoCAD.ApplicationServices;
#endregion

#region Autodesk.AutoCAD.DatabaseServices
using Autodesk.AutoCAD.DatabaseServices;
using System.Reflection;
using Braviro.Acad;
using LANTAVO.DemMetraj;
using System.Windows.Forms;
using System.Drawing;
#endregion

#region Autodesk.AutoCAD.Geometry
using Autodesk.AutoCAD.Geometry;

using Autodesk.AutoCAD.EditorInput;

using Math_NET = System.Math;
using ___Autodesk = Autodesk.AutoCAD.Runtime;

using System.Data;
using System.Collections;
using App.Icons;
#endregion

namespace LANTAVO.Main
{
    public class DbReacKir
    {
        /// <summary>
        /// True after Do has run and false after Undo, so Undo and UndoADb act only once Do has
        /// switched the handlers on.
        /// </summary>
        bool flag;
        /// <summary>
        /// settings maps each Database object to its FlagState, and database is overwritten by
        /// every attach or detach step.
        /// </summary>
        private DocReac.ProjectState state;

        /// <summary>
        /// Runs once, before the first instance is built or a static member is used, so
        /// fProject.RegisterResolvers is called before any database work.
        /// </summary>
        static DbReacKir()
        {
            fProject.RegisterResolvers();
        }

        public DbReacKir()
        {
            flag = false;
            // A fresh Hashtable per instance, so the databases are collected anew each time the
            // class is constructed.
            state.settings = new System.Collections.Hashtable();

            // Must run before Do, because Do only walks the entries already in settings; with an
            // empty table nothing would be hooked.
            collectAllDbs();

            Do();
        }

        public void collectAllDbs()
        {
            try
            {
                // A failure while fetching any document shows a message box and ends collection,
                // so documents after the failing one are not added.
                System.Collections.IEnumerator enumerator = BalonJig.GetDocumentEnumerator<ma::DocumentCollection>(fObjectProp.GetDocumentManager(340, 'Ů'), 399, 'ǫ');
                while (enumerator.MoveNext())
                {
                    mdb.Database db = StringTables.GetDocumentDatabase<ma::Document>((ma::Document)enumerator.Current, 'w', 85);
                    addDb(ref db);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void addDb(ref mdb.Database db)
        {
            // A database already in the table is left as it is, so each database has at most one
            // FlagState.
            if (ABlock.HasKey<System.Collections.Hashtable, object>(this.state.settings, db, '\u02a5', '\u02b0'))
            {
                return;
            }
            // New entries start with Flag false, and no save handler is attached here; the handler
            // is attached only when Do runs again.
            this.state.settings.Add(db, new FlagState(false));
        }

        public void removeDb(ref mdb.Database db)
        {
            if (!ABlock.HasKey<System.Collections.Hashtable, object>(this.state.settings, db, 'ĉ', 'Ĝ'))
            {
                return;
            }
            // UndoADb finds the entry through state.settings, so it has to run before Remove, or
            // the lookup would miss and SAVED would stay attached.
            UndoADb(ref db);
            this.state.settings.Remove(db);
        }

        /// <summary>
        /// Does nothing while the global flag is off. The flag stays on, so Undo still detaches
        /// the other drawings.
        /// </summary>
        public void UndoADb(ref mdb.Database db)
        {
            if (!flag)
            {
                return;
            }

            try
            {
                if (LANTAVO.DemMetraj.fBalon.HashtableContains<object, System.Collections.Hashtable>(this.state.settings, db, '\u001C', 'C'))
                {
                    FlagState flagState = (FlagState)DicHelpers.GetHashtableValue<object, System.Collections.Hashtable>(this.state.settings, db, '¿', 'ù');
                    // An entry whose FlagState text matches the decoded string is left untouched,
                    // and the method returns without detaching.
                    if (dpTextStyle.StringMatches<string, string>(dpTableStyle.TransformString<string>(MarkerNames.ToStringOf<object>(flagState, 129, '³'), 950, 998), RebarNative.DecodeString(10, 2, 312217648, 15), 'n', '-'))
                    {
                        return;
                    }

                    this.state.database = db;
                    // Removing a delegate from a C# event that does not hold it has no effect, so
                    // a repeated detach does not throw.
                    this.state.database.BeginSave -= new mdb.DatabaseIOEventHandler(SAVED);

                    flagState.Flag = false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Do()
        {
            // Calling Do again leaves the flag on and walks the table again.
            if (!this.flag)
            {
                this.flag = true;
            }
            try
            {
                System.Collections.IEnumerator enumerator = BalloonPlacementJig.GetDictionaryEnumerator<System.Collections.Hashtable>(this.state.settings, 213, 'Í');

                try
                {
                    while (enumerator.MoveNext())
                    {
                        System.Collections.DictionaryEntry entry = (System.Collections.DictionaryEntry)(enumerator as System.Collections.IDictionaryEnumerator).Current;
                        var flagState = (FlagState)fChangeProp.GetEntryValue(ref entry, 798, '͋');

                        // Entries whose FlagState text matches the decoded string are skipped, so
                        // they get no handler and keep their Flag.
                        if (dpTextStyle.StringMatches<string, string>(dpTableStyle.TransformString<string>(MarkerNames.ToStringOf<object>(flagState, 499, 'ǁ'), 888, 808), RebarNative.DecodeString(16, 2, 312218056, 27), 'ʎ', 'ˍ'))
                        {
                            continue;
                        }

                        this.state.database = (mdb::Database)EnglishHeaders.GetEntryKey(ref entry, 'Ƽ', 448);

                        // The handler is the SAVED method of this instance, which the BeginSave
                        // removal in Undo and UndoADb later matches.
                        TableTemplate.AttachBeginSaveHandler<DatabaseIOEventHandler, mdb.Database>(this.state.database, new DatabaseIOEventHandler(this.SAVED), 414, 508);

                        flagState.Flag = true;
                    }
                }
                finally
                {
                    // The enumerator is disposed only if it implements IDisposable, and the
                    // finally block runs even when an entry throws partway through.
                    IDisposable disposable = enumerator as System.Collections.IDictionaryEnumerator as IDisposable;

                    if (disposable is IDisposable)
                    {
                        disposable.Dispose();
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void SAVED(object aDO, mdb.DatabaseIOEventArgs _eLL)
        {
            // Runs on each BeginSave of a hooked database, before the file is written, and
            // overwrites the version with the same decoded string each time.
            ProjectGlobals.CurrentProject.LastDrawingVersion = TableTemplate.DecodeString(963053421, null, 3);
        }

        public void Undo()
        {
            if (!this.flag)
            {
                return;
            }

            // The flag is cleared before the loop, so it stays off even if detaching one entry
            // throws and ends the loop early.
            this.flag = false;
            try
            {
                System.Collections.IEnumerator enumerator = BalloonPlacementJig.GetDictionaryEnumerator<System.Collections.Hashtable>(this.state.settings, 39, '?');

                while (enumerator.MoveNext())
                {
                    System.Collections.DictionaryEntry entry = (System.Collections.DictionaryEntry)(enumerator as System.Collections.IDictionaryEnumerator).Current;

                    var flagState = (FlagState)fChangeProp.GetEntryValue(ref entry, 578, 'ȗ');

                    // Uses the same skip test as Do, so entries that Do skipped are passed over
                    // here too.
                    if (dpTextStyle.StringMatches<string, string>(dpTableStyle.TransformString<string>(MarkerNames.ToStringOf<object>(flagState, 227, 'Ñ'), 495, 447), RebarNative.DecodeString(30, 6, 312217652, 7), 'ĸ', 'Ż'))
                    {
                        continue;
                    }

                    this.state.database = (mdb::Database)EnglishHeaders.GetEntryKey(ref entry, 'ƴ', 456);

                    // Every entry the loop reaches is detached and marked false, which ends the
                    // save stamping for that database.
                    this.state.database.BeginSave -= new DatabaseIOEventHandler(this.SAVED);
                    flagState.Flag = false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        internal static double ReadPointY(ref Point3d point, int tag1, int tag2)
        {
            return point.Y;
        }

        internal static double ReadTextBoxReal<T0>(T0 textBox, char tag1, short tag2) where T0 : System.Windows.Forms.TextBox
        {
            return Braviro.Acad.XStr.getReal(textBox);
        }

        internal static void ConfigureGrid<T0>(T0 grid, bool value, char code1, char code2) where T0 : System.Windows.Forms.DataGridView
        {
            // The codes are XORed and 92 is subtracted. If code1 ^ code2 is 92, the case is 0 and
            // AllowUserToAddRows is set; 93 sets RowHeadersVisible; any other result changes
            // nothing.
            switch ((code2 ^ code1) - 92)
            {
                case 0:
                    grid.AllowUserToAddRows = value;
                    break;
                case 1:
                    grid.RowHeadersVisible = value;
                    break;
            }
        }

        internal static void AddColumns<T0>(T0 columns, System.Windows.Forms.DataGridViewColumn[] newColumns, char tag1, short tag2) where T0 : System.Windows.Forms.DataGridViewColumnCollection
        {
            columns.AddRange(newColumns);
        }

        internal static bool SetDictionaryListElement<T0, T1, T2, T3, T4>(T1 xdata, T2 database, T0 dictionaryName, T3 key, T4 value, int tag1, int tag2) where T0 : class where T1 : Braviro.Acad.XdBase where T2 : mdb.Database where T3 : class where T4 : class
        {
            // The arguments are converted with as string, so any that is not a string reaches
            // setDicListElem as null.
            return xdata.setDicListElem(database, dictionaryName as string, key as string, value as string);
        }

        internal static PromptDoubleResult GetDoubleInput<T0, T1>(T1 editor, T0 options, int tag1, int tag2) where T0 : PromptDoubleOptions where T1 : Editor
        {
            return editor.GetDouble(options);
        }

        internal static CellBorder GetHorizontalBorder<T0>(T0 borders, short tag1, char tag2) where T0 : CellBorders
        {
            return borders.Horizontal;
        }

        internal static double RoundValue(double value, int digits, MidpointRounding mode, char tag1, short tag2)
        {
            // With value 2.5 and digits 0, AwayFromZero gives 3 while ToEven gives 2.
            return System.Math.Round(value, digits, mode);
        }

        internal static ObjectId GetAttdefObjectId<T0, T1, T2>(T2 database, T0 blockName, T1 tag, char tag1, char tag2) where T0 : class where T1 : class where T2 : mdb.Database
        {
            // The block name and tag are passed as strings through as, so any non-string argument
            // becomes null.
            return Braviro.Acad.Block.getAttdefId(database, blockName as string, tag as string);
        }

        internal static void SetAttributeValue<T0, T1>(T0 cell, ObjectId attdefId, T1 value, int tag1, char tag2) where T0 : Cell where T1 : class
        {
            cell.SetBlockAttributeValue(attdefId, value as string);
        }

        internal static void SetFilePosition<T0>(T0 file, int position, char tag1, short tag2) where T0 : Aladdin.HASP.HaspFile
        {
            file.FilePos = position;
        }

        internal static byte[] ReadByteArray<T0>(T0 reader, int count, short tag1, short tag2) where T0 : System.IO.BinaryReader
        {
            return reader.ReadBytes(count);
        }

        internal static Aladdin.HASP.HaspStatus GetSessionStatus<T0, T1>(T1 hasp, T0 format, ref string info, int tag1, short tag2) where T0 : class where T1 : Aladdin.HASP.Hasp
        {
            return hasp.GetSessionInfo(format as string, ref info);
        }

        internal static void SetProjectFields<T0, T1>(T1 project, T0 value, short code1, int code2) where T0 : class where T1 : CProject
        {
            // The field is chosen by (code1 ^ code2) - 116. For example, XOR results of 116, 117
            // and 118 set Kontrol, RevSeb and PaftaNo, and any other result sets nothing. A
            // non-string value is stored as null.
            switch ((code1 ^ code2) - 116)
            {
                case 0:
                    project.Kontrol = value as string;
                    break;
                case 1:
                    project.RevSeb = value as string;
                    break;
                case 2:
                    project.PaftaNo = value as string;
                    break;
            }
        }

        internal static void SetTabLocation<T0>(T0 page, System.Drawing.Point location, char tag1, int tag2) where T0 : System.Windows.Forms.TabPage
        {
            page.Location = location;
        }

        internal static PromptPointResult AcquireJigPoint<T0, T1>(T1 prompts, T0 options, short tag1, short tag2) where T0 : JigPromptPointOptions where T1 : JigPrompts
        {
            return prompts.AcquirePoint(options);
        }

        internal static bool SelectByLayerAndDxf<T0, T1, T2>(T2 layerName, T0 dxfName, T1 ids, short tag1, short tag2) where T0 : class where T1 : ObjectIdCollection where T2 : class
        {
            // The ids collection is passed straight to selLayAndDxfName along with the layer and
            // DXF names, and the bool result is returned unchanged.
            return Braviro.Acad.Pick.selLayAndDxfName(layerName as string, dxfName as string, ids);
        }

        internal static Assembly ResolveAssembly<T0>(T0 args, short tag1, short tag2) where T0 : ResolveEventArgs
        {
            return args.RequestingAssembly;
        }

        /// <summary>
        /// A mutable holder with a single BlockReference field that the code using it can set.
        /// </summary>
        internal sealed class BlockHolder
        {
            internal BlockReference Block;

            internal BlockHolder()
            {
            }
        }
    }
}
