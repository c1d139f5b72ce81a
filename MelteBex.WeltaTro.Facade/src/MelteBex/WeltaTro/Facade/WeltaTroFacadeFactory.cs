using System.Reflection;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Internal;
using MelteBex.WeltaTro.NamespaceStrategies;

namespace MelteBex.WeltaTro.Facade;

/// <summary>
/// The <see cref="WeltaTroFacadeFactory"/> is a factory for the creation of a facade on top of a WeltaTro <see cref="IModelView"/>.
/// </summary>
[Obfuscation(Feature = "renaming", ApplyToMembers = true, Exclude = true)]
public static class WeltaTroFacadeFactory
{
    /// <summary>
    /// Creates the facade.
    /// </summary>
    /// <param name="namespaceStrategy">The namespace strategy that is used with this facade.</param>
    /// <param name="modelView">The model view that the facade uses to access the model.</param>
    /// <param name="autoUpdateModifiedDateEnabled">If <c>true</c>, enables the automatic handling of the ModifiedDate property.</param>
    /// <returns>The facade object</returns>
    public static IWeltaTroFacade CreateFacade(INamespaceStrategy namespaceStrategy, IModelView modelView, bool autoUpdateModifiedDateEnabled = false)
    {
        // The returned facade owns no state beyond the given view and strategy, so each call
        // yields an independent facade over the same model view.
        return new WeltaTroFacade(namespaceStrategy, modelView, autoUpdateModifiedDateEnabled);
    }

    /// <summary>
    /// Creates the facade.
    /// </summary>
    /// <param name="modelView">The model view that the facade uses to access the model.</param>
    /// <param name="autoUpdateModifiedDateEnabled">If <c>true</c>, enables the automatic handling of the ModifiedDate property.</param>
    /// <returns>The facade object</returns>
    public static IWeltaTroFacade CreateFacade(IModelView modelView, bool autoUpdateModifiedDateEnabled = false)
    {
        // Uses a namespace root strategy built from an empty string and "." so callers that pass
        // no strategy still get one; the behaviour of those two values comes from
        // NamespaceRootStrategy.
        return new WeltaTroFacade(new NamespaceRootStrategy(string.Empty, "."), modelView, autoUpdateModifiedDateEnabled);
    }
}
