namespace App.Icons
{
	internal partial class FlagState
	{
		// Named only as type arguments of the text decoders; they have no members.
		internal sealed class Ⴗ { }
		internal sealed class Marker { }
	}
}
