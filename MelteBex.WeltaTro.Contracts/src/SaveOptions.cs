/*
 * Carries cancellation and a progress callback for a save, and tags each report with its
 * connection string.
 */
using System;
using System.Threading;

namespace MelteBex.WeltaTro.Contracts;

public class SaveOptions
{
    private static readonly SaveOptions DefaultSaveOptions;

    public CancellationToken CancellationToken { get; set; } = CancellationToken.None;
    
    public SaveProgressHandler? OnSaveProgress { get; set; }
    
    static SaveOptions()
    {
        DefaultSaveOptions = new SaveOptions
        {
            OnSaveProgress = delegate { }
        };
    }
    
    /// <summary>
    /// Default is one shared static instance, so setting its properties changes them for every
    /// caller of Default.
    /// </summary>
    public static SaveOptions Default => DefaultSaveOptions;

    public void ReportProgress(string connectionString, long currentProgress, long totalSteps)
    {
        // Cancellation is checked before reporting, and the reported total is raised to at least
        // the current progress.
        CancellationToken.ThrowIfCancellationRequested();
        // OnSaveProgress may be unset; only Default sets a no-op handler.
        OnSaveProgress?.Invoke(connectionString, currentProgress, Math.Max(currentProgress, totalSteps));
    }
}
