/*
 * Declares predicates as functions, adding no members of their own.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyPredicate : IMyFunction
{
}
