using LANTAVO.Main;

namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        partial class ItemMatcher
        {
            /// <summary>The bar the others are compared with.</summary>
            internal CDemir Reference;
        }
    }
}
