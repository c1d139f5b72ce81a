/*
 * Converts between Branch and MergeState and names branches. ToMergeState and CorrespondingUsage
 * map the same five single values, and differ only for other values, where the first throws and
 * the second returns Unknown.
 */
using System;
using System.Runtime.CompilerServices;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.DiffAndMerge.DataContracts.Model.Branches
{
    public static class BranchExtension
    {
        public static MergeState ToMergeState(this Branch branch)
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
                case Branch.None:
                    return MergeState.Unknown;
            }

            // Reached by any combined or other value, such as Base|A or Merged.
            throw new SwitchExpressionException(branch);
        }

        /// <summary>
        /// Swaps A and B; any other value, including Both and None, is returned unchanged.
        /// </summary>
        public static Branch Other(this Branch branch)
        {
            switch (branch)
            {
                case Branch.A:
                    return Branch.B;
                case Branch.B:
                    return Branch.A;
            }

            return branch;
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
                    return MergeState.Unknown;
            }
        }

        /// <summary>
        /// Reverses the mapping above; UserSupplied, Conflicted, UseAB, UseBA and Unknown all give
        /// None.
        /// </summary>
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

        /// <summary>
        /// Uses Enum.ToString, so a named value gives its name, such as Both, and an unnamed
        /// combination gives a comma list, such as "Base, A".
        /// </summary>
        public static string GetName(this Branch branch)
        {
            return (branch.ToString());
        }
        public static string GetNameLowercase(this Branch branch)
        {
            return (branch.GetName().ToLower());
        }
    }
}
