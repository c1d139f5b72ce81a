/*
 * Contract for work that reports progress: total and handled counts, a status text, completion and
 * cancel flags, and ReportProgress, which returns the last progress reported.
 */
using System;

using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    public interface IAsyncContext
    {
        bool IsCompleted { get; }
        DiffAndMergeProgress LastProgress { get; }

        bool IsCanceled { get; }
        long ElementCount { get; set; }
        long ElementsHandled { get; set; }
        string CurrentInfo { get; set; }

        DiffAndMergeProgress ReportProgress(IProgress<DiffAndMergeProgress> progress,
                   bool isCompleted = false, bool isCancelled = false, bool hasError = false);
    }
}
