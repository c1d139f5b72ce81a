/*
 * Lists merge outcomes, with NothingToMerge as zero and the next three numbered 1 to 3; the later
 * aliases reuse those values and compare equal to them.
 */
namespace AlraNex.DiffAndMerge.DataContracts
{
    public enum MergeResult
    {
        /// <summary>
        /// 0, the default of an unset result.
        /// </summary>
        NothingToMerge = 0x00,
        MergeSucceeded,
        MergeFailed,
        Aborted,
        Success = MergeSucceeded,
        Successful = MergeSucceeded,
        Merge_done = MergeSucceeded,
        Failure = MergeFailed,
        Error = MergeFailed,
        Fatal = MergeFailed,
        Abort = Aborted
    }
}
