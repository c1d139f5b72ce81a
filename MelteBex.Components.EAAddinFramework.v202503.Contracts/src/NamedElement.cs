/*
 * Base of the model data types, adding a name and tagged values to the Guid, Id and ObjType
 * inherited through TypedObject and Identifier.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class NamedElement : TypedObject, ITaggedObject, IEABaseObj, IEAIdObj, ITypedObject, IIdentifiableObj, INamedElement
    {
        public string Name { get; set; }

        public IList<TaggedValue> TaggedValues { get; set; }

        /// <summary>
        /// Creates the list on first use; tags must not be null, because the loop enumerates it.
        /// </summary>
        public void AddTaggedValues(IEnumerable<TaggedValue> tags)
        {
            if (TaggedValues == null)
                TaggedValues = new List<TaggedValue>();
            foreach (var taggedValue in tags)
                TaggedValues.Add(taggedValue);
        }

        public IEnumerable<TaggedValue> Tags => TaggedValues;

        /// <summary>
        /// Empty means there is no Guid; the Id is not checked.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(Guid);
            }
        }
    }
}
