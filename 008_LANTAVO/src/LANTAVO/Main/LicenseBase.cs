/*
 * Declares an abstract base that derived license types fill in by supplying read-only string
 * values for product, edition, licensee, machine and expiry details. Its only state is a
 * per-instance display name and a static byte array shared across every subclass.
 */
namespace LANTAVO.Main
{
    public abstract class LicenseBase
    {
        private readonly string displayName;

        public string DisplayName { get { return this.displayName; } }

        /// <summary>
        /// This field is static, so one array is shared by all license objects of every subclass
        /// rather than held per instance; nothing in this class assigns it.
        /// </summary>
        internal static byte[] LicenseBytes;

        internal abstract string ProductName { get; }

        internal abstract string ProductVersion { get; }

        internal abstract string SerialNumber { get; }

        internal abstract string ActivationCode { get; }

        internal abstract string LicenseKey { get; }

        internal abstract string LicenseType { get; }

        internal abstract string ExpiryDate { get; }

        internal abstract string VendorName { get; }


        internal abstract string ContactEmail { get; }

        internal abstract string SupportUrl { get; }
        internal abstract string HostName { get; }

        internal abstract string UserName { get; }

        internal abstract string MachineId { get; }

        internal abstract string RegistrationCode { get; }

        internal abstract string BuildNumber { get; }

        internal abstract string EditionName { get; }

        /// <summary>
        /// The constructor is protected, so only derived license classes can create instances.
        /// </summary>
        protected LicenseBase()
        {
        }
    }
}
