using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.ModelViews;

namespace AlraNex.DiffAndMerge.DataContracts;

/// <summary>
/// Questions about the view filter of a model (<see cref="ModelData.ViewFilter"/>).
/// </summary>
public static class FilterViewService
{
    /// <summary>
    /// True when the element is one the filter lists: a white-listed root of the view, whose owner
    /// lies outside it, or an excluded element. An unfiltered model (no filter) filters nothing out.
    /// </summary>
    public static bool IsIdentifierFilteredOut(ViewFilter viewFilter, Identifier identifier) =>
        viewFilter != null && identifier != null && viewFilter.ElementIds.Contains(identifier);
}
