/*
 * Contract for turning a model object into a namespace string, with a settable separator and
 * prefix.
 */
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Factory
{
    public interface INamespaceStrategy
    {
        string Separator { get; set; }

        string Prefix { get; set; }

        string BuildNamespace(IModelObject modelObject);
    }
}
