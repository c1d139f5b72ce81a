/*
 * Declares part definitions as item definitions with no extra members.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyPartDefinition : IMyItemDefinition
{
}
