/*
 * Pairs a property name and a string value with the GUID and object type of the object that owns
 * the property.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository {
    public class PropertyUpdate
    {
		public string Guid { get; set; }
		public ObjectType ParentObjType { get; set; }
		public string Property { get; set; }
		public string Value { get; set; }
    }
}
