// Stand-in for the HASP dongle API (Aladdin.HASP), written for this project: a device that is
// never attached. Every call reports that no key is present, so the licence checks refuse.
using System;

namespace Aladdin.HASP
{
    public enum HaspStatus { StatusOk = 0, HaspNotFound = 7, NotLoggedIn = 15 }

    public class HaspFeature
    {
        HaspFeature() { }
        public static HaspFeature Default { get { return new HaspFeature(); } }
    }

    public enum HaspFileId { ReadWrite = 0xfff4 }

    public class Hasp : IDisposable
    {
        public Hasp(HaspFeature feature) { }

        /// <summary>
        /// Always returns HaspNotFound in this stub, whatever vendor code is passed, while the real
        /// API checks the vendor code and returns StatusOk once it finds a matching attached key.
        /// </summary>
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
