namespace Resources2
{
    // Named only as type arguments of the decoders; they have no members.
    internal sealed class ColorKey { }
    internal sealed class ResourceKey { }
}
