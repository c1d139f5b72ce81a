/*
 * Lists tagged values for the parent named by GUID and object type; TaggedValues starts as an
 * empty list.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository {
    public class TaggedValuesUpdate {

        public string ParentGuid { get; set; }
		public ObjectType ParentObjType { get; set; }
		public List<TaggedValue> TaggedValues { get; set; } = new List<TaggedValue>();
    }
}
