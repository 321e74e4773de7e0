using LANTAVO.Main;

namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        /// <summary>
        /// The key selectors of the bar lists (the compiler's shared lambda holder): the bill is
        /// ordered by system, then by position number; an edge count sums the bars' total lengths.
        /// </summary>
        internal sealed class ColumnHeaders
        {
            public static readonly ColumnHeaders Instance = new ColumnHeaders();

            internal string GetItemSistem(CDemir b)
            {
                return b.Sistem;
            }

            internal int GetItemPozNo(CDemir b)
            {
                return b.PozNo;
            }

            internal double GetItemTotLen(CDemir b)
            {
                return b.TotLen;
            }
        }
    }
}
