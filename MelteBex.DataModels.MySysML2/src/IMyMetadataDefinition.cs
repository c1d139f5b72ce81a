/*
 * Declares metadata definitions as item definitions that are also metaclasses.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyMetadataDefinition : IMyItemDefinition, IMyMetaclass
{
}
