namespace LANTAVO.Main
{
    using System;
    using System.Reflection;

    public partial class DimensionTranslator
    {
        /// <summary>
        /// The obfuscator's resolver for assemblies packed into this one; the build packs none, so
        /// every request is left to the runtime's own probing.
        /// </summary>
        internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            return null;
        }
    }
}
