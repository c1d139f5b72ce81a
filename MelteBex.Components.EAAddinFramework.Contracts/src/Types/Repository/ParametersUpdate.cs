/*
 * Carries a parent GUID and a sequence of Parameter objects, which starts null.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository {
    public class ParametersUpdate {
        public string ParentGuid { get; set; }
        public IEnumerable<Parameter> Parameters { get; set;  }
    }
}
