namespace App.Icons
{
	internal partial class FlagState
	{
		/// <summary>
		/// The obfuscator's lookup of the assemblies packed under this plug-in's key; the build
		/// packs none, so, like DimensionTranslator.ResolveAssembly, it finds nothing and leaves the
		/// request to the runtime's own probing.
		/// </summary>
		internal static object Ⴍ(int id, long kind, string key, int offset, object args)
		{
			return null;
		}
	}
}
