/*
 * Declares a SysML type that is both association and structure.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyAssociationStructure : IMyAssociation, IMyStructure
{
}
