/*
 * Holds a list of GuidItem entries that starts empty rather than null.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class GuidCollection
    {
        public IList<GuidItem> Items { get; set; } = new List<GuidItem>();
    }
}
