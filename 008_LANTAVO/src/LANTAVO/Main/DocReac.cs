/*
 * Subscribes to AutoCAD document collection events so that new drawings get project settings and
 * version dates written into them, drawings that become current have their project data read, and
 * drawings about to be deactivated are briefly locked. The constructor takes the document manager
 * and subscribes at once, while Do and Undo attach and detach the handlers under one flag. Project
 * state is shared through ProjectGlobals.CurrentProject.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace LANTAVO.Main
{
    public partial class DocReac
    {
        DocumentCollection dm;
        /// <summary>
        /// True while the three handlers are attached; it stops Do from subscribing twice, which
        /// would make each handler run twice per event.
        /// </summary>
        bool SınırlıDocumentReactor = false;

        public DocReac()
        {
            
            dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
            Do();
        }

        public void Do()
        {
            // Asks for notification when the document collection events occur
            if (!SınırlıDocumentReactor)
            {
                SınırlıDocumentReactor = true;
                dm.DocumentCreated += new DocumentCollectionEventHandler(dm_DocumentCreated);
                dm.DocumentBecameCurrent += new DocumentCollectionEventHandler(Dm_DocumentBecameCurrent);
                dm.DocumentToBeDeactivated += new DocumentCollectionEventHandler(Dm_DocumentToBeDeactivated);
            }
        }

        /// <summary>
        /// Acts only when subscribed; removing through a new delegate works because delegates
        /// compare equal by target and method.
        /// </summary>
        public void Undo()
        {
            if (dm != null && SınırlıDocumentReactor)
            {
                // Remove our listeners
                dm.DocumentCreated -= new DocumentCollectionEventHandler(dm_DocumentCreated);
                dm.DocumentBecameCurrent -= new DocumentCollectionEventHandler(Dm_DocumentBecameCurrent);
                dm.DocumentToBeDeactivated -= new DocumentCollectionEventHandler(Dm_DocumentToBeDeactivated);
                SınırlıDocumentReactor = false;
            }
        }

        void dm_DocumentCreated(object sender, DocumentCollectionEventArgs e)
        {
            // Returns without work when there is no document or database, or the filename is null
            // or empty.
            if (e.Document == null) return;
            Database db = e.Document.Database;
            if (db == null) return;
            if (db.Filename == null) return;
            if (db.Filename.Length <= 0) return;

            try
            {
                CProject prjOld = null;
                // Fills prjOld by reference and returns true when stored settings exist; otherwise
                // a fresh CProject becomes current.
                if (Utils.dicGetProjectSettings(ref prjOld))
                    ProjectGlobals.CurrentProject = prjOld;
                else
                    ProjectGlobals.CurrentProject = new CProject();

                // Writes to the database from an event handler need the document locked; the using
                // block releases it after setDicData.
                using (DocumentLock LockDocument0 = e.Document.LockDocument())
                {
                    // Both stamps get today's date in the current culture's short format.
                    ProjectGlobals.CurrentProject.FirstDrawingVersion = DateTime.Today.ToShortDateString();
                    ProjectGlobals.CurrentProject.LastDrawingVersion = DateTime.Today.ToShortDateString();
                    ProjectGlobals.CurrentProject.setDicData(db, global::App.Icons.RebarNative.DecodeString(3, 5, 312221278, 8), EtikTip.DecodeString(8L, 0, 1548110447, typeof(CProject)));
                }
            }
            catch { }
        }        

        void Dm_DocumentBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {
            if (e.Document == null) return;
            Editor ed = e.Document.Editor;
            Database db = e.Document.Database;
            if (db.Filename == null) return;
            if (db.Filename.Length <= 0) return;
            if (db == null) return;
            // Lower-casing lets ".DWG" pass, while ".dxf" or ".dwt" files return early.
            if (new FileInfo(db.Filename).Extension.ToLower() != ".dwg") return;

            try
            {
                // Only AutoCAD runtime exceptions are caught and echoed to the command line; other
                // exceptions propagate.
                Utils.dicGetProject(db);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception exx)
            {
                ed.WriteMessage("\nException: {0}", exx.Message);
            }
        }

        void Dm_DocumentToBeDeactivated(object sender, DocumentCollectionEventArgs e)
        {
            if (e.Document == null) return;
            Editor ed = e.Document.Editor;
            Database db = e.Document.Database;
            if (db.Filename == null) return;
            if (db.Filename.Length <= 0) return;
            if (db == null) return;

            try
            {
                // The lock is taken and released at once, with no work done while it is held.
                e.Document.LockDocument().Dispose();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception exx)
            {
                ed.WriteMessage("\nException: {0}", exx.Message);
            }
        }
    }
}
