namespace App.Icons
{
    // Named only as type arguments of the text decoders; they have no members.
    internal sealed class IconGroup { }
    internal sealed class ႨႤ { }
}
