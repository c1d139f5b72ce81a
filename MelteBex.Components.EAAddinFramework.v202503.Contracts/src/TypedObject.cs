/*
 * Adds an ObjectType tag to the Guid and Id from Identifier.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class TypedObject : Identifier
    {
        public ObjectType ObjType { get; set; }
    }
}
