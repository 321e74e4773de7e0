// Stand-in for the HASP dongle API (Aladdin.HASP), written for this project: a device that is
// never attached. Every call reports that no key is present, so the licence checks refuse.
using System;

namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk = 0, InvalidAddress = 1, InvalidFile = 5, HaspNotFound = 7, NotLoggedIn = 15, FeatureNotFound = 31
    }

    public class HaspFeature
    {
        HaspFeature(int id) { FeatureId = id; }
        public int FeatureId { get; private set; }
        public static HaspFeature Default { get { return new HaspFeature(0); } }
    }

    public enum HaspFileId { Main = 0xfff0, License = 0xfff2, ReadWrite = 0xfff4, ReadOnly = 0xfff5 }

    public class Hasp : IDisposable
    {
        public Hasp(HaspFeature feature) { Feature = feature; }
        public HaspFeature Feature { get; private set; }

        public HaspStatus Login(string vendorCode) { return HaspStatus.HaspNotFound; }
        public HaspStatus Logout() { return HaspStatus.NotLoggedIn; }
        public HaspStatus Decrypt(ref string data) { return HaspStatus.NotLoggedIn; }
        public HaspStatus Decrypt(byte[] data) { return HaspStatus.NotLoggedIn; }
        public HaspStatus GetSessionInfo(string format, ref string info) { return HaspStatus.NotLoggedIn; }
        public HaspFile GetFile(HaspFileId fileId) { return new HaspFile(); }
        public void Dispose() { }
    }

    public class HaspFile : IDisposable
    {
        public int FilePos { get; set; }
        public HaspStatus Read(ref byte value) { return HaspStatus.NotLoggedIn; }
        public HaspStatus Read(ref short value) { return HaspStatus.NotLoggedIn; }
        public HaspStatus Read(ref ushort value) { return HaspStatus.NotLoggedIn; }
        public HaspStatus Read(ref ulong value) { return HaspStatus.NotLoggedIn; }
        public HaspStatus Write(short value) { return HaspStatus.NotLoggedIn; }
        public HaspStatus Write(ulong value) { return HaspStatus.NotLoggedIn; }
        public void Dispose() { }
    }
}
