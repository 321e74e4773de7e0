/*
 * Loads an AutoCAD extension that, on startup, sets an en-US culture and the UI language, runs a
 * chain of license checks, loads project settings and styles, and installs a document reactor and
 * a context menu. On shutdown it undoes that reactor. The license steps run in order, and a failed
 * check throws an AutoCAD exception with LicenseError as its status. The catch shows that
 * exception in a message box and skips the project, style and reactor setup that follows.
 * getBalonPoint is a separate static prompt helper that loops until the user picks a point or
 * cancels, with a keyword that opens a type dialog.
 */
namespace LANTAVO.MetCmds
{
    using App.ContextMenus;
    using Autodesk.AutoCAD;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;
    using LANTAVO.Main;
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using Braviro.Acad;
    using Application = Autodesk.AutoCAD.ApplicationServices.Application;

    public class MetrajUI : Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        /// <summary>
        /// Status carried by every exception raised when a license check fails.
        /// </summary>
        private const ErrorStatus LicenseError = (ErrorStatus)503;

        public void Initialize()
        {
            Autodesk.AutoCAD.EditorInput.Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            // Set before the other steps so that later number formatting and parsing use en-US
            // conventions whatever the machine locale.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            MetrajTexts.ChangeLanguage(MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(6, 1265350265, null));
            try
            {
                Utils.setSupportPath();
                // When HKE holds a value, license paths are loaded only if STILDWG is null or at
                // most four characters long. Otherwise AddLicensePath is tried first, and paths
                // are loaded only if it returns false.
                if ((Braviro.Acad.AcadLicenseState.HKE != null) && (Braviro.Acad.AcadLicenseState.HKE.Length >= 1))
                {
                    if ((ProjectGlobals.STILDWG == null) || (ProjectGlobals.STILDWG.Length <= 4))
                    {
                        Utils.LoadLicensePaths();
                    }
                }
                else if (!this.AddLicensePath())
                {
                    Utils.LoadLicensePaths();
                }
                // When LICDAYS is zero or below, a HASP check must pass. CheckHaspLicense is used
                // when LICPATH is set, and VerifyHaspLogin otherwise.
                if (Braviro.Acad.AcadLicenseState.LICDAYS <= 0L)
                {
                    if ((ProjectGlobals.LICPATH != null) && (ProjectGlobals.LICPATH.Length > 0))
                    {
                        if (!Utils.CheckHaspLicense())
                        {
                            throw new Autodesk.AutoCAD.Runtime.Exception(LicenseError);
                        }
                    }
                    else if (!Utils.VerifyHaspLogin())
                    {
                        throw new Autodesk.AutoCAD.Runtime.Exception(LicenseError);
                    }
                }
                // The general license check runs only when Slot is zero or below.
                if ((Braviro.Acad.AcadLicenseState.Slot <= 0) && !Utils.CheckLicense())
                {
                    throw new Autodesk.AutoCAD.Runtime.Exception(LicenseError);
                }
                // Project data is loaded here, before ArxSetRevision and setUnitFormat read
                // CurrentProject.
                Utils.dicGetProject(null);
                Utils.ArxSetRevision(ProjectGlobals.CurrentProject);
                Utils.ArxSetRevision(Dbase.Database);
                // Styles are imported unless the flag already reads true.
                if (ProjectGlobals.stylesReady != true)
                {
                    Utils.importStyleDwg(null);
                }
                Utils.setUnitFormat(ProjectGlobals.CurrentProject.UF);
                // Created only when absent, so repeated initialisation keeps a single reactor,
                // which Terminate later undoes.
                if (ProjectGlobals._DOCREAC == null)
                {
                    ProjectGlobals._DOCREAC = new DocReac();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
            // These three steps sit outside the try, so they still run after a license check has
            // thrown.
            Application.SetSystemVariable("SECURELOAD", 0);
            LabelPositionMenu.GetInstance().BuildMenu();
            editor.WriteMessage(Messages.QuantityModuleLoaded);
        }

        public void Terminate()
        {
            // An exception during reactor teardown is shown in a message box instead of being
            // passed on to AutoCAD.
            try
            {
                if (ProjectGlobals._DOCREAC != null)
                {
                    ProjectGlobals._DOCREAC.Undo();
                }
                return;
            }
            catch (System.Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            }
        }

        /// <summary>
        /// issuedTo starts as a caption text and is passed by reference to the HASP reader. On
        /// success, a message built from the returned identifier is written to the command line and
        /// the method returns true, which lets Initialize skip LoadLicensePaths.
        /// </summary>
        private bool AddLicensePath()
        {
            Autodesk.AutoCAD.EditorInput.Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            string issuedTo = MetrajTexts.getCaption(0xa9);
            if (Utils.ReadHaspIdentifier(ref issuedTo))
            {
                editor.WriteMessage(MetrajTexts.getCaption(0x1ca), new object[] { issuedTo });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts from the project's PozType. It returns true with Ipt set when a point is picked,
        /// and false on cancel. Any other status, such as None, simply prompts again.
        /// </summary>
        public static bool getBalonPoint(ref Autodesk.AutoCAD.Geometry.Point3d Ipt, ref string Type)
        {
            Autodesk.AutoCAD.EditorInput.PromptPointOptions options = new Autodesk.AutoCAD.EditorInput.PromptPointOptions(Messages.PlacementPointPrompt);
            options.AppendKeywordsToMessage = true;
            options.AllowArbitraryInput = true;
            Autodesk.AutoCAD.EditorInput.Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Type = ProjectGlobals.CurrentProject.PozType;
            while (true)
            {
                Autodesk.AutoCAD.EditorInput.KeywordCollection keywords = options.Keywords;
                // The keywords are rebuilt on each pass so the keyword text shows Type as the
                // dialog last left it.
                keywords.Clear();
                keywords.Add(string.Format(MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(2, 1265350245, null), Type));
                Autodesk.AutoCAD.EditorInput.PromptPointResult result = ed.GetPoint(options);
                if (result.Status == PromptStatus.Keyword)
                {
                    fDemirTip tip1 = new fDemirTip();
                    tip1.TIP = Type;
                    // The dialog result is not checked, so TIP is read back however the dialog
                    // closes.
                    tip1.ShowDialog();
                    Type = tip1.TIP;
                }
                else if (result.Status == PromptStatus.OK)
                {
                    Ipt = result.Value;
                    // The chosen type is stored in the project and drawing dictionary only on OK.
                    // A cancelled prompt therefore leaves the project's type unchanged, even if
                    // the dialog altered the local value.
                    ProjectGlobals.CurrentProject.PozType = Type;
                    ProjectGlobals.CurrentProject.LastDrawingVersion = MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(1, 1265350234, null);
                    ProjectGlobals.CurrentProject.setDicData(Dbase.Database, MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(7, 1265350230, null), MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(3, 1265350209, null));
                    return true;
                }
                else if (result.Status == PromptStatus.Cancel)
                {
                    return false;
                }
            }
        }
    }
}
