using System;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    /// <summary />
    public interface IAsyncContext
    {
        /// <summary />
        bool IsCompleted { get; }

        /// <summary />
        DiffAndMergeProgress? LastProgress { get; }

        /// <summary />
        bool IsCanceled { get; }

        /// <summary />
        long ElementCount { get; set; }

        /// <summary />
        long ElementsHandled { get; set; }

        /// <summary />
        string CurrentInfo { get; set; }


        /// <summary />
        DiffAndMergeProgress ReportProgress(IProgress<DiffAndMergeProgress> progress, bool isCompleted = false,
            bool isCancelled = false, bool hasError = false);
    }
}
