/*
 * Nested per-item tests that Metraj uses on CDemir items. ItemMatcher compares an item with its
 * Reference item, while the other classes hold an owner Metraj and an index. Their Matches methods
 * compare an item with the owner's labels or Placement.Diameters entry at that index, read when
 * the call is made, so owner and index must be set first.
 */
using System;
using LANTAVO.Main;

namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        internal sealed partial class ItemMatcher
        {
            /// <summary>
            /// True only when Sistem passes StringMatches and PozNo equals Reference.PozNo; a
            /// Sistem failure returns before PozNo is compared.
            /// </summary>
            internal bool IsSamePosition(CDemir b)
            {
                if (!dpTextStyle.StringMatches<string, string>(b.Sistem, Reference.Sistem, 'Ŧ', 'ĥ'))
                {
                    return false;
                }
                return b.PozNo == Reference.PozNo;
            }
        }

        internal sealed class IndexedPredicateFilter
        {
            public Metraj owner;
            public int index;
            public Func<CDemir, bool> predicate;

            internal bool Matches(CDemir b)
            {
                return dpTextStyle.StringMatches<string, string>(b.Sistem, owner.labels[index], '\u0098', 'Û');
            }
        }

        internal sealed class ColumnContext
        {
            public Metraj owner;
            public int index;

            internal bool Matches(CDemir b)
            {
                // Exact equality with the Diameters entry; index must lie within that collection.
                return b.Dia == owner.Placement.Diameters[index];
            }
        }

        internal sealed class LoopState
        {
            public Metraj owner;
            public int index;
            public Func<CDemir, bool> predicate;

            internal bool Matches(CDemir b)
            {
                return dpTextStyle.StringMatches<string, string>(b.Sistem, owner.labels[index], 'δ', 'Ϸ');
            }
        }
    }
}
