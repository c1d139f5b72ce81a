/*
 * Holds a list of integer ids, initialised empty so callers can add to it directly.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class IdCollection {
        public IList<int> Ids { get; set; } = new List<int>();
    }
}
