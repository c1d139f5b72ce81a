/*
 * Adds an ObjectType to Identifier, so one object holds a GUID, an id and a type together.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class TypedObject : Identifier {
        public ObjectType ObjType { get; set; }
	}
}
