/*
 * Declares succession-as-usage as both a connector-as-usage and a succession.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMySuccessionAsUsage : IMyConnectorAsUsage, IMySuccession
{
}
