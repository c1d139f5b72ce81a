/*
 * Declares item definitions as occurrence definitions that are also structures.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyItemDefinition : IMyOccurrenceDefinition, IMyStructure
{
}
