using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;

namespace MelteBex.WeltaTro.NamespaceStrategies
{
    /// <summary>
    /// Namespace of an element = qualified name of its nearest named owner; elements without a named
    /// owner sit in the root namespace given by <see cref="Prefix"/>.
    /// </summary>
    public class NamespaceRootStrategy(string prefix, string separator) : INamespaceStrategy
    {
        public string Prefix { get; set; } = prefix;

        public string Separator { get; set; } = separator;

        public string BuildNamespace(IModelObject modelObject)
        {
            for (var owner = modelObject?.ParentObject; owner != null; owner = owner.ParentObject)
            {
                if (owner is IMyNamedElement namedOwner)
                    return namedOwner.QualifiedName;
            }
            return Prefix;
        }
    }
}
