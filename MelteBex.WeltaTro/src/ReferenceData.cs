/*
 * Builds a single shared reference-data root as a Model-typed intermediate object with fixed
 * meta-info tags and properties, and hands it out through IModelInjection. Elements starts with
 * just that root, and Identifiers is derived from Elements once, in the constructor. A small
 * extension turns the XMI group name enum into strings by member name.
 */
using MelteBex.WeltaTro.Extensions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro;

public sealed class ReferenceData : IModelInjection
{
    /// <summary>
    /// Reference groups of the XMI-style model: stereotype applications and value/child links.
    /// </summary>
    public enum XmiGroupNames
    {
        realizes,
        generalizes
    }

    /// <summary>
    /// The argument is evaluated when this static field is initialized, so the instance is built
    /// then rather than on the first read of Instance.
    /// </summary>
    private static readonly Lazy<ReferenceData> Lazy = new(new ReferenceData());
    private readonly List<IIntermediateElement> _elements;
    private readonly IIntermediateObject _referenceData;
    /// <summary>
    /// Filled once in the constructor from Elements; it does not change if items are later added
    /// through Elements.
    /// </summary>
    private readonly HashSet<Identifier> _identifiers;
    public static ReferenceData Instance => Lazy.Value;
    /// <summary>
    /// All identifiers of the reference data elements
    /// </summary>
    public HashSet<Identifier> Identifiers => _identifiers;
    /// <summary>
    /// All the reference data elements
    /// </summary>
    public ICollection<IIntermediateElement> Elements => _elements;
    /// <summary>
    /// The identifier of the reference data root
    /// </summary>
    public Identifier Root => _referenceData.Identifier;

    /// <inheritdoc />
    public IIntermediateObject GetRoot(AllUmlTypes umlType)
    {
        // The umlType argument is not consulted, so every UML type gets the same reference-data
        // root object.
        return this._referenceData;
    }

    private ReferenceData()
    {
        _elements = new List<IIntermediateElement>();
        var ownerBuilder = new IntermediateObjectBuilder((Identifier)"referenceData");
        ownerBuilder.MetaInfo.AddOrUpdateInfoTag("Client", "RootObject");
        ownerBuilder.MetaInfo.AddOrUpdateInfoTag("Package_ea_id", "-1");
        ownerBuilder.MetaInfo.AddOrUpdateInfoTag("Parent", "ReferenceData");
        ownerBuilder.MetaInfo.AddOrUpdateInfoTag("Object_Type", "Package");
        ownerBuilder.MetaInfo.AddOrUpdateInfoTag("Stereotype", "model");
        ownerBuilder.MetaInfo.AddOrUpdateInfoTag("TreePos", "-1");
        ownerBuilder.MetaInfo.AddOrUpdateInfoTag("Name", "");
        ownerBuilder.MetaInfo.SetUmlType(AllUmlTypes.Model);
        ownerBuilder.AddOrUpdateProperty("ownedMember", "connection", "", null);
        ownerBuilder.AddOrUpdateProperty("Alias", "property", "Reference Data", null);
        ownerBuilder.AddOrUpdateProperty("Client", "connection", "MODEL_REFERENCE_DATA_ROOT", null);
        ownerBuilder.AddOrUpdateProperty("Version", "taggedValue", "1.0", null);
        ownerBuilder.AddOrUpdateProperty("Version", "attribute", "1.0", null);
        ownerBuilder.AddOrUpdateProperty("Version", "property", "1.0", null);
        ownerBuilder.AddOrUpdateProperty("Name", "taggedValue", "", null);
        ownerBuilder.AddOrUpdateProperty("Name", "attribute", "", null);
        ownerBuilder.AddOrUpdateProperty("Parent", "property", "WHOLE_MODEL", null);
        var owner = ownerBuilder.ToIntermediateObject();
        _elements.Add(owner);
        _referenceData = owner;
        // Only IIntermediateObject entries are taken, and at this point the list holds just the
        // owner, so the set contains its single identifier.
        _identifiers = new HashSet<Identifier>(Elements.OfType<IIntermediateObject>()
            .Select(element => element.Identifier));
    }
}

public static class XmiGroupNamesExtension
{
    /// <summary>
    /// Returns the enum member name unchanged, for example realizes, so callers get the lowercase
    /// member names as group names.
    /// </summary>
    public static string ToStringFast(this ReferenceData.XmiGroupNames groupName) => groupName.ToString();
}
