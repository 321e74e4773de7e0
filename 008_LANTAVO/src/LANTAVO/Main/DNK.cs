namespace LANTAVO.Main
{
    /// <summary>
    /// Name of the drawing dictionary that ArxSetRevision writes the revision to. Its value is not
    /// in the tree, so the name stands for itself.
    /// </summary>
    internal static class DNK
    {
        internal const string W_BE_R = nameof(W_BE_R);
    }

    /// <summary>Name of the entry in DNK.W_BE_R that holds the revision (same rule as DNK).</summary>
    internal static class DXF
    {
        internal const string W_DNK = nameof(W_DNK);
    }
}
