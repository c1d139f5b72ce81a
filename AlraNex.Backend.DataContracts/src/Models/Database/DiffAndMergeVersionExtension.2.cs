/*
 * Turns a version value into the short label shown to users: Output, A, B or Base.
 */
using System;

namespace AlraNex.Backend.DataContracts.Models.Database
{
    /// <summary>
    ///     Class DiffAndMergeVersionExtension.
    /// </summary>
    public static class DiffAndMergeVersionExtension
    {
        #region Public Methods and Operators

        /// <summary>
        ///     convert version to human readable string
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns>System.String.</returns>
        public static string ToReadableVersion(this DiffAndMergeVersion version)
        {
            switch (version)
            {
                case DiffAndMergeVersion.Output:
                    return "Output";
                // The two branches shorten to single letters, while Base and Output keep their
                // full names.
                case DiffAndMergeVersion.BranchB:
                    return "B";
                case DiffAndMergeVersion.BranchA:
                    return "A";
                case DiffAndMergeVersion.Base:
                    return "Base";
            }

            // Any other value, such as one cast from an undefined number, leaves the switch and
            // yields an empty string instead of an exception.
            return "";
        }

        #endregion
    }
}
