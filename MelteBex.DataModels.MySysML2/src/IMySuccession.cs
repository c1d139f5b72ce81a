/*
 * Declares successions as connectors, adding no members of their own.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMySuccession : IMyConnector
{
}
