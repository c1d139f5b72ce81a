/*
 * Tracks the progress of a long diff or merge run and throttles how often it is pushed to an
 * IProgress sink. Workers set ElementCount first, then raise ElementsHandled and call
 * ReportProgress. Setting ElementCount fixes the reporting step at one percent of the total.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    /// <inheritdoc />
    public abstract class ProgressContext : IAsyncContext
    {
        private long _itemCount;
        private long _itemsHandled;
        private string _currentInfo;

        /// <summary />
        public CancellationToken CancellationToken { get; set; }

        /// <inheritdoc />
        public DiffAndMergeProgress? LastProgress { get; internal set; }

        /// <inheritdoc />
        public bool IsCompleted { get; set; }

        /// <inheritdoc />
        public bool IsCanceled { get; internal set; }

        /// <inheritdoc />
        public long ElementCount
        {
            get => _itemCount;
            set
            {
                // For example, 5000 elements give a step of 50, while 50 elements give 0, which is
                // raised to 1. Before this is set the step is 0, so every call where
                // ElementsHandled has not dropped reports.
                _progressReportRateLimit = Math.Max(1, value / 100);
                _itemCount = value;
            }
        }

        private long _progressReportRateLimit;

        /// <inheritdoc />
        public long ElementsHandled
        {
            get => _itemsHandled;
            set => _itemsHandled = value;
        }

        /// <inheritdoc />
        public string CurrentInfo
        {
            get => _currentInfo;
            set => _currentInfo = value;
        }

        /// <summary />
        public ICollection<InformationEntry> InformationBackend { get; private set; }

        /// <summary />
        protected ProgressContext()
        {
            // Synchronized, so information entries may be added from several threads.
            InformationBackend = new SynchronizedCollection<InformationEntry>();
            CancellationToken = CancellationToken.None;
        }

        /// <inheritdoc />
        public DiffAndMergeProgress ReportProgress(IProgress<DiffAndMergeProgress> progress,
            bool isCompleted = false, bool isCancelled = false,
            bool hasError = false)
        {
            if (hasError)
                isCompleted = true;
            IsCompleted = isCompleted;
            if (isCancelled)
            {
                IsCanceled = true;
                // Clamped to at least 1, so a cancel with no elements still reports handled equal
                // to a nonzero total.
                var itemCount = Math.Max(ElementCount, 1L);
                LastProgress =
                    new DiffAndMergeProgress(itemCount, itemCount, true, "Canceled", true);
                progress.Report(LastProgress);
            }
            else if (isCompleted || LastProgress == null ||
                     LastProgress.ItemsHandled + _progressReportRateLimit <= ElementsHandled)
            {
                // Reports on completion, on the first call, or once ElementsHandled has moved at
                // least one step past the last report; completion reports ElementCount as handled.
                // Every path leaves LastProgress set, so the return value is never null.
                LastProgress = new DiffAndMergeProgress(isCompleted ? ElementCount : ElementsHandled,
                    ElementCount,
                    isCompleted, CurrentInfo, hasError);
                progress.Report(LastProgress);
            }

            return LastProgress;
        }
    }
}
