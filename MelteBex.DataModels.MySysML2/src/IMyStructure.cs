/*
 * Declares structures as classes, adding no members of their own.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyStructure : IMyClass
{
}
