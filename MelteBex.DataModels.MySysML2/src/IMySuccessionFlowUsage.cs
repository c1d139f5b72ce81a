/*
 * Declares succession flow usages as both flow usage and succession flow.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMySuccessionFlowUsage : IMyFlowUsage, IMySuccessionFlow
{
}
