/// <summary>
/// Holds only a hidden-text decoder (callers name it global::FormatHelper).
/// </summary>
internal static class FormatHelper
{
    /// <summary>
    /// Decoder whose table is not in the tree. Returns a stable token "$n" with n = id ^ key
    /// (the entry index); the second and third arguments are never read.
    /// </summary>
    internal static string GetString(int id, int unused1, object unused2, int key)
    {
        return "$" + (id ^ key);
    }
}

/// <summary>
/// Holds only a hidden-text decoder (callers name it global::StringDecoder).
/// </summary>
internal static class StringDecoder
{
    /// <summary>
    /// Decoder whose table is not in the tree. Returns a stable token "$n" with n = id ^ key
    /// (the entry index); the second and fourth arguments are never read.
    /// </summary>
    internal static string Decode(int key, int unused1, int id, object unused2)
    {
        return "$" + (id ^ key);
    }
}

/// <summary>Named only as a type argument of the decoders; has no members.</summary>
internal class TextFormatter { }

/// <summary>Named only as a type argument of the decoders; has no members.</summary>
internal class TextResources { }
