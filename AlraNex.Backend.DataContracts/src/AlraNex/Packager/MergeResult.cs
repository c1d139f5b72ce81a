/*
 * Outcome codes that the packager's Merge callback returns, with fixed numeric values so they
 * serialize stably.
 */
using System;

namespace AlraNex.Packager
{
    /// <summary>
    /// Merge outcomes
    /// </summary>
    [Serializable]
    public enum MergeResult
    {
        /// <summary>
        /// Zero is also the value of any MergeResult left unassigned.
        /// </summary>
        NothingToMerge = 0,
        MergeSucceeded = 1,
        MergeFailed = 2,
    }
}
