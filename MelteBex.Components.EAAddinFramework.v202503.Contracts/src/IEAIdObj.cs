/*
 * Contract for objects that expose a read-only integer Id alongside their ObjectType.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public interface IEAIdObj : ITypedObject
    {
        int Id { get; }
    }
}
