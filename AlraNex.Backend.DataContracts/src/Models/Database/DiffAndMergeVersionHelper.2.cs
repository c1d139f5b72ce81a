/*
 * Converts between Branch and DiffAndMergeVersion in both directions, mapping each of the four
 * members to the member of the same name. Each method undoes the other for these four, so
 * Branch.BranchA becomes DiffAndMergeVersion.BranchA and converts back to Branch.BranchA. Values
 * without a case throw rather than fall back to a default, unlike the readable-label extension,
 * which returns an empty string.
 */
using System;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.Database
{
    public static class DiffAndMergeVersionHelper
    {
        #region Public Methods and Operators

        /// <summary>
        ///     To the diff and merge version.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns>Version.</returns>
        /// <exception cref="System.ArgumentException">version</exception>
        public static DiffAndMergeVersion ToDiffAndMergeVersion(this Branch version)
        {
            switch (version)
            {
                case Branch.Base:
                    return DiffAndMergeVersion.Base;
                case Branch.BranchA:
                    return DiffAndMergeVersion.BranchA;
                case Branch.BranchB:
                    return DiffAndMergeVersion.BranchB;
                case Branch.Output:
                    return DiffAndMergeVersion.Output;
                default:
                    // A Branch outside the four named members, for example one cast from an
                    // undefined number, raises ArgumentException whose message is the text
                    // "version".
                    throw new ArgumentException(nameof(version));
            }
        }

        /// <summary>
        ///     To the branch.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns>Branch.</returns>
        /// <exception cref="System.ArgumentException">version</exception>
        public static Branch ToBranch(this DiffAndMergeVersion version)
        {
            switch (version)
            {
                case DiffAndMergeVersion.Base:
                    return Branch.Base;
                case DiffAndMergeVersion.BranchA:
                    return Branch.BranchA;
                case DiffAndMergeVersion.BranchB:
                    return Branch.BranchB;
                case DiffAndMergeVersion.Output:
                    return Branch.Output;
                default:
                    // Undefined versions throw in the same way, so neither direction silently
                    // yields a wrong member.
                    throw new ArgumentException(nameof(version));
            }
        }

        #endregion
    }
}
