/*
 * Describes one property change as plain values: the target object's GUID, its parent's object
 * type, the property name and the new value as text.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    public class PropertyUpdate
    {
        private string guid;
        /// <summary>
        /// If this is never set, it holds the default value of ObjectType.
        /// </summary>
        private ObjectType parentObjType;
        private string property;
        /// <summary>
        /// The value is kept as text whatever the property's type; nothing here converts it.
        /// </summary>
        private string value;
        public string Guid
        {
            get
            {
                return this.guid;
            }
            set
            {
                this.guid = value;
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
        public string Property
        {
            get
            {
                return this.property;
            }
            set
            {
                this.property = value;
            }
        }
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // The this. prefix is required here because the field has the same name as the
                // setter's implicit value parameter.
                this.value = value;
            }
        }
    }
}
