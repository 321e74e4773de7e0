/*
 * Initializes and shuts down an AutoCAD extension. On load it gets the editor, sets support paths
 * and runs a chain of license checks, returning early and skipping all later setup if any check
 * fails. When the checks pass, it prepares the project database, revision, styles and unit format,
 * and prints a message. It then creates one DocReac in ProjectGlobals, which Terminate later
 * passes to PointListHelper.StopReactor.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using System;
using Autodesk.AutoCAD.EditorInput;
using LANTAVO.Main;
using Braviro.Acad;
namespace LANTAVO.Kiris
{
    public class Kiris : IExtensionApplication
    {
        public void Initialize()
        {
            Editor editor = ControlHelpers.GetEditor(675, 754) as Editor;
            cmdKiris.InitSupportPath(590, 562);
            // Load runs only when AcadLicenseState.HKE is null or empty; if HKE is already set,
            // Load is skipped.
            if ((AcadLicenseState.HKE == null || AcadLicenseState.HKE.Length < 1) && Load() == false) return;
            if (ProjectGlobals.STILDWG == null || ProjectGlobals.STILDWG.Length <= 4) Utils.LoadLicensePaths();
            bool errShow = false;
            // When LICDAYS is zero or less, a non-empty LICPATH selects CheckHaspLicense.
            // Otherwise VerifyHaspLogin runs and sets errShow, so CheckLicense is also required
            // below whenever Slot is zero or less.
            if (AcadLicenseState.LICDAYS <= 0)
            {
                if (ProjectGlobals.LICPATH != null && ProjectGlobals.LICPATH.Length > 0)
                {
                    if (!Utils.CheckHaspLicense()) return;
                }
                else
                {
                    if (!Utils.VerifyHaspLogin()) return;
                    errShow = true;
                }
            }
            if (errShow == true && AcadLicenseState.Slot <= 0 && !Utils.CheckLicense()) return;
            cmdKiris.CheckDatabaseProject<Database>(null, 577, 623);
            KirisHelper.SetProjectRevision(ProjectGlobals.CurrentProject, 'Ō', 'Ŋ');
            Utils.ArxSetRevision(cmdKiris.GetDatabase(535, 'ȟ'));
            if (ProjectGlobals.stylesReady == false) Utils.importStyleDwg((Database)null);
            Utils.setUnitFormat(ProjectGlobals.CurrentProject.UF);
            
            editor.WriteMessage(cmdKiris.DecodeString(null, '\u001C', 660538975, 4));
            // This guard keeps a repeated Initialize from replacing an existing DocReac.
            if (ProjectGlobals._DOCREAC != null) return;
            ProjectGlobals._DOCREAC = new DocReac();
        }

        public void Terminate()
        {
            try
            {
                // An exception from stopping the reactor is shown in a message box rather than
                // propagating out of Terminate.
                if (ProjectGlobals._DOCREAC != null) PointListHelper.StopReactor(ProjectGlobals._DOCREAC, 734, 701);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ControlHelpers.GetExceptionMessage(ex, 401, 'ƥ'));
            }
        }
        /// <summary>
        /// Returns true when ReadHaspIdentifier succeeds on the looked-up setting path; otherwise
        /// it prints a formatted message to the active editor and returns false.
        /// </summary>
        private bool Load()
        {
            Editor editor = KirisForm.GetActiveEditor('Ï', 197) as Editor;
            string settingPath = KirisForm.LookupCachedString(26551023, typeof(fEtriye), 6);
            if (Utils.ReadHaspIdentifier(ref settingPath)) return true;
            Section.PrintFormattedMessage(editor, KirisForm.LookupCachedString(26553898, typeof(Resources2.CharTable), 1), new object[1]
            {
                cmdKiris.DecodeString(null, 'ç', 660538934, 7)
            }, 'ȹ', 'ɼ');
            return false;
        }

        internal static char[] SharedChars;

    }



}
