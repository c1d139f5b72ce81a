/*
 * Builds a namespace string for a model object from a configurable prefix and separator.
 */
namespace MelteBex.DataModels.WeltaTro.MetaData.Facade
{
    public interface INamespaceStrategy
    {
        string Separator { get; set; }
        string Prefix { get; set; }
        string BuildNamespace(IModelObject modelObject);
    }
}
