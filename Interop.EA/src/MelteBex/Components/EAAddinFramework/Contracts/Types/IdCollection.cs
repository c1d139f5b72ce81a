/*
 * A list of integer IDs that starts empty rather than null.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class IdCollection
    {
        public IList<int> Ids { get; set; } = new List<int>();
    }
}
