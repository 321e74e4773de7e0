/*
 * Reads license data from a HASP dongle into the shared AcadLicenseState fields and binds the
 * current machine to one of three slots kept in the dongle's read-write file. ReadLicenseVersions,
 * ValidateHasp and CheckLicense each log in with a decoded string joined to GetName(), and clear
 * the license fields when login fails. CheckLicense calls the private helpers in a fixed order:
 * WriteLicenseFile, then ReadLicenseSlots to load N1..N3, then StoreSlotValue, which relies on
 * those loaded values. Product major versions from the dongle are filled only where a flag bit in
 * HWLPROV is set and no version is known yet.
 */
using System.Globalization;
using System.Runtime.InteropServices;
using Braviro.Acad;
using LANTAVO.Main;
using App.Icons;
using Aladdin.HASP;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;

public partial class Utils
{
    /// <summary>
    /// Reads a flag byte at offset 32, a byte at 33, a ushort at 42 and a byte at 44 of the
    /// read-write file. The first failed read calls ResetLicenseState and returns false.
    /// </summary>
    static internal bool ReadLicenseVersions()
    {
        // HwlKey is the one-byte read buffer, reused for offsets 32, 33 and 44.
        byte HwlKey = 0;
        ushort hasVersion = 0;
        int _Key2 = -1;
        Hasp hSuHasp = new Hasp(HaspFeature.Default);
        if (hSuHasp.Login(RebarNative.DecodeString(19, 8, 312221469, 23) + GetName()) != HaspStatus.StatusOk)
        {
            ResetLicenseState();
            return false;
        }
        HaspFile hasFileTip = hSuHasp.GetFile(HaspFileId.ReadWrite);
        hasFileTip.FilePos = 32;
        if (hasFileTip.Read(ref HwlKey) != HaspStatus.StatusOk)
        {
            ResetLicenseState();
            return false;
        }
        AcadLicenseState.HWLPROV = HwlKey;
        hasFileTip.FilePos = 33;
        if (hasFileTip.Read(ref HwlKey) != HaspStatus.StatusOk)
        {
            ResetLicenseState();
            return false;
        }
        AcadLicenseState.HWLDAYS = HwlKey;
        hasFileTip.FilePos = 42;
        if (hasFileTip.Read(ref hasVersion) != HaspStatus.StatusOk)
        {
            ResetLicenseState();
            return false;
        }
        AcadLicenseState.acadver = hasVersion;
        hasFileTip.FilePos = 44;
        if (hasFileTip.Read(ref HwlKey) != HaspStatus.StatusOk)
        {
            ResetLicenseState();
            return false;
        }
        // The byte at offset 44 becomes the major version of every product whose flag bit is set.
        _Key2 = HwlKey;
        // A version is filled only while still 0, so a known version is kept; bits 8, 16, 32 and
        // 64 of HWLPROV pick the four products. Example: HWLPROV = 40 (8 + 32) and byte 44 = 5 set
        // kirMajVer and metMajVer to 5 with minor 99, if both were 0.
        if (AcadLicenseState.kirMajVer == 0)
        {
            if ((AcadLicenseState.HWLPROV & 8) == 8)
            {
                AcadLicenseState.kirMajVer = _Key2;
                AcadLicenseState.kirMinVer = 99;
            }
        }
        if (AcadLicenseState.tekMajVer == 0)
        {
            if ((AcadLicenseState.HWLPROV & 16) == 16)
            {
                AcadLicenseState.tekMajVer = _Key2;
                AcadLicenseState.tekMinVer = 99;
            }
        }
        if (AcadLicenseState.metMajVer == 0)
        {
            if ((AcadLicenseState.HWLPROV & 32) == 32)
            {
                AcadLicenseState.metMajVer = _Key2;
                AcadLicenseState.metMinVer = 99;
            }
        }
        if (AcadLicenseState.kolMajVer == 0)
        {
            if ((AcadLicenseState.HWLPROV & 64) == 64)
            {
                AcadLicenseState.kolMajVer = _Key2;
                AcadLicenseState.kolMinVer = 99;
            }
        }
        // Only the success path disposes the file and logs out here.
        hasFileTip.Dispose();
        hSuHasp.Logout();
        return true;
    }
    /// <summary>
    /// Delegates the check to _hChk; on false, sets HKE to a decoded value and zeroes the provider
    /// flags and licensed days.
    /// </summary>
    static internal bool InitLicenseState()
    {
        bool res = _hChk();
        if (!res)
        {
            AcadLicenseState.HKE = RebarNative.DecodeString(29, 1, 312221384, 30);
            AcadLicenseState.HWLPROV = 0;
            AcadLicenseState.LICDAYS = 0;
        }
        return res;
    }
    /// <summary>
    /// Only tests that login succeeds, logging out at once; no file data is read.
    /// </summary>
    static internal bool ValidateHasp()
    {
        Hasp hSuHasp = new Hasp(HaspFeature.Default);
        if (hSuHasp.Login(RebarNative.DecodeString(9, 2, 312221463, 9) + GetName()) == HaspStatus.StatusOk)
        {
            hSuHasp.Logout();
            return true;
        }
        AcadLicenseState.HKE = RebarNative.DecodeString(21, 5, 312221388, 18);
        AcadLicenseState.HWLPROV = 0;
        AcadLicenseState.LICDAYS = 0;
        return false;
    }
    /// <summary>
    /// Reads the first byte of each slot at 88, 96 and 104. Only when these are 16, above 0 and
    /// nonzero does it zero the slots: 8 bytes (0ul) at 88 and 96 and 2 bytes (short) at 104. It
    /// returns true whatever it reads or writes.
    /// </summary>
    static private bool WriteLicenseFile(Hasp hasChkNetTip)
    {
        HaspFile hasFileTip = hasChkNetTip.GetFile(HaspFileId.ReadWrite);
        byte hwlWork = 0;
        byte HwlWork2 = 0;
        byte HwlWork3 = 0;
        hasFileTip.FilePos = 88;
        hasFileTip.Read(ref hwlWork);
        hasFileTip.FilePos = 96;
        hasFileTip.Read(ref HwlWork2);
        hasFileTip.FilePos = 104;
        hasFileTip.Read(ref HwlWork3);
        if (hwlWork == 16)
        {
            if (HwlWork2 > 0)
            {
                if (HwlWork3 != 0)
                {
                    hasFileTip.FilePos = 88;
                    hasFileTip.Write(0ul);
                    hasFileTip.FilePos = 96;
                    hasFileTip.Write(0ul);
                    hasFileTip.FilePos = 104;
                    hasFileTip.Write((short)0);
                    hasFileTip.Dispose();
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Loads the three 8-byte slots into N1..N3, stopping at the first failed read.
    /// </summary>
    static private bool ReadLicenseSlots(Hasp hasChkNetTip)
    {
        HaspFile hasFileTip = hasChkNetTip.GetFile(HaspFileId.ReadWrite);
        hasFileTip.FilePos = 88;
        if (hasFileTip.Read(ref AcadLicenseState.N1) != HaspStatus.StatusOk)
        {
            return false;
        }
        hasFileTip.FilePos = 96;
        if (hasFileTip.Read(ref AcadLicenseState.N2) != HaspStatus.StatusOk)
        {
            return false;
        }
        hasFileTip.FilePos = 104;
        if (hasFileTip.Read(ref AcadLicenseState.N3) != HaspStatus.StatusOk)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Tries slots 1 to 3 in order: an empty (0) slot takes slotValue and is written to the dongle,
    /// and a slot already holding slotValue is reused. Example: N1 = A, N2 = 0, slotValue = B
    /// writes B at 96 and sets Slot = 2. An empty slot is taken before later slots are compared, so
    /// with N1 = 0 and N2 = B the value also goes into slot 1. If all three hold other values, it
    /// returns false.
    /// </summary>
    static private bool StoreSlotValue(Hasp hasChkNetTip, ulong slotValue)
    {
        HaspFile hasFileTip = hasChkNetTip.GetFile(HaspFileId.ReadWrite);
        // Starting at -1 means a failed write or full slots leave Slot at -1.
        AcadLicenseState.Slot = -1;
        if (AcadLicenseState.N1 == 0)
        {
            hasFileTip.FilePos = 88;
            HaspStatus status1 = hasFileTip.Write(slotValue);
            if (status1 == HaspStatus.StatusOk)
            {
                AcadLicenseState.N1 = slotValue;
                AcadLicenseState.Slot = 1;
            }
            return status1 == HaspStatus.StatusOk;
        }
        if (AcadLicenseState.N1 == slotValue)
        {
            AcadLicenseState.Slot = 1;
            return true;
        }
        if (AcadLicenseState.N2 == 0)
        {
            hasFileTip.FilePos = 96;
            HaspStatus status2 = hasFileTip.Write(slotValue);
            if (status2 == HaspStatus.StatusOk)
            {
                AcadLicenseState.N2 = slotValue;
                AcadLicenseState.Slot = 2;
            }
            return status2 == HaspStatus.StatusOk;
        }
        if (AcadLicenseState.N2 == slotValue)
        {
            AcadLicenseState.Slot = 2;
            return true;
        }
        if (AcadLicenseState.N3 == 0)
        {
            hasFileTip.FilePos = 104;
            HaspStatus status3 = hasFileTip.Write(slotValue);
            if (status3 == HaspStatus.StatusOk)
            {
                AcadLicenseState.N3 = slotValue;
                AcadLicenseState.Slot = 3;
            }
            return status3 == HaspStatus.StatusOk;
        }
        if (AcadLicenseState.N3 == slotValue)
        {
            AcadLicenseState.Slot = 3;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Logs in, then either accepts a set LICPATH or binds the machine's hexadecimal identifier to
    /// a dongle slot and reports the result in the active editor.
    /// </summary>
    static internal bool CheckLicense()
    {
        Hasp hSuHasp = new Hasp(HaspFeature.Default);
        if (hSuHasp.Login(RebarNative.DecodeString(30, 6, 312221459, 24) + GetName()) != HaspStatus.StatusOk)
        {
            AcadLicenseState.HKE = RebarNative.DecodeString(30, 5, 312221388, 18);
            AcadLicenseState.HWLPROV = 0;
            AcadLicenseState.LICDAYS = 0;
            hSuHasp.Dispose();
            return false;
        }
        // A non-null LICPATH skips slot binding: a non-empty path succeeds, while an empty one
        // fails with the license fields cleared.
        if (ProjectGlobals.LICPATH != null)
        {
            if (ProjectGlobals.LICPATH.Length > 0)
            {
                hSuHasp.Logout();
                hSuHasp.Dispose();
                return true;
            }
            AcadLicenseState.HKE = RebarNative.DecodeString(28, 8, 312221377, 22);
            AcadLicenseState.HWLPROV = 0;
            AcadLicenseState.LICDAYS = 0;
            hSuHasp.Logout();
            hSuHasp.Dispose();
            return false;
        }
        // Must run before ReadLicenseSlots so N1..N3 reflect any slots just cleared.
        WriteLicenseFile(hSuHasp);
        if (!ReadLicenseSlots(hSuHasp))
        {
            hSuHasp.Logout();
            hSuHasp.Dispose();
            return false;
        }
        // The decoded default is passed by ref to TryGetMacAddress, which may replace it; the
        // result is parsed as hexadecimal, and ulong.Parse throws if it is not valid hex or does
        // not fit 64 bits.
        string macAddress = RebarNative.DecodeString(29, 6, 312221391, 10);
        EnglishHeaders.TryGetMacAddress(ref macAddress, 'ĳ', 'ɖ');
        ulong slotValue = ulong.Parse(macAddress, NumberStyles.HexNumber);
        // Needs an active AutoCAD document; the editor reports either the failure or the chosen
        // slot number.
        Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
        if (!StoreSlotValue(hSuHasp, slotValue))
        {
            hSuHasp.Logout();
            hSuHasp.Dispose();
            ed.WriteMessage(StringTables.DecodeString(1776711426, 'É', 3, null));
            return false;
        }
        ed.WriteMessage(EtikTip.DecodeString(9L, 5, 1548109861, typeof(ProjectGlobals)), AcadLicenseState.Slot);
        hSuHasp.Logout();
        hSuHasp.Dispose();
        return true;
    }
}
