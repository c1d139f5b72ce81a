/*
 * Declares metaclasses as structures, adding no members of their own.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyMetaclass : IMyStructure
{
}
