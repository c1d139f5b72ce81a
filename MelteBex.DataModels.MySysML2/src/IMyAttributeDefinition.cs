/*
 * Declares attribute definitions as definitions that are also data types.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyAttributeDefinition : IMyDefinition, IMyDataType
{
}
