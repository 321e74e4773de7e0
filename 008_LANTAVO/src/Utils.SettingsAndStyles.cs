/*
 * Loads project settings and beam records from drawing dictionaries, and copies layers and styles
 * from the style drawing at ProjectGlobals.STILDWG into a target database. The two
 * project-settings readers open that style drawing as a side database, pull a CProject from one
 * dictionary entry, then dispose it. The beam readers list the keys of a dictionary and look each
 * key up, keeping the CKiris results. importStyleDwg checks the layers already in
 * ProjectGlobals.LAYS and decides whether to run importStyleDwgEx, which sets the shared
 * ProjectGlobals.stylesReady flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using acApp = Autodesk.AutoCAD.ApplicationServices.Application;

using Braviro.Acad;
using LANTAVO.Main;
using App.Icons;

using System.Dynamic;
using System.ComponentModel;


public partial class Utils
{

    //  ********************************************************************
    public static bool dicGetProjectSettingsDlg(ref CProject Prj)
    {
        // A document-less empty database, filled only by ReadDwgFile below.
        Database xdb = new Database(false, true);
        // Prj is cleared first so every false return leaves the caller's reference null.
        Prj = null;
        try
        {
            xdb.ReadDwgFile(ProjectGlobals.STILDWG, FileShare.Read, false, "");
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            StringTables.ShowMessage(DimensionTranslator.GetExceptionMessage(ex, 229, 197), '\u0352', 790);
            xdb.Dispose();
            return false;
        }

        // The as-cast turns a missing entry or an entry of another type into null, which the check
        // below reports.
        Prj = EtikTip.ReadDictionaryData(xdb, RebarNative.DecodeString(2, 6, 312221277, 28), EtikTip.DecodeString(4L, 0, 1548110447, typeof(AxisPairFilter)), dpTextStyle.GetAssemblyName('\u02C3', '\u0284')) as CProject;
        xdb.Dispose();
        if (Prj == null)
        {
            MessageBox.Show("Proje bilgisi okunamadı.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same read as dicGetProjectSettingsDlg, but failures and success go to the active document's
    /// command line instead of a dialog, so an open document is required.
    /// </summary>
    public static bool dicGetProjectSettings(ref LANTAVO.Main.CProject Prj)
    {
        Database xdb = new Database(false, true);
        Editor ed = acApp.DocumentManager.MdiActiveDocument.Editor;

        Prj = null;
        try
        {
            xdb.ReadDwgFile(ProjectGlobals.STILDWG, FileShare.Read, false, "");
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            ed.WriteMessage(StringTables.DecodeString(1776710744, '2', 3, null), DimensionTranslator.GetExceptionMessage(ex, 229, 197));
            xdb.Dispose();
            return false;
        }

        Prj = EtikTip.ReadDictionaryData(xdb, RebarNative.DecodeString(8, 7, 312221276, 8), EtikTip.DecodeString(5L, 0, 1548110447, typeof(LANTAVO.Main.SBoyut)), dpTextStyle.GetAssemblyName('\u02C3', '\u0284')) as LANTAVO.Main.CProject;
        xdb.Dispose();
        if (Prj == null)
        {
            ed.WriteMessage(RebarNative.DecodeString(7, 2, 312221309, 15));
            return false;
        }
        (ed as Editor).WriteMessage(string.Format(StringTables.DecodeString(1776710750, '[', 5, null), ProjectGlobals.STILDWG));
        return true;
    }
    //  ********************************************************************
    public static bool dicGetKirises(Database Db, string MainAxis, List<LANTAVO.Main.CKiris> Kirs)
    {
        // The caller's list is emptied before anything else, so on a false return it is left empty
        // rather than holding stale entries.
        Kirs.Clear();
        StringCollection KeyList = new StringCollection();
        // If the key list cannot be loaded the method returns false without looking up any entry.
        if (!DicHelpers.LoadDicListItems(Db, RebarNative.DecodeString(26, 4, 312221279, 0), LANTAVO.Main.EtikTip.DecodeString(4L, 2, 1548110434, typeof(LANTAVO.Main.StringTables)), ref KeyList, 640, 722))
            return false;

        for (int i = 0; i < KeyList.Count; i++)
        {
            CKiris krs = TableTemplate.LookupDictionaryElement(Db, RebarNative.DecodeString(27, 6, 312221277, 3), EtikTip.DecodeString(9L, 5, 1548110437, typeof(Poz)), KeyList[i], IconResources.GetAssemblyName(331, '\u0144'), 854, 891) as CKiris;
            // Keys whose lookup returns null or a non-CKiris object are skipped rather than
            // failing the whole read.
            if (!(krs is CKiris)) continue;
            // Ordinal match is case-sensitive: with MainAxis "A1", a beam stored with "a1" is left
            // out.
            if (!krs.MainAxis.Equals(MainAxis, StringComparison.Ordinal)) continue;
            Kirs.Add(krs);
        }

        return true;
    }

    /// <summary>
    /// Overload without the axis filter: every CKiris found under the listed keys is returned.
    /// </summary>
    public static bool dicGetKirises(Database Db, List<LANTAVO.Main.CKiris> Kirs)
    {
        Kirs.Clear();
        StringCollection KeyList = new StringCollection();
        if (!DicHelpers.LoadDicListItems(Db, RebarNative.DecodeString(9, 4, 312221279, 8), LANTAVO.Main.EtikTip.DecodeString(7L, 0, 1548110432, typeof(LANTAVO.Main.ProjectGlobals)), ref KeyList, 640, 722))
            return false;

        for (int i = 0; i < KeyList.Count; i++)
        {
            CKiris krs = TableTemplate.LookupDictionaryElement(Db, RebarNative.DecodeString(13, 8, 312221267, 20), EtikTip.DecodeString(3L, 4, 1548110436, typeof(PositionFinderForm.NameFilter)), KeyList[i], IconResources.GetAssemblyName(331, '\u0144'), 854, 891) as CKiris;
            if (!(krs is CKiris)) continue;
            Kirs.Add(krs);
        }

        return true;
    }


    /// <summary>
    /// Three outcomes: no layers found means import without asking; 26 or more layers with valid
    /// properties means nothing to do; otherwise the user confirms. For example, 10 layers found
    /// leads to the OK/Cancel prompt, and Cancel returns false with nothing imported.
    /// </summary>
    public static bool importStyleDwg(Database Db = null)
    {
        styleGetLayers(LANTAVO.Main.ProjectGlobals.LAYS, Db);
        if (ProjectGlobals.LAYS.Count == 0)
            return importStyleDwgEx(Db);

        if (ProjectGlobals.LAYS.Count >= 26 && CheckLayerProps(Db))
            return true;

        if (MessageBox.Show(TableTemplate.DecodeString(963052041, null, 4), StringTables.DecodeString(1776710662, '°', 4, null), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Cancel)
            return false;

        return importStyleDwgEx(Db);
    }

    public static bool importStyleDwgEx(Database Db = null)
    {
        // A null argument targets the current working database.
        if (Db == null)
            Db = HostApplicationServices.WorkingDatabase;

        Database STLDB = null;
        // The flag is cleared up front so any early return leaves styles marked as not ready.
        ProjectGlobals.stylesReady = false;

        try
        {
            STLDB = new Database(false, true);
            STLDB.ReadDwgFile(ProjectGlobals.STILDWG, FileShare.Read, false, "");
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            acApp.DocumentManager.MdiActiveDocument.Editor.WriteMessage(StringTables.DecodeString(1776710750, '6', 5, null), DimensionTranslator.GetExceptionMessage(ex, 229, 197));
            (STLDB as DisposableWrapper).Dispose();
            return false;
        }

        // Layers, then the second import, dimension styles and table styles are copied from the
        // style drawing; it is disposed only after all four copies finish.
        ABlock.ImportLayer(STLDB, Db);
        EnglishHeaders.ApplyControlState(STLDB, Db, 482, '\u01A7');
        dpDimStyle.ImportDimStyle(STLDB, Db, 421, 402);
        SymTbl.importTableStyle(STLDB, Db);
        STLDB.Dispose();

        // Reading the layers again refills ProjectGlobals.LAYS from the target database and
        // confirms the import took effect before the flag is set.
        if (!styleGetLayers(LANTAVO.Main.ProjectGlobals.LAYS, Db))
        {
            acApp.DocumentManager.MdiActiveDocument.Editor.WriteMessage(string.Format(EtikTip.DecodeString(4L, 5, 1548110358, typeof(Poz.PozComparers)), ProjectGlobals.STILDWG));
            return false;
        }

        ProjectGlobals.stylesReady = true;
        return true;

    }
}
