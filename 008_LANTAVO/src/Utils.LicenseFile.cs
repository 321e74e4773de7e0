/*
 * Keeps the shared license fields in AcadLicenseState in step with a HASP key and a license file
 * on disk. CheckHaspLicense2 reads a 16-bit value from the key's read-write memory into acadver.
 * ValidateLicense writes the current fields back and sets an expiry seven days ahead.
 * LoadLicenseData and ApplyLicenseDays read a stored date or counter and, on failure, reset HKE,
 * HWLPROV and LICDAYS. ReadLicenseFile decrypts the file through the same Hasp session in this
 * order: a date block, two strings, then a version block.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

using Autodesk.AutoCAD.EditorInput;

using Aladdin.HASP;

using Braviro;
using Braviro.Acad;

using App.Icons;
using LANTAVO.Main;
using LANTAVO.DemMetraj;

public partial class Utils
{
#region COR DLL
#endregion

    /// <summary>
    /// Returns true only when both the login and the read succeed, and only then updates acadver;
    /// the Hasp is disposed on every path.
    /// </summary>
    private static bool CheckHaspLicense2()
    {
        Hasp hasp = null;

        short us = 0;

        if ((hasp = new Hasp(HaspFeature.Default)).Login(string.Concat(RebarNative.DecodeString(20, 2, 312221463, 27), GetName())) != HaspStatus.StatusOk)
        {
            hasp.Dispose();
            return (false);
        }

        HaspFile hasp2 = hasp.GetFile(HaspFileId.ReadWrite);
        // Position 42 is the same offset that ValidateLicense writes acadver to with SetValue16.
        hasp2.FilePos = 42;

        if (hasp2.Read(ref us) == HaspStatus.StatusOk)
        {
            hasp.Dispose();
            AcadLicenseState.acadver = us;
            return (true);
        }

        hasp.Dispose();
        return (false);
    }

    private static bool LoadLicenseData()
    {
        DateTime dt;
        TimeSpan ts;
        Int64 licdays;
        
        // The result is ignored; the call only refreshes acadver when the key answers.
        CheckHaspLicense2();
        // GetDate yields an expiry in ticks; zero or below means no usable date.
        licdays = GetDate(23768u, 41890u);

        if (licdays <= 0)
        {
            MessageBox.Show(EtikTip.DecodeString(9L, 1, 1548110028, typeof(fObjectProp)), StringTables.DecodeString(1776710658, 'Â', 0, null), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            AcadLicenseState.HKE = RebarNative.DecodeString(6, 4, 312221389, 4);
            AcadLicenseState.HWLPROV = 0;
            AcadLicenseState.LICDAYS = 0;

            return (false);
        }
        
        dt = new DateTime(licdays);
        ts = dt - DateTime.Now;

        // Days truncates toward zero, so an expiry 7.8 days away gives 7 and is accepted, while
        // one 8.2 days away gives 8 and is rejected.
        if (ts.Days <= 7)
        {
            Dbase.Editor.WriteMessage(EtikTip.DecodeString(10L, 3, 1548110215, typeof(Metraj.ColumnHeaders)));
            Dbase.Editor.WriteMessage(TableTemplate.DecodeString(963053373, null, 3), new object[] { dt.ToShortDateString() });
            // LICDAYS holds the expiry as ticks, not as a count of days.
            AcadLicenseState.LICDAYS = licdays;
            return (true);
        }

        MessageBox.Show(string.Format(TableTemplate.DecodeString(963053386, null, 0), dt, EtikTip.DecodeString(2L, 5, 1548110024, typeof(ModifyEx))), StringTables.DecodeString(1776710666, 'E', 8, null), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        AcadLicenseState.HKE = RebarNative.DecodeString(29, 6, 312221391, 1);
        AcadLicenseState.HWLPROV = 0;
        AcadLicenseState.LICDAYS = 0;

        return (false);
    }

    /// <summary>
    /// Runs a countdown from GetDayProv. Above 3, it clears slot 33 and fails. At 0 or below, it
    /// resets state and fails. For 1 to 3, it reports the remaining count and stores the
    /// decremented value; for example, 3 sets HWLDAYS to 2 and writes 2 back.
    /// </summary>
    private static bool ApplyLicenseDays()
    {
        int hwlprov = (int)Utils.GetDayProv(23768u, 41890u);
        const byte day = 33;

        if (hwlprov > 3)
        {
            SetValue(day, 0);
            MessageBox.Show(TableTemplate.DecodeString(963053332, null, 7), StringTables.DecodeString(1776711476, 'Û', 7, null), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return (false);
        }

        if (hwlprov <= 0)
        {
            AcadLicenseState.HKE = RebarNative.DecodeString(19, 8, 312221377, 21);
            AcadLicenseState.HWLPROV = 0;
            AcadLicenseState.LICDAYS = 0;
            return (false);
        }

        // HWLDAYS is the count left after this use, the same value written at slot 33 below.
        AcadLicenseState.HWLDAYS = hwlprov - 1;
        CheckHaspLicense2();
        MessageBox.Show(string.Format(RebarNative.DecodeString(21, 4, 312220520, 6), AcadLicenseState.HWLDAYS, ProjectGlobals.CachedLicenseText), StringTables.DecodeString(1776711475, 'K', 0, null), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        hwlprov--;

        if (SetValue(day, (byte)hwlprov)) return (true);

        AcadLicenseState.HKE = RebarNative.DecodeString(11, 3, 312221386, 25);
        AcadLicenseState.HWLPROV = 0;
        AcadLicenseState.LICDAYS = 0;
        return (false);
    }

    private static bool ValidateLicense()
    {
        DateTime dt;
        
        bool sms = true;

        // Using &= still runs every write after one fails, so sms stays true only if all of them
        // succeed. The byte cast keeps only the low 8 bits of LICDAYS.
        sms &= SetValue(33, (byte)AcadLicenseState.LICDAYS);
        sms &= SetValue(32, (byte)AcadLicenseState.LICPROV);
        sms &= SetValue(31, (byte)AcadLicenseState.HWLARXP);

        sms &= SetValue16(42, (ushort)AcadLicenseState.acadver);

        sms &= SetValue(44, (byte)AcadLicenseState.metMajVer);

        // The new expiry is exactly seven days ahead, inside the window LoadLicenseData accepts.
        dt = DateTime.Now + TimeSpan.FromDays(7);
        
        Int64 b = dt.Ticks;

        sms &= SetDate(((UInt64)b));

        // This overwrites the value just cast into slot 33 with full ticks.
        AcadLicenseState.LICDAYS = b;

        if (!sms)
        {
            AcadLicenseState.HKE = RebarNative.DecodeString(17, 1, 312221384, 22);
            AcadLicenseState.HWLPROV = 0;
            AcadLicenseState.LICDAYS = 0;
            AcadLicenseState.acadver = 0;
            return (false);
        }

        return (sms);
    }

    /// <summary>
    /// Decrypts buf in place, then reinterprets its bytes as ints: elements 1 to 6 become second,
    /// minute, hour, day, month and year. The DateTime constructor throws on out-of-range values,
    /// and BlockCopy throws if buf exceeds 32 bytes.
    /// </summary>
    internal static bool ReadHaspDate(Hasp hasp, byte[] buf, ref DateTime dateTime)
    {
        if (hasp.Decrypt(buf) != HaspStatus.StatusOk) return (false);

        int[] ord = new int[8];

        Buffer.BlockCopy(buf as Array, 0, ord as Array, 0, buf.Length);
        dateTime = new DateTime(ord[6], ord[5], ord[4], ord[3], ord[2], ord[1]);
        return (true);
    }

    /// <summary>
    /// Decrypts in place and cuts at the first '$', so "abc$xyz" becomes "abc". On a failed decrypt
    /// it shows the status and returns a fixed decoded value.
    /// </summary>
    private static string ReadHaspField(Hasp hasp, string str)
    {
        Int32 pos;

        HaspStatus es = hasp.Decrypt(ref str);

        if (es != HaspStatus.StatusOk)
        {
            MessageBox.Show(es.ToString());
            return (RebarNative.DecodeString(29, 5, 312221388, 22));
        }

        pos = str.IndexOf('$');

        if (pos >= 0) str = str.Substring(0, pos);

        return (str);
    }

    #region Modify License File

    private static void DeleteFileWithMessage(string fileStr)
    {
        // Stores a date seven days in the past through SetDate before removing the file.
        DateTime dateTime = DateTime.Now - TimeSpan.FromDays(7);

        Utils.SetDate(((UInt64)dateTime.Ticks));

        File.Delete(fileStr);

        MessageBox.Show(EtikTip.DecodeString(0L, 6, 1548110027, typeof(fProject)));
    }

    /// <summary>
    /// Returns false on expiry, on an HKE mismatch or on any exception. Fields are assigned as they
    /// are read, so a failure partway leaves the earlier ones set.
    /// </summary>
    internal static bool ReadLicenseFile(Hasp hasp, string aa)
    {
        Array byteArr;
        DateTime dt = default(DateTime);
        TimeSpan ts;
        Editor ed2;

        object obj = null;
        BinaryReader br = null;
        Stream st = null;
        bool fx = true;

        ed2 = Dbase.Editor;
        string fileStr = string.Format(RebarNative.DecodeString(2, 1, 312219877, 22), ProjectGlobals.LICPATH, aa);

        try
        {
            st = File.Open(fileStr, FileMode.Open, FileAccess.Read, FileShare.Read);

            br = new BinaryReader(st);
            byteArr = br.ReadBytes(32) as Array;

            // The result is ignored; if decryption fails, dt stays default(DateTime), ts is
            // negative, and the file is deleted.
            ReadHaspDate(hasp, byteArr as byte[], ref dt);
            
            ts = dt - DateTime.Now;

            if (ts.Days <= 0)
            {
                // The reader and stream are closed first so the file is not held open when it is
                // deleted.
                br.Dispose();
                st.Dispose();
                DeleteFileWithMessage(fileStr);
                return (false);
            }

            AcadLicenseState.email = ReadHaspField(hasp, br.ReadString());

            obj = ReadHaspField(hasp, br.ReadString());

            // The second field must equal HKE, so HKE has to be set before this method runs.
            if (((String)obj) != AcadLicenseState.HKE)
            {
                br.Dispose();
                st.Dispose();
                return (false);
            }

            byteArr = br.ReadBytes(16);
            hasp.Decrypt(byteArr as byte[]);
            AcadLicenseState.kirMajVer = (byteArr as byte[])[0];
            AcadLicenseState.kirMinVer = (byteArr as byte[])[1];
            AcadLicenseState.metMajVer = (byteArr as byte[])[2];
            AcadLicenseState.metMinVer = (byteArr as byte[])[3];

            AcadLicenseState.tekMajVer = (byteArr as byte[])[4];
            AcadLicenseState.tekMinVer = (byteArr as byte[])[5];

            AcadLicenseState.HWLARXP = (byteArr as byte[])[6];
            AcadLicenseState.LICPROV = (byteArr as byte[])[7];

            AcadLicenseState.LICDAYS = dt.Ticks;
            // Byte 8 is skipped, and bytes 9 and 10 form a big-endian value; for example, 0x12 and
            // 0x34 give 0x1234.
            AcadLicenseState.acadver = ((byteArr as byte[])[9] << 8) + (byteArr as byte[])[10];

            AcadLicenseState.kolMajVer = (byteArr as byte[])[11];
            AcadLicenseState.kolMinVer = (byteArr as byte[])[12];
        }
        catch (IOException ioex)
        {
            ed2.WriteMessage(EtikTip.DecodeString(1L, 4, 1548110000, typeof(SBoyut)));
            ed2.WriteMessage(StringTables.DecodeString(1776711463, 'l', 4, null), new object[] { (ioex as IOException).Message });

            fx = false;
        }
        catch (Exception ex)
        {
            ed2.WriteMessage(RebarNative.DecodeString(31, 1, 312219902, 23));
            ed2.WriteMessage(StringTables.DecodeString(1776711457, 'é', 2, null), new object[] { (ex as Exception).Message });

            fx = false;
        }

        // Reached only after the try block completes or an exception is caught; the early returns
        // dispose the reader and stream themselves.
        if (br != null) br.Dispose();
        if (st != null) st.Dispose();

        return (fx);
    }
    #endregion
}
