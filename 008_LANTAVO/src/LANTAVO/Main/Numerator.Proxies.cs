namespace LANTAVO.Main
{
    using System;
    using System.Security;

    public partial class Numerator
    {
        /// <summary>
        /// Subscribing the same handler twice makes it run twice for each resolve.
        /// </summary>
        [SecuritySafeCritical]
        internal static void AddAssemblyResolve<T0, T1>(T1 domain, T0 handler, int key1, int key2) where T0 : class where T1 : class
        {
            ((AppDomain)(object)domain).AssemblyResolve += (ResolveEventHandler)(object)handler;
        }
    }
}
