/*
 * Declares binding connectors as a connector kind with no members.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyBindingConnector : IMyConnector
{
}
