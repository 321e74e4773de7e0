/*
 * Loads an AutoCAD extension by running a chain of license and environment checks, any of which
 * can end setup early, before it prepares project and database state. Once the checks pass, it
 * imports styles if they are not ready, applies the project's unit format, writes a message to the
 * editor and keeps one DocReac instance in a shared global. On unload, that instance is passed to
 * a teardown call.
 */
using System;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using ACAD_App = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using WinForms = System.Windows.Forms;


using AcadDebug = System.Diagnostics.Debug; using LANTAVO.Main;

namespace LANTAVO.Kolon {
    public class Kolon : IExtensionApplication {
        /// <summary>
        /// Thrown from Initialize when the environment check fails, so the load fails instead of
        /// silently returning.
        /// </summary>
        private const ErrorStatus LoadRefusedStatus = (ErrorStatus)503;

        public void Initialize() {
            AssemblyResolver.AssemblyResolver2.InitializeSupportPath('ͪ', 842);
            // The environment check runs only when HKE is null or its parsed length is below 1.
            if(Braviro.Acad.AcadLicenseState.HKE == null || global::Properties.Resources2.ParseLength<string>(Braviro.Acad.AcadLicenseState.HKE, 'Ζ', 960) < 1) {
                if(!this.VerifyEnvironment()) throw new Autodesk.AutoCAD.Runtime.Exception(LoadRefusedStatus);
            }
            // License paths are reloaded when STILDWG is missing or its parsed length is at most
            // 4.
            if(ProjectGlobals.STILDWG == null || global::Properties.Resources2.ParseLength<string>(ProjectGlobals.STILDWG, 'ϑ', 903) <= 4) Utils.LoadLicensePaths();
            bool registered = false;
            // With LICDAYS at zero or below, a missing LICPATH requires a successful login, which
            // marks the session registered. Otherwise the license check must pass. A failure
            // returns without an exception.
            if(Braviro.Acad.AcadLicenseState.LICDAYS <= 0) {
                if(ProjectGlobals.LICPATH == null || global::Properties.Resources2.ParseLength<string>(ProjectGlobals.LICPATH, '̪', 892) <= 0) {
                    if(!Utils.VerifyHaspLogin()) return;
                    registered = true;
                } else if(!Utils.CheckHaspLicense()) {
                    return;
                }
            }
            // Unless the login just registered, a Slot of zero or below ends setup here.
            if(!registered && Braviro.Acad.AcadLicenseState.Slot <= 0) return;

            if(!Utils.CheckLicense()) return;
            AssemblyResolver.HasProject<Database>(null, 'Ϊ', 916);
            cmdKolon.SetProjectRevision<CProject>(ProjectGlobals.CurrentProject, 'Ɇ', 561);
            AssemblyResolver.AssemblyResolver2.SetDatabaseRevision<Database>(cmdKolon.ResourceResolver.GetDatabase(697, 'ʧ'), '´', '\u0099');

            if(!ProjectGlobals.stylesReady)
            {
                Utils.importStyleDwg(null);
            }
            Utils.setUnitFormat(ProjectGlobals.CurrentProject.UF);
            Braviro.Acad.Dbase.Editor.WriteMessage(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 1, 219060739));


            // Created only if absent, so a repeated Initialize keeps one instance.
            if((ProjectGlobals._DOCREAC == null)) ProjectGlobals._DOCREAC = new DocReac();
        }




        public void Terminate() {
            try
            {
                // Errors are caught and shown, so they do not escape Terminate.
                if (ProjectGlobals._DOCREAC != null) AssemblyResolver.UndoDocument<DocReac>(ProjectGlobals._DOCREAC, 'ȩ', 584);
            }
            catch (System.Exception exError)
            {
                WinForms.MessageBox.Show(AssemblyResolver.GetErrorMessage<System.Exception>(exError, '̐', '̿'));
            }
        }

        private bool VerifyEnvironment() {
            Editor editor = AssemblyResolver.AssemblyResolver2.GetEditor(19, '{') as Editor;
            
            string str = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219060832);
            // The key string is passed by ref, so the validator may replace it.
            if(Utils.ValidateHaspKey(ref str) == false) {    
                cmdKolon.ResourceResolver.WriteEditorMessage<Editor, string>(editor, AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219060863), new object[] { AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 7, 219060803) }, 512, 613);
                return false;
            }
            return true;
        }
    }
}
