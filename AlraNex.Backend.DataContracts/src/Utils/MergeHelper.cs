using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Utils;

namespace AlraNex.Backend.DataContracts.Utils;

/// <summary>
/// Common helper functions used in merge algorithm
/// </summary>
public static class MergeHelper
{
    /// <summary>
    /// Check, if at least one of the two branches has modified the given node.
    /// </summary>
    /// <param name="mergeEntry">The merge node.</param>
    /// <param name="branch">The branch.</param>
    /// <returns>True, if at least one of the two branches has modified the given node</returns>
    public static bool AtLeastOneBranchModified(MergeEntry mergeEntry, Branch branch)
    {
        // Requires at least one branch flag, and a global state that is in sync, in conflict, or
        // matches the other branch's usage.
        var globalMergeInfo = mergeEntry.GlobalMergeInfo();
        return (mergeEntry.ModifiedBranches & BranchExtension.Both) != 0
               && (globalMergeInfo == MergeState.InSync || globalMergeInfo == MergeState.InConflict ||
                   globalMergeInfo == branch.Other().CorrespondingUsage());
    }

    /// <summary>
    /// Check, if there is at least one property with an user-defined override for the given merge state.
    /// </summary>
    /// <param name="mergeEntry">The merge node.</param>
    /// <returns>True, if there is at least one property with an user-defined override for the given merge state.</returns>
    public static bool HasAnyPropertyWithOverrideFor(MergeEntry mergeEntry, MergeState mergeState)
    {
        // Any() on an empty property collection gives false.
        return mergeEntry.PropertyMergeEntries.Values.Where(propMerge => propMerge.UserOverride == mergeState).Any();
    }

    /// <summary>
    /// Check, if there is at least one property with any user-defined override.
    /// </summary>
    /// <param name="mergeEntry">The merge node.</param>
    /// <returns>True, if there is at least one property with any user-defined override.</returns>
    public static bool HasAnyPropertyWithUserSuppliedValue(MergeEntry mergeEntry)
    {
        return mergeEntry.PropertyMergeEntries.Values.Where(
            propMerge => propMerge.ResultingMergeState == MergeState.UserSupplied).Any();
    }

    /// <summary>
    /// Check, if the Merge button should be visible.
    /// </summary>
    /// <param name="mergeEntry">The merge action. Cannot be null.</param>
    /// <param name="branch">The branch. Cannot be null.</param>
    /// <returns>True, if the Merge button should be visible.</returns>
    public static bool IsMergeButtonVisible(MergeEntry mergeEntry, Branch branch)
    {
        // Visible when either branch modified the entry, any property holds a user-supplied value,
        // or any property is overridden toward the other branch.
        return AtLeastOneBranchModified(mergeEntry, branch) || HasAnyPropertyWithUserSuppliedValue(mergeEntry)
                                                            || HasAnyPropertyWithOverrideFor(mergeEntry, branch.Other().CorrespondingUsage());
    }
}
