using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Extensions;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.DataModels.MyUml.Uml2;

namespace MelteBex.WeltaTro;

/// <summary>
/// Singleton that creates a technology package where ghost elements are moved to.
/// In some cases, the EA needs a specific parent to put the reference into.
/// </summary>
public sealed class MDGTechnology
{
    /// <summary>
    /// The instance is built eagerly when the class initializes, since the constructor is called
    /// before Lazy wraps it; Lazy here only hands back the existing value.
    /// </summary>
    private static readonly Lazy<MDGTechnology> Lazy = new(new MDGTechnology());
    private readonly Identifier _id;
    private readonly IIntermediateObject _rootObject;

    /// <summary>
    /// Instance of the singleton
    /// </summary>
    public static MDGTechnology Instance => Lazy.Value;
    /// <summary>
    /// Identifier of the Root Object
    /// </summary>
    public Identifier Root => _id;
    /// <summary>
    /// The root object
    /// </summary>
    public IIntermediateObject RootObject => _rootObject;

    private MDGTechnology()
    {
        // The identifier is derived from a fixed string, so every run yields the same root id and
        // references to it stay stable.
        _id = (Identifier)GuidGenerator.GetGuid("MDGTechnology");
        var mdgTechnologyBuilder = new IntermediateObjectBuilder(Root);
        mdgTechnologyBuilder.MetaInfo.SetUmlType(AllUmlTypes.Package);
        mdgTechnologyBuilder.MetaInfo.SetCreatedByConversion();
        // The Client, Parent and packagedElement values are fixed placeholder tokens, so this
        // package hangs under the whole model and points at the placeholder package.
        mdgTechnologyBuilder.AddOrUpdateProperty("Client", "property", "PLACEHOLDER_REF", null);
        mdgTechnologyBuilder.AddOrUpdateProperty("Name", "property", string.Empty, null);
        mdgTechnologyBuilder.AddOrUpdateProperty("Parent", "property", "WHOLE_MODEL", null);
        mdgTechnologyBuilder.AddOrUpdateProperty("ownedMember", "connection", string.Empty, null);
        mdgTechnologyBuilder.AddOrUpdateProperty("packagedElement", "connection", "PLACEHOLDER_PACKAGE", null);
        // Built once and shared; every caller sees the same root object.
        _rootObject = mdgTechnologyBuilder.ToIntermediateObject();
    }
}
