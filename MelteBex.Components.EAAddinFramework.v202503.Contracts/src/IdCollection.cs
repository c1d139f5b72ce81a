/*
 * Two list wrappers, one for integer ids and one for GuidItem entries, each starting as an empty
 * list.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class IdCollection
    {
        public IList<int> Ids { get; set; } = new List<int>();
    }

    public class GuidCollection
    {
        public IList<GuidItem> Items { get; set; } = new List<GuidItem>();
    }
}
