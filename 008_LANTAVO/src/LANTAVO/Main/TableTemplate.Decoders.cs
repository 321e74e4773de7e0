namespace LANTAVO.Main
{
	public abstract partial class TableTemplate
	{
		/// <summary>
		/// Hidden-text decoder whose table is not in the tree. Returns a stable token "$n" with
		/// n = id ^ key (the entry index); the object argument is never read.
		/// </summary>
		internal static string DecodeString(int id, object unused, int key)
		{
			return "$" + (id ^ key);
		}
	}
}
