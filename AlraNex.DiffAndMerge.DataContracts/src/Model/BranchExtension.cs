/*
 * Extension methods that translate between Branch and MergeState: one swaps A and B, and two map a
 * branch to the merge state that uses it and back again. Values with no case of their own fall
 * through to a default instead of throwing.
 */
namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    public static class BranchExtension
    {
        public static Branch Other(this Branch branch)
        {
            switch (branch)
            {
                case Branch.A:
                    return Branch.B;
                case Branch.B:
                    return Branch.A;
                default:
                    // Base, Both, None or any other value has no opposite and comes back
                    // unchanged.
                    return branch;
            }
        }

        public static MergeState CorrespondingUsage(this Branch branch)
        {
            switch (branch)
            {
                case Branch.A:
                    return MergeState.UseA;
                case Branch.B:
                    return MergeState.UseB;
                case Branch.Both:
                    return MergeState.UseBoth;
                case Branch.Base:
                    return MergeState.UseBase;
                default:
                    // Values with no case here map to Unknown, and CorrespondingBranch maps
                    // unmatched states to None. So the two methods round-trip only for A, B, Both
                    // and Base.
                    return MergeState.Unknown;
            }
        }

        public static Branch CorrespondingBranch(this MergeState mergeState)
        {
            switch (mergeState)
            {
                case MergeState.UseA:
                    return Branch.A;
                case MergeState.UseB:
                    return Branch.B;
                case MergeState.UseBoth:
                    return Branch.Both;
                case MergeState.UseBase:
                    return Branch.Base;
                default:
                    return Branch.None;
            }
        }
    }
}
