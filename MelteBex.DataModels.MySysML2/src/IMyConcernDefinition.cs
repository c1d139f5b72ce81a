/*
 * Declares concern definitions as requirement definitions with no extra members.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyConcernDefinition : IMyRequirementDefinition
{
}
