// The maker's Braviro.Acad library is missing from the tree; this is its licence part: the state the
// plug-in's licence code reads and writes, which starts as "no licence", the FTP status texts and
// the network adapter address. It makes no key and decides no check.
using System.Linq;
using System.Net.NetworkInformation;

namespace Braviro.Acad
{
    /// <summary>Set by the plug-in's licence code; starts with no key, no days, no modules and no slot.</summary>
    public static class AcadLicenseState
    {
        public static string HKE = "";
        public static string email = "";
        public static int HWLPROV, HWLDAYS, HWLARXP, LICPROV;
        public static long LICDAYS;
        public static int acadver;
        public static ulong N1, N2, N3;
        public static int Slot;
        public static int kirMajVer, kirMinVer, kolMajVer, kolMinVer, metMajVer, metMinVer, tekMajVer, tekMinVer;
    }

    public static class FTP
    {
        /// <summary>The status text when the licence server answered: empty, nothing to report.</summary>
        public const string NOERR = "";
        /// <summary>The status when the licence server could not be reached (its text is not in the tree).</summary>
        public const string CONERR = "CONERR";
    }

    public static class MailMsg
    {
        /// <summary>The physical address (12 hexadecimal digits) of the first network adapter that has one, other than loopback; false when there is none.</summary>
        public static bool GetNICAddr(ref string address)
        {
            try
            {
                var nic = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .Select(n => n.GetPhysicalAddress())
                    .FirstOrDefault(a => a != null && a.GetAddressBytes().Length > 0 && a.GetAddressBytes().Any(b => b != 0));
                if (nic == null) return false;
                address = nic.ToString();
                return true;
            }
            catch (NetworkInformationException)
            {
                return false;
            }
        }
    }
}
