/*
 * Holds fixed web-host settings: relative output, log and license paths, a licensing settings
 * object built from them, and one-time logger setup.
 */
using Microsoft.Extensions.Logging;
using MelteBex.Components.Licensing.RLM;
using AlraNex.Configuration.Shared;

namespace AlraNex.Configuration.Web;

public class WebConfiguration
{
    private static ILogger<WebConfiguration>? Logger { get; set; }

    public static void InitializeLogger(ILoggerFactory loggerFactory)
    {
        // Only the first call creates the logger; later calls keep it and ignore their factory.
        Logger ??= loggerFactory.CreateLogger<WebConfiguration>();
    }

    public static class Paths
    {
        /// <summary>
        /// These relative paths resolve against the process's current working directory.
        /// </summary>
        public static readonly string MergeOutputDirectoryPathWeb = "./output";
        public static readonly string LogFilePathRLMWeb = "./logs/AlraNex_RLM_Diagnostics.log";
        public static readonly string LogDirectoryPathWeb = "./logs";
        public static readonly string LicenseDirectoryPathWeb = "./licenses";
    }
    
    public static class Licensing
    {
        /// <summary>
        /// Built once, on first use of Licensing, from the Paths values, so license and log
        /// locations match them.
        /// </summary>
        public static readonly LicenseControllerSettings LicenseSettingsWeb = new LicenseControllerSettings
        {
            AllowDemo = false,
            CopyLicensesOnFirstRun = false,
            DemoMaxDays = 30,
            DemoVersion = "4.0",
            LicensePath = Paths.LicenseDirectoryPathWeb,
            LogFilePathRLM = Paths.LogFilePathRLMWeb,
            ProductName = "alranex3",
            ProductVersion = LicensingConstants.PRODUCT_VERSION,
            RoamMaxDays = null,
            AllowRoaming = false,
        };
    }
}
