/*
 * Carries cancellation and throttled read progress, and can chain one read's progress after
 * another's.
 */
using System;
using System.Threading;

namespace MelteBex.WeltaTro.Contracts;

public class ReadOptions
{
    /// <summary>
    /// Returns a fresh instance on each call, so changing it affects no other caller.
    /// </summary>
    public static ReadOptions Default => new ReadOptions();
    
    public bool BareMode { get; set; } = false;

    
    public CancellationToken CancellationToken { get; set; } = CancellationToken.None;
    
    public bool ThrowOnProgressIfCancellationRequested { get; set; } = true;
    
    public ReadProgressHandler? OnReadProgress { get; set; } = delegate { };
    
    private long StartPositionFactor { get; set; }

    public void ReportProgress(long currentProgress, long totalSteps)
    {
        if (ThrowOnProgressIfCancellationRequested) CancellationToken.ThrowIfCancellationRequested();

        // Reports only when offset plus progress is a multiple of 1000; for example, offset 5000
        // and progress 2000 reports 7000.
        if ((StartPositionFactor + currentProgress) % 1000 == 0)
        {
            OnReadProgress(StartPositionFactor + currentProgress,
                StartPositionFactor + Math.Max(currentProgress, totalSteps));
        }
    }

    /// <summary>
    /// Forwards this instance's reports to the other options, offset by firstTotalSteps, so
    /// counting continues after the first read.
    /// </summary>
    public void CombineWith(ReadOptions options, long firstTotalSteps)
    {
        StartPositionFactor = firstTotalSteps;
        OnReadProgress = options.ReportProgress;
    }
}
