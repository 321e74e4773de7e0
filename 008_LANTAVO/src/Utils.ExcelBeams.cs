/*
 * Reads the "tCiziKiris$" worksheet of an Excel workbook through the Jet OLE DB provider and turns
 * each row into a CKiris object added to the caller's list. The list is cleared first, rows come
 * back sorted by the Index column, and rows named "Kolon" are skipped. Each cell is read as text
 * and converted with getNumeric, while a few text codes are mapped to enum values or replacement
 * strings. Some widths fall back to the current project's settings. Any exception inside the try
 * block is shown in a message box, and the method still returns true.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections.Generic;
using LANTAVO.Main;
using Braviro.Acad;

public partial class Utils
{
    /// <summary>
    /// Xls den kiris okuma fonksiyonu
    /// </summary>
    public static bool xlGetKirises(string XlFile, List<CKiris> Kirs)
    {         
        // Excel 8.0 selects the .xls workbook format, and HDR=Yes makes the first sheet row the
        // header, so names such as "Aks" and "KrsAdi" below must match those header cells.
        string sourceConnection = $@"Provider=Microsoft.Jet.Oledb.4.0;Data Source={XlFile};Extended Properties=""Excel 8.0;HDR=Yes;""";
        // The list order follows the sheet's Index column, not the physical row order.
        string selectSQL = $@"SELECT * FROM [tCiziKiris$] ORDER BY Index";
        OleDbConnection myConnection = new OleDbConnection(sourceConnection); ; ;
        // The list is emptied before the connection opens, so after a failure the caller sees an
        // empty or partly filled list.
        Kirs.Clear();
        try
        {
            myConnection.Open();
            OleDbCommand myCommand = new OleDbCommand(selectSQL, myConnection);
            OleDbDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                var kir = new CKiris();

                kir.MainAxis = myReader["Aks"].ToString();
                kir.Grup = myReader["KrsGrup"].ToString();
                kir.Name = myReader["KrsAdi"].ToString();
                // Rows whose KrsAdi is exactly "Kolon" are dropped, and the fields already set on
                // this object are discarded with it.
                if (kir.Name == "Kolon")
                    continue;
                {
                    string x = myReader["BenzerAdet"].ToString();
                    // The int cast truncates toward zero, so a cell of 2.7 gives 2.
                    kir.BenzerAdet = (int)x.getNumeric();
                    x = myReader["Priz"].ToString();
                    // Only the exact text "Ekle" turns useSection on; any other text, including an
                    // empty cell, turns it off.
                    if (x == "Ekle")
                        kir.useSection = true;
                    else
                        kir.useSection = false;                            
                    x = myReader["Kot"].ToString();
                    kir.Elev = x.getNumeric();
                    x = myReader["GenisUst"].ToString();
                    kir.b = x.getNumeric();
                    x = myReader["YukPrizmaYuk"].ToString();
                    kir.h = x.getNumeric();
                    x = myReader["Uzunluk"].ToString();
                    kir.L = x.getNumeric();
                    x = myReader["AksBaslangicSag"].ToString();
                    // The left axis matches "K%" and the right axis matches "KES", and both store
                    // the same replacement string; any other value is copied as is.
                    if (x == "K%")
                        kir.AksL = "YRınd";
                    else
                        kir.AksL = x;
                    x = myReader["AksBitisSol"].ToString();
                    if (x == "KES")
                        kir.AksR = "YRınd";
                    else
                        kir.AksR = x;
                    // The text is trimmed before matching. A code that is not one of the four
                    // listed leaves MesnL at the value a new CKiris holds.
                    x = myReader["MesnetBaslangicSag"].ToString().Trim();
                    if (x == "POM")
                        kir.MesnL = OturmaTipi.Fret;
                    else if (x == "YRnm")
                        kir.MesnL = OturmaTipi.Yari_Rijit;
                    else if (x == "Rinc")
                        kir.MesnL = OturmaTipi.Rijit;
                    else if (x == "YRda")
                        kir.MesnL = OturmaTipi.Yari_Rijit_Dar;
                    x = myReader["MesnetBitisSol"].ToString().Trim();
                    if (x == "POM")
                        kir.MesnR = OturmaTipi.Fret;
                    else if (x == "YRnm")
                        kir.MesnR = OturmaTipi.Yari_Rijit;
                    else if (x == "Rinc")
                        kir.MesnR = OturmaTipi.Rijit;
                    else if (x == "YRda")
                        kir.MesnR = OturmaTipi.Yari_Rijit_Dar;
                    x = myReader["EtriyeCap1"].ToString();
                    kir.EtrDia1 = (int)x.getNumeric();
                    x = myReader["EtriyeAraliklari1"].ToString();
                    kir.EtrAra1 = x.getNumeric();
                    x = myReader["EtriyeCap2"].ToString();
                    kir.EtrDia2 = (int)x.getNumeric();
                    x = myReader["EtriyeAraliklari2"].ToString();
                    kir.EtrAra2 = x.getNumeric();
                    x = myReader["EtriyeBollgeUzunlugu"].ToString();
                    kir.EtrBos = x.getNumeric();
                    x = myReader["EtriyeBollDisPas"].ToString();
                    kir.DblEtrWd = x.getNumeric();

                    // A width of zero or less is replaced by the project-wide value, so a cell of
                    // 0 or -5 takes ProjectGlobals.CurrentProject.DblEtrWd. DblEtrType is never
                    // read from the sheet.
                    if (kir.DblEtrWd <= 0)
                        kir.DblEtrWd = ProjectGlobals.CurrentProject.DblEtrWd;
                    kir.DblEtrType = ProjectGlobals.CurrentProject.DblEtrType;
                    x = myReader["GovdeDigerPas"].ToString();
                    kir.TrpEtrWd = x.getNumeric();

                    // The same zero-or-less fallback applies here, using the project's TrpEtrWd.
                    if (kir.TrpEtrWd <= 0)
                        kir.TrpEtrWd = ProjectGlobals.CurrentProject.TrpEtrWd;
                    x = myReader["MinOdakAralık"].ToString();
                    kir.EtrAra2Min = x.getNumeric();
                    x = myReader["GovdeMaxAralık"].ToString();
                    // The GovdeMaxAralık column feeds cirDia, truncated to int.
                    kir.cirDia = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["CirQadet"].ToString();
                    var xx = (int)Braviro.Acad.XStr.getNumeric(x as string);                        
                    // The count is reduced to a 0/1 flag, so 3 gives 1, while 0 or a negative
                    // value gives 0.
                    kir.cirVQty = xx > 0 ? 1 : 0;
                    x = myReader["CirMinYukseklik"].ToString();
                    xx = (int)Braviro.Acad.XStr.getNumeric(x);
                    kir.cirHQty = xx > 0 ? 1 : 0;
                    // Both use flags follow the 0/1 values set above, so each is true exactly when
                    // its cell read above zero.
                    kir.useCirH = kir.cirHQty > 0;
                    kir.useCirV = kir.cirVQty > 0;
                    x = myReader["MonAdet"].ToString();
                    kir.monQty = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["MonDia"].ToString();
                    kir.monDia = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["UstIlaveAdet"].ToString();
                    kir.uiLQty = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["UstIlaveDia"].ToString();
                    kir.uiLDia = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["UstIlaveAdetR"].ToString();
                    kir.uiRQty = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["UstIlaveCapR"].ToString();
                    kir.uiRDia = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["AltIlaveAdetSol"].ToString();
                    kir.ackQty = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["AltIlaveCapSol"].ToString();
                    kir.ackDia = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["AltIlaveAdet"].ToString();
                    kir.aiLQty = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["AltIlaveCap"].ToString();
                    kir.aiLDia = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["AltIlaveAdetR"].ToString();
                    kir.aiRQty = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["AltIlaveCapR"].ToString();
                    kir.aiRDia = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["GovdeNormalRobustluk"].ToString();
                    kir.govNOR = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["GovAdet"].ToString();
                    kir.govQty = (int)Braviro.Acad.XStr.getNumeric(x);
                    x = myReader["GovDia"].ToString();
                    kir.govDia = (int)Braviro.Acad.XStr.getNumeric(x);
                    // The object is added only after every column is read. An exception in the
                    // middle of a row leaves that row out, while earlier rows stay in the list.
                    Kirs.Add(kir);
                }
            }
            myConnection.Close();
        }
        catch (System.Exception ex)
        {
            // The message box waits for the user before the connection is closed.
            MessageBox.Show(ex.Message);
            myConnection.Close();
        }
        // True is returned after both success and failure, so callers must inspect the list to
        // tell them apart.
        return true;
    }

}
