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
        private const ErrorStatus LicenseError = (ErrorStatus)503;

        public void Initialize()
        {
            Autodesk.AutoCAD.EditorInput.Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            MetrajCommandHelpers.AcadOperations.EditorHelpers.ChangeLanguage(MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(6, 1265350265, null));
            try
            {
                CadHelpers.InitializeSession();
                if ((Braviro.Acad.HK.HKE != null) && (Braviro.Acad.HK.HKE.Length >= 1))
                {
                    if ((GL.STILDWG == null) || (GL.STILDWG.Length <= 4))
                    {
                        Utils.setupPaths();
                    }
                }
                else if (!this.AddLicensePath())
                {
                    Utils.setupPaths();
                }
                if (Braviro.Acad.HK.LICDAYS <= 0L)
                {
                    if ((GL.LICPATH != null) && (GL.LICPATH.Length > 0))
                    {
                        if (!Utils.licNetworkOk())
                        {
                            throw new Autodesk.AutoCAD.Runtime.Exception(LicenseError);
                        }
                    }
                    else if (Utils.licok())
                    {
                        throw new Autodesk.AutoCAD.Runtime.Exception(LicenseError);
                    }
                }
                if ((Braviro.Acad.HK.Slot <= 0) && !Utils.licSlotOk())
                {
                    throw new Autodesk.AutoCAD.Runtime.Exception(LicenseError);
                }
                MetrajCommandHelpers.AcadOperations.EditorHelpers.CheckDatabaseProject<Database>(null);
                CadHelpers.LoadProject(GL.PRJ);
                Utils.ArxSetRevision(LANTAVO.Main.LicBraviro.gVERSIYON);
                if (GL.stylesReady != true)
                {
                    Utils.importStyleDwg(null);
                }
                Utils.setUnitFormat(GL.PRJ.UF);
                if (GL._DOCREAC == null)
                {
                    GL._DOCREAC = new DocReac();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
            Application.SetSystemVariable("SECURELOAD", 0);
            LabelPositionMenu.GetInstance().BuildMenu();
            editor.WriteMessage(GL.localis.getCaption(0x1bb));
        }

        public void Terminate()
        {
            try
            {
                if (GL._DOCREAC != null)
                {
                    MetrajCommandHelpers.AcadOperations.EditorHelpers.UndoTransaction(GL._DOCREAC);
                }
                return;
            }
            catch (System.Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            }
        }

        private bool AddLicensePath()
        {
            Autodesk.AutoCAD.EditorInput.Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            string issuedTo = GL.localis.getCaption(0xa9);
            if (Utils.licpathAdd(ref issuedTo))
            {
                editor.WriteMessage(GL.localis.getCaption(0x1ca), new object[] { issuedTo });
                return true;
            }
            return false;
        }

        public static bool getBalonPoint(ref Autodesk.AutoCAD.Geometry.Point3d Ipt, ref string Type)
        {
            Autodesk.AutoCAD.EditorInput.PromptPointOptions options = new Autodesk.AutoCAD.EditorInput.PromptPointOptions(GL.localis.getCaption(0xf2));
            options.AppendKeywordsToMessage = true;
            options.AllowArbitraryInput = true;
            Autodesk.AutoCAD.EditorInput.Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Type = LANTAVO.Main.GL.PRJ.PozType;
            while (true)
            {
                Autodesk.AutoCAD.EditorInput.KeywordCollection keywords = options.Keywords;
                keywords.Clear();
                keywords.Add(string.Format(MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(2, 1265350245, null), Type));
                Autodesk.AutoCAD.EditorInput.PromptPointResult result = ed.GetPoint(options);
                if (result.Status == PromptStatus.Keyword)
                {
                    fDemirTip tip1 = new fDemirTip();
                    tip1.TIP = Type;
                    tip1.ShowDialog();
                    Type = tip1.TIP;
                }
                else if (result.Status == PromptStatus.OK)
                {
                    Ipt = result.Value;
                    LANTAVO.Main.GL.PRJ.PozType = Type;
                    LANTAVO.Main.GL.PRJ.LastDrawingVersion = MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(1, 1265350234, null);
                    LANTAVO.Main.GL.PRJ.setDicData(Dbase.Database, MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(7, 1265350230, null), MetrajCommandHelpers.AcadOperations.StringTableReader.GetCachedString(3, 1265350209, null));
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
