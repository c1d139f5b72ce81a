/*
 * Combines connector-as-usage and binding connector into one marker interface.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyBindingConnectorAsUsage : IMyConnectorAsUsage, IMyBindingConnector
{
}
