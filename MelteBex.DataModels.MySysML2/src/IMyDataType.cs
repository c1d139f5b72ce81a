/*
 * Declares data types as classifiers, adding no members of their own.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyDataType : IMyClassifier
{
}
