/*
 * Reference property whose Implementation may be null, unlike the base member it hides.
 */
namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    public interface IReferencePropertyDefinition : IBasePropertyDefinition
    {
        new IImplementationDefinition? Implementation { get; }
    }
}
