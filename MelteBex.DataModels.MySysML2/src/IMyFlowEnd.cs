/*
 * Declares flow ends as features, adding no members of their own.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyFlowEnd : IMyFeature
{
}
