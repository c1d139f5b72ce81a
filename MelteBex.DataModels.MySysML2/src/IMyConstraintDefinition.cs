/*
 * Declares constraint definitions as occurrence definitions that are also predicates.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyConstraintDefinition : IMyOccurrenceDefinition, IMyPredicate
{
}
