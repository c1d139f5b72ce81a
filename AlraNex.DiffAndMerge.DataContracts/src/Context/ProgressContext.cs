/*
 * Base for contexts that track progress. Callers set ElementCount, advance ElementsHandled and
 * CurrentInfo, and call ReportProgress, which passes a DiffAndMergeProgress to the IProgress on
 * the first call, on completion, on cancel, or once handled elements have grown by about one
 * percent. Information entries go into a synchronized collection.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections.Immutable;

using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    public abstract class ProgressContext : IAsyncContext
    {
        public CancellationToken CancellationToken { get; set; }
        public DiffAndMergeProgress LastProgress { get; internal set; }
        public bool IsCompleted { get; set; }
        public bool IsCanceled { get; internal set; }
        private long elementCount;
        public long ElementCount { get => elementCount; set
            {
                // Step is one hundredth of the count, at least 1: 250 elements give 2, 50 give 1.
                // If ElementCount is never set the step stays 0 and every call reports.
                divisorForPeriodicUpdates = Math.Max(1, value / 100);
                elementCount = value; 
            } }
        private long divisorForPeriodicUpdates;
        public long ElementsHandled { get; set; }
        public string CurrentInfo { get; set; }
        public ICollection<InformationEntry> InformationBackend { get; private set; }

        protected ProgressContext()
        {
            InformationBackend = new System.Collections.Generic.SynchronizedCollection<InformationEntry>();

            this.CancellationToken = CancellationToken.None;
        }

        public DiffAndMergeProgress ReportProgress(IProgress<DiffAndMergeProgress> progress,
                   bool isCompleted = false, bool isCancelled = false, bool hasError = false)
        {
            // An error ends the run, so it is reported as completed.
            if (hasError)
                isCompleted = true;
            IsCompleted = isCompleted;

            if (isCancelled)
            {
                IsCanceled = true;
                // At least 1 so the canceled report shows handled equal to total even with no
                // count set.
                var itemCount = Math.Max(ElementCount, 1);
                LastProgress = new DiffAndMergeProgress(itemCount, itemCount, true, "Canceled", hasError: true);
                progress.Report(LastProgress);
                return LastProgress;
            }

            if (isCompleted
                || LastProgress == null
                || LastProgress.ItemsHandled + divisorForPeriodicUpdates <= ElementsHandled)
            {
                LastProgress = new DiffAndMergeProgress(isCompleted ? ElementCount : ElementsHandled, ElementCount, isCompleted, CurrentInfo, hasError);
                progress.Report(LastProgress);
            }
            return LastProgress;
        }
    }
}
