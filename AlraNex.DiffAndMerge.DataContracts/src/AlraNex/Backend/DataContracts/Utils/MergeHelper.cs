using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.DataContracts.Utils
{
    /// <summary>
    /// Provides utility methods for merge-related operations in the application.
    /// </summary>
    /// <remarks>The MergeHelper class contains static methods used to determine the visibility of merge
    /// buttons and to evaluate merge conditions based on merge entries and the target branch.</remarks>
    public static class MergeHelper
    {
        /// <summary>
        /// Determines whether the merge button should be visible for the specified merge entry and target branch.
        /// </summary>
        /// <param name="mergeEntry">The merge entry to evaluate for merge button visibility.</param>
        /// <param name="branch">The branch to which the merge would be applied.</param>
        /// <returns>true if the merge button should be shown; otherwise, false.</returns>
        public static bool IsMergeButtonVisible(MergeEntry mergeEntry, Branch branch)
        {
            // The override check uses the merge state that CorrespondingUsage gives for the other
            // branch, so an override pointing at either side can show the button.
            return IsMergingNeededAndMergingToBranch(mergeEntry, branch) || HasUserSupplied(mergeEntry) || HasLeftorRightorOtherUserOverride(mergeEntry, branch.Other().CorrespondingUsage());
        }

        /// <summary>
        /// Determines whether merging is needed for the specified element and whether the merge would be accepted
        /// into the given branch.
        /// </summary>
        /// <param name="mergeEntry">The merge entry representing the changes being considered for merging.</param>
        /// <param name="branch">The branch that would be updated if the merge is performed.</param>
        /// <returns>true if merging is required between the other branch and the specified branch and the merge would be
        /// applied to the specified branch; otherwise, false.</returns>
        private static bool IsMergingNeededAndMergingToBranch(MergeEntry mergeEntry, Branch branch)
        {
            // GetGlobalMergeInfo lets an explicit UseA, UseB, UseBase or UseBoth override on the
            // entry win over the computed MergeInfo. The entry must not be null, because
            // ModifiedBranches is read next.
            var otherMergeState = mergeEntry.GetGlobalMergeInfo();
            // At least one bit of Branch.Both must be set. Conflicted, UseBase and UseBoth always
            // qualify. Any other state qualifies only if it is the state for the other branch,
            // i.e. the merge flows into the given branch.
            return (mergeEntry.ModifiedBranches & Branch.Both) != 0 && (otherMergeState == MergeState.Conflicted || otherMergeState == MergeState.UseBase || otherMergeState == MergeState.UseBoth || otherMergeState == BranchExtension.CorrespondingUsage(BranchExtension.Other(branch)));
        }
        
        /// <summary>
        /// Determines whether any property merge entries have been overridden to the specified user supplied merge
        /// state.
        /// </summary>
        /// <param name="mergeEntry">The merge entry containing property merge entries to evaluate for user override status.</param>
        /// <param name="mergeState">The merge state to compare against the user override value of each property merge entry.</param>
        /// <returns>true if at least one property merge entry in the specified mergeEntry has a UserOverride equal to
        /// mergeState; otherwise, false.</returns>
        private static bool HasLeftorRightorOtherUserOverride(MergeEntry mergeEntry, MergeState mergeState)
        {
            // Only property-level overrides are checked; the entry's own UserOverride is ignored
            // here. An empty PropertyMergeEntries gives false.
            return mergeEntry.PropertyMergeEntries.Values.Where(propertyMergeEntry => propertyMergeEntry.UserOverride == mergeState).Any();
        }

        /// <summary>
        /// Determines whether any property merge entry in the specified merge entry has a user-supplied merge state.
        /// </summary>
        /// <param name="mergeEntry">The merge entry to evaluate for user-supplied merge state.</param>
        /// <returns>true if at least one property merge entry in the specified merge entry is user-supplied; otherwise, false.</returns>
        private static bool HasUserSupplied(MergeEntry mergeEntry)
        {
            // An empty PropertyMergeEntries gives false, so an entry without properties never
            // counts as user supplied.
            return mergeEntry.PropertyMergeEntries.Values.Where(propertyMergeEntry => propertyMergeEntry.ResultingMergeState == MergeState.UserSupplied).Any();
        }
    }
}
