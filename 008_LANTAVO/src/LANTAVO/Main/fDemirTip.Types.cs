namespace LANTAVO.Main
{
    public partial class fDemirTip
    {
        /// <summary>Named only as a type argument of the text decoders; has no members.</summary>
        internal sealed class TipItem { }
    }
}
