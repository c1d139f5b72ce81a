using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace AlraNex.DiffAndMerge.DataContracts;

/// <summary>
/// Helper for everything path related
/// </summary>
public static class PathHelper
{
    /// <summary>
    /// Gets the guid path for an element, e.g. /ABC/123/456/789
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="modelData">The model data whose filtered view is used to find the owners.</param>
    /// <returns>System.String.</returns>
    public static string GetGuidPath(IModelObject element, ModelData modelData)
    {
        // A null element gives an empty string. For element C owned by B owned by A, the owners
        // come out as C, B, A and are reversed into "/A/B/C".
        return element == null ? "" : "/" + string.Join("/", GetOwners((Identifier)element.Identifier.Id, modelData).Reverse());
    }

    /// <summary>
    /// Gets the name path for an element, e.g. /Model/Package/Class (names read through the model's facade).
    /// </summary>
    public static string GetNamePath(IModelObject element, ModelData modelData)
    {
        return element == null ? "" : "/" + string.Join("/", GetOwners((Identifier)element.Identifier.Id, modelData).Reverse()
            .Select(id => modelData.WeltaTroFacade.GetModelObject(id).GetSafeName()));
    }

    /// <summary>
    /// Gets the owners of an element to create a path to an element
    /// </summary>
    static IEnumerable<Identifier> GetOwners(Identifier id, ModelData modelData)
    {
        Identifier current = id;
        // Lazy walk, starting with the element itself. Owners are resolved through the filtered
        // view, and the walk stops at the first null owner.
        while (current != null)
        {
            yield return current;
            current = ((IModelReader)modelData.FilteredView).GetOwner(current);
        }
    }
}
