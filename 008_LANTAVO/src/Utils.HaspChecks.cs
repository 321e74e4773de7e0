/*
 * Checks a HASP key licence and loads its fields into the shared static AcadLicenseState, and also
 * holds two small drawing helpers. CheckHaspLicense reads the key identifier, logs into the key,
 * reads the licence file, checks expiry and a second check, then stores the results through
 * SetValue and SetDate. VerifyHaspLogin instead decrypts stored credentials with the key session
 * and lets FetchLicenseData download a binary licence record over the network. On failure, most
 * paths clear the shared state, so callers must not trust it after a false return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

using Aladdin.HASP;

using LANTAVO.Main;
using App.Icons;

public partial class Utils
{
    #region kütüphane

    /// <summary>
    /// Reads the record strictly in writer order: a skipped string, the decrypted email, then the
    /// decrypted key identifier, which must equal HKE. Twelve Int32 values follow. If the stream
    /// ends early, the EndOfStreamException handler sets acadver 2014 and kol versions 1.1, and the
    /// method still returns true. Only WebException is turned into false; other exceptions
    /// propagate.
    /// </summary>
    internal static bool FetchLicenseData(Hasp T, string kullanici, string yol, string sifre)
    {
        string gelen;

        object dosya_adresi;

        System.ComponentModel.Component Client;

        Stream oak = null;

        dosya_adresi = string.Format(RebarNative.DecodeString(21, 5, 312219873, 14), yol, Braviro.Acad.AcadLicenseState.HKE);
        Client = new System.Net.WebClient();

        try
        {

            // These are zeroed first so that an interrupted download leaves LICPROV and LICDAYS at
            // zero, which VerifyHaspLogin reads as failure.
            Braviro.Acad.AcadLicenseState.LICPROV = 0;
            Braviro.Acad.AcadLicenseState.LICDAYS = 0;

            // Starts as the no-error text; the WebException handler overwrites it with the
            // exception message.
            ProjectGlobals.CachedLicenseText = Braviro.Acad.FTP.NOERR;

            ((WebClient)Client).Credentials = new NetworkCredential(kullanici, sifre);

            oak = ((WebClient)Client).OpenRead((string)dosya_adresi);

            BinaryReader br = new BinaryReader(oak);

            // The first string is read only to advance the reader, and the second overwrites it.
            gelen = br.ReadString();
            gelen = br.ReadString();

            T.Decrypt(ref gelen);
            Braviro.Acad.AcadLicenseState.email = gelen;

            gelen = br.ReadString();
            T.Decrypt(ref gelen);

            // A record made for a different key identifier is rejected here.
            if (gelen != Braviro.Acad.AcadLicenseState.HKE)
            {
                ((WebClient)Client).Dispose();
                return false;
            }

            // BinaryReader reads each Int32 as four little-endian bytes, so the order below must
            // match the writer exactly.
            Braviro.Acad.AcadLicenseState.kirMajVer = br.ReadInt32();
            Braviro.Acad.AcadLicenseState.kirMinVer = br.ReadInt32();

            Braviro.Acad.AcadLicenseState.metMajVer = br.ReadInt32();
            Braviro.Acad.AcadLicenseState.metMinVer = br.ReadInt32();

            Braviro.Acad.AcadLicenseState.tekMajVer = br.ReadInt32();
            Braviro.Acad.AcadLicenseState.tekMinVer = br.ReadInt32();

            Braviro.Acad.AcadLicenseState.HWLARXP = br.ReadInt32();
            Braviro.Acad.AcadLicenseState.LICPROV = br.ReadInt32();

            Braviro.Acad.AcadLicenseState.LICDAYS = br.ReadInt32();

            Braviro.Acad.AcadLicenseState.acadver = br.ReadInt32();
            Braviro.Acad.AcadLicenseState.kolMajVer = br.ReadInt32();
            Braviro.Acad.AcadLicenseState.kolMinVer = br.ReadInt32();

            oak.Close();
            ((WebClient)Client).Dispose();
        }
        catch (EndOfStreamException) { Braviro.Acad.AcadLicenseState.acadver = 2014; Braviro.Acad.AcadLicenseState.kolMajVer = 1; Braviro.Acad.AcadLicenseState.kolMinVer = 1; }
        catch (System.Net.WebException ex)
        {
            // oak stays null when OpenRead itself failed, so there is nothing to close.
            if (oak != null)
            {
                oak.Close();
                ((WebClient)Client).Dispose();
            }

            ProjectGlobals.CachedLicenseText = ex.Message;

            Braviro.Acad.Dbase.Editor.WriteMessage(Braviro.Acad.FTP.CONERR);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Puts HKE back to a fixed decoded value and zeroes HWLPROV, LICDAYS and acadver; every
    /// failing branch of CheckHaspLicense calls it.
    /// </summary>
    internal static void ResetLicenseState()
    {
        Braviro.Acad.AcadLicenseState.HKE = RebarNative.DecodeString(19, 7, 312221390, 27);

        Braviro.Acad.AcadLicenseState.HWLPROV = 0;
        Braviro.Acad.AcadLicenseState.LICDAYS = 0;

        Braviro.Acad.AcadLicenseState.acadver = 0;
    }

    /// <summary>
    /// Each step returns false at the first failure after resetting the state. The key session is
    /// released right after the licence file is read, so the expiry check and CheckHaspLicense2 run
    /// without it.
    /// </summary>
    internal static bool CheckHaspLicense()
    {
        Hasp T;
        bool kontrol;
        string kimlik;

        kimlik = RebarNative.DecodeString(18, 4, 312221389, 15);
        ReadHaspIdentifier(ref kimlik);

        // Only a zero-length identifier stops here; ReadHaspIdentifier's own bool result is not
        // used.
        if (kimlik.Length <= 0) { ResetLicenseState(); return false; }

        T = new Hasp(HaspFeature.Default);

        if (T.Login(RebarNative.DecodeString(12, 5, 312221456, 11) + GetName()) != HaspStatus.StatusOk)
        {
            // Login failed, so the session is disposed without Logout.
            ResetLicenseState(); T.Dispose(); return false;
        }

        kontrol = ReadLicenseFile(T, Braviro.Acad.AcadLicenseState.HKE);
        T.Logout(); T.Dispose();

        if (!kontrol) { ResetLicenseState(); return false; }

        if (!licGecerlilik()) { ResetLicenseState(); return false; }

        if (!CheckHaspLicense2()) { ResetLicenseState(); return false; }

        // The casts narrow silently: a HWLARXP of 300 would be stored as 44.
        SetValue(31, (byte)Braviro.Acad.AcadLicenseState.HWLARXP);
        SetValue(32, (byte)Braviro.Acad.AcadLicenseState.LICPROV);

        // By this point LICDAYS holds the expiry tick count written by licGecerlilik, not a count
        // of days.
        SetDate((ulong)Braviro.Acad.AcadLicenseState.LICDAYS);
        SetValue16(42, (ushort)Braviro.Acad.AcadLicenseState.acadver);

        Braviro.Acad.Dbase.Editor.WriteMessage(RebarNative.DecodeString(3, 4, 312219792, 25));

        SetValue(44, (byte)Braviro.Acad.AcadLicenseState.metMajVer);

        return true;
    }

    /// <summary>
    /// Turns the stored date into a DateTime from ticks and compares it with local time. An expired
    /// licence shows a warning box and fails. Otherwise the ticks go into LICDAYS and the date is
    /// printed.
    /// </summary>
    static bool licGecerlilik()
    {
        long expires;
        DateTime expires_date;

        expires = GetDate(23768u, 41890u);
        expires_date = new DateTime(expires);

        if (expires_date < DateTime.Now)
        {
            MessageBox.Show(EtikTip.DecodeString(1L, 7, 1548111683, typeof(DbReacKir)), StringTables.DecodeString(1776711483, 'Æ', 8, null),
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            return false;
        }

        Braviro.Acad.AcadLicenseState.LICDAYS = expires_date.Ticks;

        Braviro.Acad.Dbase.Editor.WriteMessage(TableTemplate.DecodeString(963053133, null, 0), expires_date);
        return true;
    }

    /// <summary>
    /// Logs into the key, decrypts the user name, password and path with it, and fetches the
    /// licence record. ValidateLicense and LoadLicenseData run only when LICDAYS came back
    /// non-zero.
    /// </summary>
    internal static bool VerifyHaspLogin()
    {
        string kullanici;
        string sifre;
        string dosya;

        Hasp T;

        T = new Hasp(HaspFeature.Default);

        if (T == null)
        {
            Braviro.Acad.AcadLicenseState.HKE = RebarNative.DecodeString(14, 6, 312221391, 31);
            Braviro.Acad.AcadLicenseState.HWLPROV = 0;
            Braviro.Acad.AcadLicenseState.LICDAYS = 0;
            return false;
        }

        if (T.Login(RebarNative.DecodeString(28, 5, 312221456, 20) + GetName()) != HaspStatus.StatusOk)
        {
            Braviro.Acad.AcadLicenseState.HKE = RebarNative.DecodeString(30, 8, 312221377, 19);
            Braviro.Acad.AcadLicenseState.HWLPROV = 0;
            Braviro.Acad.AcadLicenseState.LICDAYS = 0;
            T.Dispose();
            return false;
        }

        kullanici = StringTables.DecodeString(1776711642, 'Ë', 1, null);
        sifre = RebarNative.DecodeString(28, 3, 312219825, 29);
        dosya = StringTables.DecodeString(1776711672, '#', 6, null);

        // Decrypt needs the logged-in session, so these calls must stay between Login and Logout.
        T.Decrypt(ref kullanici);
        T.Decrypt(ref sifre);
        T.Decrypt(ref dosya);

        // Any fetch failure is folded into LICDAYS being zero, the single signal tested after
        // logout.
        if (!FetchLicenseData(T, kullanici, dosya, sifre))
        {
            Braviro.Acad.AcadLicenseState.LICDAYS = 0;
        }

        T.Logout(); T.Dispose();

        if (Braviro.Acad.AcadLicenseState.LICDAYS == 0) { return false; }

        ValidateLicense();

        if (!LoadLicenseData()) { return false; }

        return true;
    }

    /// <summary>
    /// A non-empty id from GetId is returned and turned into HKE through getHaspId. Otherwise both
    /// the output and HKE get fixed decoded values, and the method returns false.
    /// </summary>
    internal static bool ReadHaspIdentifier(ref string kimlik)
    {
        string gelen;

        gelen = GetId();

        if (gelen.Length > 0)
        {
            kimlik = gelen;
            Braviro.Acad.AcadLicenseState.HKE = Braviro.Acad.XStr.getHaspId(gelen);
            return true;
        }

        kimlik = RebarNative.DecodeString(3, 0, 312219743, 28);
        Braviro.Acad.AcadLicenseState.HKE = RebarNative.DecodeString(6, 4, 312221389, 21);
        return false;
    }

    /// <summary>
    /// On success, HKE is taken from the session info read in the format given by bicim. On
    /// failure, durum receives a decoded message or the HaspStatus name, and HKE is set to a fixed
    /// decoded value.
    /// </summary>
    internal static bool ValidateHaspKey(ref string durum)
    {
        Hasp T;
        HaspStatus status;
        string bicim;
        string bilgi;

        T = new Hasp(HaspFeature.Default);

        if (T == null)
        {
            durum = RebarNative.DecodeString(9, 4, 312219739, 5);
            Braviro.Acad.AcadLicenseState.HKE = RebarNative.DecodeString(16, 5, 312221388, 21);
            return false;
        }

        status = T.Login(RebarNative.DecodeString(3, 5, 312221456, 2) + GetName());

        if (status != HaspStatus.StatusOk)
        {
            Braviro.Acad.AcadLicenseState.HKE = RebarNative.DecodeString(16, 7, 312221390, 26);
            durum = status.ToString();
            return false;
        }

        bicim = TableTemplate.DecodeString(963053286, null, 8);
        bilgi = RebarNative.DecodeString(15, 2, 312221387, 4);

        status = T.GetSessionInfo(bicim, ref bilgi);

        // The session is closed before the status is checked, so both outcomes release it.
        T.Logout(); T.Dispose();

        if (status != HaspStatus.StatusOk)
        {
            Braviro.Acad.AcadLicenseState.HKE = RebarNative.DecodeString(7, 6, 312221391, 17);
            durum = status.ToString();
            return false;
        }

        Braviro.Acad.AcadLicenseState.HKE = Braviro.Acad.XStr.getHaspId(bilgi);
        return true;
    }

    #endregion


    #region dmr

    /// <summary>
    /// An open polyline with 4 vertices gives 3 segments; a closed one gives 4, since the last
    /// segment joins back to vertex 0. Only line and arc segments are collected, and other segment
    /// types are skipped. A composite curve is built only when more than one segment was collected;
    /// otherwise cc2d is null and the result is false.
    /// </summary>
    static bool CCPixelKontrol(Polyline pl, out CompositeCurve2d cc2d)
    {
        int i;
        Curve2d elmn;
        PlineSeg ps;

        int numOfLines;

        System.Collections.Generic.List<Curve2d> geo = new System.Collections.Generic.List<Curve2d>();

        numOfLines = pl.NumberOfVertices - 1;

        if (pl.Closed) numOfLines = pl.NumberOfVertices;

        for (i = 0; i < numOfLines; i++)
        {
            ps = new PlineSeg();

            switch (pl.GetSegmentType(i))
            {
                case Autodesk.AutoCAD.DatabaseServices.SegmentType.Line:
                    elmn = pl.GetLineSegment2dAt(i);
                    geo.Add(elmn as LineSegment2d);
                    break;

                case Autodesk.AutoCAD.DatabaseServices.SegmentType.Arc:
                    elmn = pl.GetArcSegment2dAt(i);
                    geo.Add(elmn as CircularArc2d);
                    break;
            }
        }

        if (geo.Count > 1)
        {
            cc2d = new CompositeCurve2d(geo.ToArray());
            return true;
        }

        cc2d = null;
        return false;
    }

    /// <summary>
    /// Prompts the user to pick a Balon entity, then fills dmr from it. The method returns false if
    /// the pick is cancelled or dmrFromBalon fails.
    /// </summary>
    internal static bool ImportBalonDrawing(ref CDemir dmr)
    {
        ObjectId Pid = ObjectId.Null;

        if (!EtikTip.TryPickObject(TableTemplate.DecodeString(963052915, null, 5), typeof(Braviro.Rebar.Balon), ref Pid, 667, 756)) { return false; }

        if (!dmrFromBalon(Pid, ref dmr)) { return false; }

        return true;
    }

    #endregion


}
