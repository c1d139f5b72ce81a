using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Every object with a name has to inherit from this basetype
    /// </summary>
    public class NamedElement : TypedObject, ITaggedObject, IEABaseObj, IEAIdObj, ITypedObject, IIdentifiableObj, INamedElement
    {
        /// <summary>
        /// Name of the object
        /// </summary>
        public string Name { get; set; }

        #region TaggedValues
        /// <summary>
        /// Sets or returns the TaggedValues as a list
        /// </summary>
        public IList<TaggedValue> TaggedValues { get; set; }
        /// <summary>
        /// Returns a list of all tags for this object
        /// </summary>
        public IEnumerable<TaggedValue> Tags => TaggedValues;

        /// <summary>
        /// Returns the status of the object with respect of null or empty strings
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(Guid);

        /// <summary>
        /// Adds a range of TaggedValues to the object
        /// </summary>
        /// <param name="tags">TagValues to add</param>
        public void AddTaggedValues(IEnumerable<TaggedValue> tags)
        {
            // TaggedValues has no initialiser, so the list is created on first use; an instance
            // with no tags added keeps null, and Tags then returns null as well.
            if (TaggedValues == null)
                TaggedValues = new List<TaggedValue>();
            // Items are appended in order with no duplicate check, so adding the same tag twice
            // stores it twice. A null tags argument throws here, after an empty list may already
            // have been created; if TaggedValues was set to a fixed-size or read-only list, Add
            // throws.
            foreach (var item in tags)
            {
                TaggedValues.Add(item);
            }
        }

        #endregion
    }
}
