/*
 * Declares connector-as-usage, a type that is both usage and connector.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyConnectorAsUsage : IMyUsage, IMyConnector
{
}
