/*
 * Contract that adds a read-only Name to the integer Id and the ObjectType.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public interface INamedElement : IEAIdObj, ITypedObject
    {
        string Name { get; }
    }
}
