/*
 * Adds a right-click menu to Donati objects in AutoCAD, with six items that reset where the
 * object's texts are placed. Each time the menu opens, cme_Popup reads the pickfirst selection and
 * stores the id of a single selected Donati in the shared obj field. It enables every item only in
 * that case. Each click handler then locks the active document, opens obj for write in a
 * transaction, sets PozLblPos or calls reset methods, commits and regenerates the display.
 * BuildMenu, reached through GetInstance, must run before the menu exists.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using LANTAVO.Main;
using LANTAVO.MetCmds;
using Braviro.Rebar;
using MessageBox = System.Windows.Forms.MessageBox;
using TransactionManager = Autodesk.AutoCAD.DatabaseServices.TransactionManager;


namespace App.ContextMenus
{
    sealed class LabelPositionMenu
    {
        /// <summary>
        /// Created on the first GetInstance call and returned by every later call.
        /// </summary>
        static LabelPositionMenu instance;
        /// <summary>
        /// The extension built by the latest BuildMenu call. cme_Popup reads its items to enable or
        /// disable them.
        /// </summary>
        ContextMenuExtension cme;


        public static LabelPositionMenu GetInstance()
        {
            if (instance == null) instance = new LabelPositionMenu();
            return instance;
        }
        public void BuildMenu()
        {
            MenuItem mi;

            {
                // A second BuildMenu call disposes the earlier extension before building and
                // registering a new one.
                if (cme != null) cme.Dispose();
                cme = new ContextMenuExtension();
                {
                    // Items appear in the order they are added here. The first item runs every
                    // reset at once, and each later item runs one step.
                    mi = new MenuItem(MetrajTexts.Session.RSTDONATI);
                    (mi as MenuItem).Click += LineSetPosition;
                    cme.MenuItems.Add(mi as MenuItem);

                    mi = new MenuItem(MetrajTexts.Session.RSTLBLPOS);
                    (mi as MenuItem).Click += PositionsN;
                    cme.MenuItems.Add(mi as MenuItem);

                    mi = new MenuItem(MetrajTexts.Session.RSTLENPOS);
                    (mi as MenuItem).Click += Metraz;
                    cme.MenuItems.Add(mi as MenuItem);

                    mi = new MenuItem(MetrajTexts.Session.RSTISMPOS);
                    (mi as MenuItem).Click += Name;
                    cme.MenuItems.Add(mi as MenuItem);

                    mi = new MenuItem(MetrajTexts.Session.ALGLBLPOS);
                    (mi as MenuItem).Click += NodeOff;
                    cme.MenuItems.Add(mi as MenuItem);

                    mi = new MenuItem(MetrajTexts.Session.RSTBKMPOS);
                    (mi as MenuItem).Click += Gonye;
                    cme.MenuItems.Add(mi as MenuItem);
                }
                // Runs before each display of the menu, so obj and the enabled states always match
                // the current selection.
                cme.Popup += cme_Popup;
            }
            // Registering against the Donati runtime class makes the menu show only when
            // right-clicking an object of that class.
            Application.AddObjectContextMenuExtension(RXObject.GetClass(typeof(Donati)), cme);
        }

        
        /// <summary>
        /// The target of every handler. cme_Popup sets it, and it is ObjectId.Null whenever the
        /// selection was not exactly one Donati. In that case the items are disabled.
        /// </summary>
        ObjectId obj;

        /// <summary>
        /// Resets only the Gonye text placement of the selected object.
        /// </summary>
        void Gonye(object sender, EventArgs e)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            Editor editor = document.Editor;

            Database db = document.Database;
            TransactionManager tm = db.TransactionManager;

            try
            {
                // The handler runs from a menu click, not from a command, so the document must be
                // locked before the object can be opened for write.
                using (DocumentLock dl = document.LockDocument())
                using (Transaction t = tm.StartTransaction())
                {
                    // If obj does not open as a Donati, the cast gives null. Nothing is changed,
                    // but the empty transaction still commits.
                    Donati obr = t.GetObject(obj, OpenMode.ForWrite) as Donati;
                    if (obr != null)
                    {
                        obr.ResetGonyeTxtPosition();
                    }

                    t.Commit();
                    // Releases the lock here, before the using block disposes the transaction.
                    dl.Dispose();

                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Only AutoCAD runtime exceptions are caught and shown. Any other exception leaves
                // the handler before Regen.
                MessageBox.Show(ex.Message);
            }

            // Redraws the drawing so the moved text shows. It also runs after a caught exception.
            editor.Regen();
        }

        void PositionsN(object sender, EventArgs e)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            Editor editor = document.Editor;
            Database db = document.Database;
            TransactionManager tm = db.TransactionManager;

            try
            {
                using (DocumentLock dl = document.LockDocument())
                using (Transaction t = tm.StartTransaction())
                {

                    Donati obr = t.GetObject(obj, OpenMode.ForWrite) as Donati;
                    if (obr != null)
                    {
                        // Sets the mode to 0 before the reset. LineSetPosition uses the same reset
                        // with the mode set to 1.
                        obr.PozLblPos = 0;
                        obr.ResetLabelPosition();
                    }

                    t.Commit();
                    dl.Dispose();

                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            editor.Regen();
        }

        void Name(object sender, EventArgs e)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            Editor editor = document.Editor;
            Database db = document.Database;
            TransactionManager tm = db.TransactionManager;

            try
            {
                using (DocumentLock dl = document.LockDocument())
                using (Transaction t = tm.StartTransaction())
                {
                    Donati obr = t.GetObject(obj, OpenMode.ForWrite) as Donati;
                    if (obr != null)
                    {
                        // Resets only the name text placement.
                        obr.ResetNamePosition();
                    }

                    t.Commit();
                    dl.Dispose();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            editor.Regen();
        }

        void Metraz(object sender, EventArgs e)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            Editor editor = document.Editor;
            Database db = document.Database;
            TransactionManager tm = db.TransactionManager;

            try
            {
                using (DocumentLock dl = document.LockDocument())
                using (Transaction t = tm.StartTransaction())
                {

                    Donati obr = t.GetObject(obj, OpenMode.ForWrite) as Donati;
                    if (obr != null)
                    {
                        // Resets only the length text placement.
                        obr.ResetLenPosition();
                    }

                    t.Commit();
                    dl.Dispose();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            editor.Regen();
        }

        void LineSetPosition(object c, EventArgs d)
        {
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            Document document = Application.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            TransactionManager tm = db.TransactionManager;
            try
            {
                using (DocumentLock dl = document.LockDocument())
                using (Transaction t = tm.StartTransaction())
                {
                    Donati obr = t.GetObject(obj, OpenMode.ForWrite) as Donati;
                    if (obr != null)
                    {
                        // Sets the mode to 1, then resets all four placements in one transaction,
                        // so a single undo step covers them.
                        obr.PozLblPos = 1;
                        obr.ResetLabelPosition();
                        obr.ResetLenPosition();
                        obr.ResetNamePosition();
                        obr.ResetGonyeTxtPosition();
                    }
                    t.Commit();
                    dl.Dispose();

                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            editor.Regen();
        }
        void NodeOff(object sender, EventArgs e)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            Editor editor = document.Editor;

            Database db = document.Database;
            TransactionManager tm = db.TransactionManager;
            try
            {
                using (DocumentLock dl = document.LockDocument())
                using (Transaction t = tm.StartTransaction())
                {
                    Donati obr = t.GetObject(obj, OpenMode.ForWrite) as Donati;
                    if (obr != null)
                    {
                        // Only the exact value 1000 is changed, to -1. Any other value is left as
                        // it is, although the transaction still commits and the display still
                        // regenerates.
                        if (obr.PozLblPos == 1000)
                        {
                            obr.PozLblPos = -1;
                        }
                    }

                    t.Commit();
                    dl.Dispose();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            editor.Regen();
        }
        void cme_Popup(object sender, EventArgs e)
        {
            
            {
                Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;

                // Cleared first so that an id from an earlier popup is never used when the current
                // selection does not qualify.
                obj = ObjectId.Null;
                // Reads the objects picked before the right-click. The status is not OK when
                // nothing is selected, and then every item stays disabled.
                PromptSelectionResult psr = editor.SelectImplied();
                bool isSingleBar = false;
                if (psr.Status == PromptStatus.OK)
                {
                    // A selection of two or more objects disables the menu, even if all of them
                    // are Donati.
                    if (psr.Value.Count == 1)
                    {
                        if (IsDonati(psr.Value.GetObjectIds()[0], editor.Document))
                        {
                            // The id is stored only after IsDonati confirms the type. The handlers
                            // then reopen it for write.
                            obj = psr.Value.GetObjectIds()[0];
                            isSingleBar = true;
                        }
                    }
                }
                // All six items share one enabled state, so they are either all usable or all
                // greyed out.
                foreach (MenuItem item in cme.MenuItems)
                {
                    (item as MenuItem).Enabled = isSingleBar;
                }
            }
        }

        /// <summary>
        /// Opens the id for read in its own short transaction and tests whether the object is a
        /// Donati. For example, a selected line gives null from the cast and the method returns
        /// false. The transaction is committed and closed before the method returns.
        /// </summary>
        bool IsDonati(ObjectId id1, Document doc)
        {
            bool returnValue = false;

            Database db = doc.Database;
            TransactionManager tm = db.TransactionManager;
            using (Transaction tr = tm.StartTransaction())
            {

                if (tr.GetObject(id1, OpenMode.ForRead) as Donati != null)
                {
                    returnValue = true;
                }

                tr.Commit();

            }
            return returnValue;
        }
    }
}
