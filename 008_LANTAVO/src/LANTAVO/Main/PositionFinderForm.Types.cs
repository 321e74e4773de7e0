namespace LANTAVO.Main
{
    public partial class PositionFinderForm
    {
        // Named only as type arguments of the text decoders; they have no members.
        internal sealed class NameFilter { }
        internal sealed class QuantityRepeatFilter { }
        internal sealed class QuantityFilter { }
        internal sealed class GapTextFilter { }
        internal sealed class DiameterFilter { }
        internal sealed class RevisionFilter { }
        internal sealed class GroupCountFilter { }
    }
}
