/*
 * Two-way mapping between Branch and DiffAndMergeVersion, pairing Base, A, B and Output with Base,
 * BranchA, BranchB and Output; for these four values each direction inverts the other, so
 * Branch.A.ToDiffAndMergeVersion().ToBranch() returns Branch.A.
 */
using System;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.DataContracts.Models.Database
{
    public static class DiffAndMergeVersionHelper
    {
        public static DiffAndMergeVersion ToDiffAndMergeVersion(this Branch version)
        {
            switch (version)
            {
                case Branch.Base:
                    return DiffAndMergeVersion.Base;
                case Branch.A:
                    return DiffAndMergeVersion.BranchA;
                case Branch.B:
                    return DiffAndMergeVersion.BranchB;
                case Branch.Output:
                    return DiffAndMergeVersion.Output;
                default:
                    // An unmapped value throws ArgumentException whose message is the parameter
                    // name, not the value.
                    throw new ArgumentException(nameof(version));
            }
        }

        public static Branch ToBranch(this DiffAndMergeVersion version)
        {
            switch (version)
            {
                case DiffAndMergeVersion.Base:
                    return Branch.Base;
                case DiffAndMergeVersion.BranchA:
                    return Branch.A;
                case DiffAndMergeVersion.BranchB:
                    return Branch.B;
                case DiffAndMergeVersion.Output:
                    return Branch.Output;
                default:
                    // Same rule in this direction: only the four mapped versions convert.
                    throw new ArgumentException(nameof(version));
            }
        }
    }
}
