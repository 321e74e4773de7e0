public partial class Utils
{
    // Named only as type arguments of the text decoders; they have no members.
    internal sealed class AxisNameMatcher { }
    internal sealed class LayerDescMatcher { }
    internal sealed class AxisPairFilter { }
    internal sealed class AxisFilter { }
    internal sealed class AksNameMatcher { }
    internal sealed class GroupAksFilter { }
    internal sealed class KirGroupFilter { }
    internal sealed class LayerHolder { }
    internal sealed class TextUtility { }
    internal sealed class TitleMarker { }
    internal sealed class UtilityHelperA { }
    internal sealed class UtilityHelperB { }
    internal sealed class DelegateCache { }
}
