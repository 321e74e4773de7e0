using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms; 
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Microsoft.Win32;
using LANTAVO.Main;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

public partial class Utils
{
    #region NETLIC
    #endregion
    // #########################################################################
    //LANTAVO gibi kodlar
    
    //İnteger değer almak için kullanılan fonksiyon
    public static bool getInteger(string Pmt, int Min, int Max, out int Val)
    {
        Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
        Val = 0;
        PromptIntegerOptions pIntOpt = new PromptIntegerOptions(Pmt);
        pIntOpt.LowerLimit = Min;
        pIntOpt.UpperLimit = Max;

        PromptIntegerResult pIntRes = ed.GetInteger(pIntOpt);

        // A cancel or any other non-OK status returns false and leaves Val at 0. AutoCAD enforces
        // the Min and Max limits while prompting.
        if (pIntRes.Status != PromptStatus.OK) return false;
        Val = pIntRes.Value;
        return true;
    }

    //AUTOCAD Support Path'ini setleme fonksiyonu
    public static void setSupportPath()
    {
        // The folder of the assembly, ending with the directory separator.
        ProjectGlobals.APPLPATH = Path.GetDirectoryName(
                     System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar; ;
        // The trailing semicolon makes this value ready to be used as an entry in a
        // semicolon-separated support path list.
        ProjectGlobals.SUPTPATH = ProjectGlobals.APPLPATH + "Support;";
    }

    public static void getSortedKirisList(string MainAxis, List<CAks> Akss, List<CKiris> Kirs, List<CKiris> Sorted)
    {
        //Sadece aks seçimine ait kırışları getir
        var tempX = Kirs.Where(P => P.MainAxis == MainAxis);
        var tempA = Akss.Where(P => P.MainAxis == MainAxis).OrderBy(P => P.Index);
        Sorted.Clear();

        //Varsa, en küçük D' sine ait kırışı buluyorum
        try
        {
            // The starting beam is the one that ends at the first axis (a cantilever before it).
            // Both First calls throw when nothing matches, and the empty catch below absorbs it,
            // so no starting beam is added. When a beam is found, it always starts at X = 0.
            CKiris temp = tempX.First(P => P.AksR == tempA.First().Name);
            if (temp != null)
            {
                temp.X = 0;
            }

            Sorted.Add(temp);
        }
        catch
        { }

        //Bulunan kırışa göre diğer kırışları topluyorum
        foreach (var Aks in tempA)
        {
            try
            {
                CKiris temp2;

                // Axis items with no matching beam throw here and are skipped. The running
                // position is not advanced for them.
                temp2 = tempX.First(P=>P.AksL == Aks.Name);

                // Each beam starts where the last one added ends. For example, a previous beam
                // with X = 0 and L = 350 places this one at X = 350.
                if(Sorted.Count >= 1)
                temp2.X = Sorted[Sorted.Count - 1].X + Sorted[Sorted.Count - 1].L;
                else
                    temp2.X = Aks.S1A;
                Sorted.Add(temp2);
            }
            catch
            { }
        }
    }

    internal static void ResetDisplayScale(double GridGap)
    {
        // A DIMASSOC value of 1 makes new dimensions non-associative.
        HostApplicationServices.WorkingDatabase.Dimassoc = 1;

        Application.SetSystemVariable("ISOLINES", 0);
    }

    internal static bool LoadLicensePaths()
    {
        Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
        RegistryKey rkr = Registry.CurrentUser; //register veritabanı
        // A missing key still returns true, with the default style drawing set, so a load is never
        // reported as a failure.
        RegistryKey rks = rkr.OpenSubKey(TableTemplate.DecodeString(963051765, null, 6));

        if (rks == null)
        {
            ed.WriteMessage(TableTemplate.DecodeString(963051743, null, 1));
            ed.WriteMessage(StringTables.DecodeString(1776710751, 'i', 4, null), TableTemplate.DecodeString(963051760, null, 3));
            rkr.Close();
            ProjectGlobals.STILDWG = EtikTip.DecodeString(5L, 7, 1548109844, typeof(Utils));
            return true;
        }

        try
        {
            // GetValue returns null for an absent value, so ToString throws. LICPATH may already
            // be set when the second read fails.
            ProjectGlobals.LICPATH = rks.GetValue(TableTemplate.DecodeString(963053401, null, 1)).ToString();
            ProjectGlobals.STILDWG = rks.GetValue(StringTables.DecodeString(1776711454, '\u0002', 5, null)).ToString();
        }
        catch
        {
            // The fallback applies only when no earlier call has assigned STILDWG.
            if (ProjectGlobals.STILDWG == null)
                ProjectGlobals.STILDWG = EtikTip.DecodeString(5L, 6, 1548109845, typeof(dpTextStyle));
        }

        rks.Close();
        rkr.Close();
        rks.Dispose();
        rkr.Dispose();

        return true;
    }

    internal static bool CheckLayerProps(Database db = null)
    {
        bool check = true;
        List<LayProp> dpLays = new List<LayProp>();


        //Hangi layerlar mevcut değerlerine sahip, gerekli layerlar ve properties yüklülyor
        listLayers(dpLays, db);
        // With fewer than 26 layer entries, the method returns false without offering to create
        // anything.
        if (dpLays.Count < 26) return false;
        foreach (string lay in ProjectGlobals.LAYS)
        {
            // Stops at the first required layer that is missing, since one missing layer is enough
            // to offer creation.
            check &= dpLays.Exists(P => P.name == lay);
            if (!check) break;
        }

        if (!check)
        {
            // Choosing Cancel returns false. Choosing OK creates the missing items and returns
            // true without checking the layers again.
            if (MessageBox.Show("Gerekli layer, linetype, shape yada hatch eksik" + "\n" + "Layerlar, Lintypeslar ve Hatchler oluştursun mu ?", "HATA", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return false; //Eksik layerlar, lintypeslar ve hatch file burda oluyor
                              //İstenenler oluşturulsun denirse kullanıcı
            createLayNLin(dpLays, db);
        }
        return true;
    }

    //Styleları çekme fonksiyonu
    public static bool styleGetSet(string SetName, string Type, int Count, List<CStyle> Styles)
    {
        // The support directory is taken without its trailing list separator and joined with the
        // file name, SetName appended to it.
        string supportPath = Path.Combine(ProjectGlobals.SUPTPATH.TrimEnd(';'), "qDimTextStyle.erp" + SetName);
        string line, filePath = null;
        CStyle dimS = default(CStyle);
        StreamReader st = null;
        Styles.Clear();
        if (!File.Exists(supportPath))
            return false; //style listesini bulamadı
        filePath = supportPath;

        try
        {
            st = new StreamReader(filePath);   //Styles listesini yükledik
            while ((line = st.ReadLine()) != null)
            {
                StringCollection col = new StringCollection();
                dimSetFound(line, '\t', ref col);
                // Only lines whose first tab-separated field equals Type are used. The style name
                // is in field 3 and its integer value in field 4.
                if (col[0] != Type)
                    continue;
                if (col.Count < 5)
                    continue;
                dimS = new CStyle();
                dimS.Name = col[3];
                // A non-numeric value throws and ends reading of the whole file. Styles parsed
                // before that line are kept.
                dimS.IVal = Convert.ToInt32(col[4]);
                Styles.Add(dimS);
            }
            st.Close();
        }
        catch
        {
            if (st != null)
                st.Close();
        }

        // Count is a minimum. Having more styles than Count is still a success.
        if (Styles.Count < Count)
        {
            return false;
        }
        return true;
    }
}
