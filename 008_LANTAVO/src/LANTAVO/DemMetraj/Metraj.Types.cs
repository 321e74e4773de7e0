namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        // Named only as type arguments of the text decoders; they have no members.
        internal sealed class SummaryRow { }
        internal sealed class MetrajType { }
    }
}
