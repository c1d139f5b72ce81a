/*
 * Groups a list of tagged values with the GUID and object type of the parent they belong to, in a
 * plain payload object.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    public class TaggedValuesUpdate
    {
        private string parentGuid;
        private ObjectType parentObjType;
        public string ParentGuid
        {
            get
            {
                return this.parentGuid;
            }
            set
            {
                this.parentGuid = value;
            }
        }
        public ObjectType ParentObjType
        {
            get
            {
                return this.parentObjType;
            }
            set
            {
                this.parentObjType = value;
            }
        }
        /// <summary>
        /// The list starts empty so callers can Add to it without a null check, although the setter
        /// can still replace it with null.
        /// </summary>
        public List<TaggedValue> TaggedValues { get; set; } = new List<TaggedValue>();
    }
}
