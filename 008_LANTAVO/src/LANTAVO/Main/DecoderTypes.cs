namespace LANTAVO.Main
{
    // Types named only as type arguments of the text decoders (or returned by typeof); they have
    // no members.
    internal static class PositionFinder
    {
        /// <summary>
        /// These are sealed and have no members, so nothing can derive from them or hold data in
        /// them. Only the type itself is used.
        /// </summary>
        internal sealed class ResultRow { }
        internal sealed class PozBulletin { }
        internal sealed class PositionOption { }
        internal sealed class LookupKey { }
        internal sealed class LookupDetail { }
        internal sealed class PositionEntry { }
        internal sealed class Entry { }
    }

    internal static class Position
    {
        /// <summary>
        /// The enclosing class is part of the type's identity, so moving this type changes what
        /// typeof yields.
        /// </summary>
        internal sealed class Coordinate { }
    }

    internal sealed class ResourceRecord { }
    internal sealed class PdsData { }
    internal sealed class FrameWork { }
    internal sealed class CipherTable { }
    internal sealed class CipherKey { }
    internal sealed class CipherSeed { }
    internal sealed class GlyphTable { }
    internal sealed class DecoderSeeds { }
    internal sealed class DecoderKeys { }
    internal sealed class AttributeTag { }
    internal sealed class EnglishStrings2 { }
}
