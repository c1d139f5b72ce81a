/*
 * Classifies DiffState values and turns them into short readable labels. A state counts as
 * existential when it carries the New bit or passes the non-existence test, which asks IsOneOf
 * about Nonexistence and Removed. The branch helpers look up the A and B entries of a
 * TinyKeyValueList and apply that test to each, checking A first. FormatDiffState builds a label
 * for a pair of states from FormatDiffStateString, which rewrites the enum's text.
 */
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.DataContracts.Utils
{
    public static class DiffHelper
    {
        public static bool IsExistentialDiffState(DiffState diffState)
        {
            // Tests the New bit directly with a mask instead of going through IsOneOf.
            return (diffState & DiffState.New) > 0 || IsNonExistentialDiffState(diffState);
        }

        public static bool IsNonExistentialDiffState(DiffState diffState)
        {
            return diffState.IsOneOf(DiffState.Nonexistence | DiffState.Removed);
        }

        public static bool IsChangingDiffState(DiffState diffState)
        {
            return diffState.IsOneOf(
                DiffState.Nonexistence |
                DiffState.Removed |
                DiffState.Modified |
                DiffState.Moved |
                DiffState.New
            );
        }

        public static bool AtLeastOneBranchNonExistent(TinyKeyValueList<DiffState> diffStates)
        {
            return IsNonExistentialDiffState(diffStates[Branch.A])
                   || IsNonExistentialDiffState(diffStates[Branch.B]);
        }

        /// <summary>
        /// A is returned when both branches are non-existent. Branch.None means neither is.
        /// </summary>
        public static Branch GetFirstNonExistentBranch(TinyKeyValueList<DiffState> diffStates)
        {
            if (IsNonExistentialDiffState(diffStates[Branch.A])) return Branch.A;

            return IsNonExistentialDiffState(diffStates[Branch.B]) ? Branch.B : Branch.None;
        }

        public static string FormatDiffState(DiffState branchADiffState, DiffState branchBDiffState)
        {
            var formattedBranchADiffState = FormatDiffStateString(branchADiffState);
            var formattedBranchBDiffState = FormatDiffStateString(branchBDiffState);
            const string branchA = "A";
            const string branchB = "B";

            // Equal labels collapse into one phrase; for example, two Modified states give
            // "Modified in both".
            if (formattedBranchADiffState == formattedBranchBDiffState)
            {
                return $"{formattedBranchADiffState} in both";
            }

            // When one side does not exist, only the other side's state is reported, named after
            // that other branch.
            if (formattedBranchADiffState == NonExistenceString)
            {
                return $"{formattedBranchBDiffState} in {branchB}";
            }

            if (formattedBranchBDiffState == NonExistenceString)
            {
                return $"{formattedBranchADiffState} in {branchA}";
            }

            // An Unmodified side is dropped the same way, so Unmodified in A and Moved in B gives
            // "Moved in B".
            if (formattedBranchADiffState == "Unmodified")
            {
                return $"{formattedBranchBDiffState} in {branchB}";
            }

            if (formattedBranchBDiffState == "Unmodified")
            {
                return $"{formattedBranchADiffState} in {branchA}";
            }

            // Reached only when both sides differ and neither is missing or unmodified, e.g.
            // "Modified in A, New in B".
            return $"{formattedBranchADiffState} in {branchA}, {formattedBranchBDiffState} in {branchB}";
        }

        public static string FormatDiffStateString(DiffState diffState)
        {
            return FormatDiffStateString(diffState.ToString());
        }

        public static string FormatDiffStateString(string diffState)
        {
            // Removing "Unmodified, " only affects text where another name follows Unmodified, so
            // "Unmodified, Moved" becomes "Moved". A lone "Unmodified" stays as it is, which the
            // Unmodified checks in FormatDiffState depend on.
            return diffState.Replace("Unmodified, ", "")
                            .Replace("SubElementModified", "Child modified")
                            .Replace("Nonexistence", NonExistenceString);
        }

        private static readonly string NonExistenceString = "Doesn't Exist";
    }
}
