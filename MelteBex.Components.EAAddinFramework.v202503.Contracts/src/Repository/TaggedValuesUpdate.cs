/*
 * Carries a list of tagged values for the parent object given by GUID and kind; the list starts
 * empty.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    public class TaggedValuesUpdate
    {
        public string ParentGuid { get; set; }

        public ObjectType ParentObjType { get; set; }

        public List<TaggedValue> TaggedValues { get; set; } = new List<TaggedValue>();
    }
}
