using AlraNex.Configuration.Shared;
using MelteBex.Components.Licensing.RLM;
using Microsoft.Extensions.Logging;

namespace AlraNex.Configuration.Desktop;

/// <summary>
/// Static configuration for applications running in windows/desktop-like equivalent environments.
/// Contains a more thorough configuration, as opposed to applications running in batch- or container-only environments.
/// </summary>
public class DesktopConfiguration
{
    private static ILogger<DesktopConfiguration> Logger { get; set; }
    
    /// <summary>
    /// Creates an ILogger instance. Can only be done once, so that we may track the exact logger in use.
    /// </summary>
    public static void InitializeLogger(ILoggerFactory loggerFactory)
    {
        // Only the first factory is used; later calls keep the existing logger, even if given a
        // different factory.
        Logger ??= loggerFactory.CreateLogger<DesktopConfiguration>();
    }
    
    /// <summary>
    /// Represents file names used by desktop applications.
    /// </summary>
    public static class DesktopFileNames
    {
        /// <summary>
        /// The default name for the merged result file (e.g., "merged.qeax").
        /// </summary>
        public static readonly string OutputFile = "merged" + DesktopConstants.DEFAULT_MODEL_EXTENSION;
    }
    
    /// <summary>
    /// These fields are built once, when this class is first used, with whatever Logger holds at
    /// that moment; call InitializeLogger before then or the paths are combined without a logger.
    /// </summary>
    public static class DesktopPaths
    {
        public static readonly string LicenseDirectoryPathDesktop = PathManager.Combine(Logger, 
            [
                SharedConfiguration.Paths.ApplicationData,
                "ExampleVendor",
                "AlraNex",
                "Licenses",
            ]
        );
        public static readonly string LogFilePathRLMDesktop = PathManager.Combine(Logger, 
            [
                SharedConfiguration.Paths.LogFileBasePath,
                "AlraNex_RLM_Diagnostics.log"
            ]
        );
        public static readonly string LogFilePathDesktop = PathManager.Combine(Logger,
            [
                SharedConfiguration.Paths.LogFileBasePath,
                "alranex.log"
            ]
        );
    }

    public static class Licensing
    {
        /// <summary>
        /// Reading any member here first initializes DesktopPaths, so the same logger ordering
        /// applies to licensing.
        /// </summary>
        public static readonly LicenseControllerSettings LicenseSettingsDesktop = new() // use not adaptSource constructor for exiting lic dir
        {
            AllowDemo = true,
            CopyLicensesOnFirstRun = true,
            DemoMaxDays = 30,
            DemoVersion = "4.0",
            LicensePath = DesktopPaths.LicenseDirectoryPathDesktop,
            LogFilePathRLM = DesktopPaths.LogFilePathRLMDesktop,
            ProductName = "alranex3",
            ProductVersion = LicensingConstants.PRODUCT_VERSION, 
        };
    }
}
