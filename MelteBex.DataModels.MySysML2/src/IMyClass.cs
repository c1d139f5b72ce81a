/*
 * Declares classes as classifiers, adding no members of their own.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyClass : IMyClassifier
{
}
