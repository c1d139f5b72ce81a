/*
 * Groups the add, remove, update and diagram helper contracts on top of the raw IRepository
 * operations.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    public interface IExtendedRepository : IRepository
    {
        IAddFunctions Add { get; }
        IRemoveFunctions Remove { get; }
        IUpdateFunctions Update { get; }
        IDiagramFunctions Diagram { get; }
    }
}
