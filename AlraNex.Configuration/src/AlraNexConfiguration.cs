using Microsoft.Extensions.Logging;
using System.Runtime.InteropServices;

namespace AlraNex.Configuration
{
    /// <summary>
    /// This class defines constant values which AlraNex uses. Use only fields in here, do not add methods, as that may not be properly handled on build for the VSTO addin.
    /// To keep the constants accessible and maintainable, use nested classes to group similiar constants instead of using multiple distinct configuration layers.
    /// Keep in mind that constants only get evaluated at compile time. When referencing a project which depends on the constants of this project, a recompilation of both projects is needed.
    /// </summary>
    // Note: All static fields must be public, so RefreshConfigurationResult can access them.
    public class AlraNexConfiguration
    {
        /// <summary>
        /// The logger stays null until InitializeLogger runs. Every logging call in this file uses
        /// ?., so anything logged before then is dropped without an error.
        /// </summary>
        private static Microsoft.Extensions.Logging.ILogger<AlraNexConfiguration>? _logger;
        private static Microsoft.Extensions.Logging.ILogger<AlraNexConfiguration>? logger { get => _logger; set => _logger = value; }

        /// <summary>
        /// Initializes logging.
        /// </summary>
        /// <param name="loggerFactory">Logger factory performing the logging. Obtained from static container.</param>
        public static void InitializeLogger(ILoggerFactory loggerFactory)
        {
            // Only the first factory is used. Later calls leave the existing logger in place.
            if (logger == null)
                logger = loggerFactory.CreateLogger<AlraNexConfiguration>();
        }
        public AlraNexConfiguration() { }
        /// <summary>
        /// MaxLengthAlias, LargeValueSizeLimit and ItemsPerImpactedPage are compile-time constants.
        /// Referencing assemblies keep the old value until they are rebuilt.
        /// </summary>
        public const int MaxLengthAlias = 10;
        public const int LargeValueSizeLimit = 11000;
        public const int ItemsPerImpactedPage = 50;

        public static class FileNames
        {
            /// <summary>
            /// Built at runtime from the platform-dependent model extension, so it is "merged.eapx"
            /// on Windows and "merged.qeax" elsewhere.
            /// </summary>
            public static readonly string OutputFile = "merged" + AlraNexConstants.DEFAULT_MODEL_EXTENSION;
            /// <summary>
            /// Entries keep the "*." prefix so they can be used directly as file search patterns.
            /// The comparer ignores case, so "*.QEA" counts as present. Non-Windows platforms
            /// accept only the two qea formats.
            /// </summary>
            public static readonly HashSet<string> SupportedExtensions = RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
                ? new HashSet<string>(StringComparer.InvariantCultureIgnoreCase) { "*.eap", "*.eapx", "*.qea", "*.qeax" }
                : new HashSet<string>(StringComparer.InvariantCultureIgnoreCase) { "*.qeax", "*.qea" };
        }

        /// <summary>
        /// Paths used by AlraNex
        /// </summary>
        public static class Paths
        {
            /// <summary>
            /// Safe alternative to Path.Combine. Returns the concatenated path of all non-empty parts or <see langword=""/> on failure.
            /// Uses Path.Combine internally once all non-null paths are determined.
            /// Catches possible exceptions to guarantee exception safety.
            /// </summary>
            /// <param name="paths">Path parts to concatenate</param>
            /// <returns>The concatenated path of all non-<see langword="null"/> parts or <see langword=""/></returns>
            public static string Combine(params string?[]? paths)
            {
                // A null array returns an empty string rather than throwing.
                if (paths == null)
                {
                    return string.Empty;
                }
                // Null and empty parts are dropped before combining. For example, Combine(null,
                // "a", "", "b") gives the same result as Path.Combine("a", "b").
                var pathParts = paths.Where(x => !string.IsNullOrEmpty(x)).ToArray();
                // Any exception from Path.Combine is logged and turned into an empty string, so
                // this method never throws.
                try
                {
                    return Path.Combine(pathParts);
                }
                catch (Exception ex)
                {
                    logger?.LogError(ex, "Could not combines paths: " + string.Join(", ", pathParts));
                }
                // An empty result means failure. Callers that pass that result into another
                // Combine lose it as a dropped part. For example, an empty ApplicationData turns
                // Combine(ApplicationData, "MelteBex", "AlraNex") into the relative path
                // "MelteBex/AlraNex".
                return string.Empty;
            }

            /// <summary>
            /// Safe alternative to Environment.GetFolderPath.
            /// Catches possible exceptions to guarantee exception safety.
            /// </summary>
            /// <param name="folder">Folder enum value. See: SpecialFolder enum.</param>
            /// <returns>folder path or <see langword=""/></returns>
            public static string GetSpecialPath(Environment.SpecialFolder folder)
            {
                // Exceptions are logged and reported as an empty string, so static field
                // initializers calling this cannot fail type initialization.
                try
                {
                    return Environment.GetFolderPath(folder);
                }
                catch (Exception ex)
                {
                    logger?.LogError(ex, $"Could not determin folder path for: {folder}");
                }
                return string.Empty;
            }

            #region APPLICATION SPECIFIC PATHS
            /// <summary>
            /// Static field initializers run in declaration order. These three must stay above
            /// every field that combines them, or those fields would read null.
            /// </summary>
            public static readonly string ApplicationData = GetSpecialPath(Environment.SpecialFolder.ApplicationData);
            public static readonly string LocalApplicationData = GetSpecialPath(Environment.SpecialFolder.LocalApplicationData);
            public static readonly string CommonApplicationData = GetSpecialPath(Environment.SpecialFolder.CommonApplicationData);

            /// <summary>
            /// Absolute path used for output of Merge file in AlraNexWeb
            /// </summary>
            public static readonly string MergeOutputDirectoryPathWeb = "./output";

            // this path is used to store user specific configurations like recent used project settings and similar
            public static readonly string UserConfigDirectoryPath = Combine(ApplicationData, "MelteBex", "AlraNex");
            // this is the configuration file used to store user specific configurations like recent used project settings and similar
            public static readonly string UserConfigFilePath = Combine(UserConfigDirectoryPath, "Configuration.xml");
            /// <summary>
            /// Desktop and addin licence settings both point here. Moving it moves the licence
            /// lookup for both.
            /// </summary>
            public static readonly string LicenseDirectoryPathDesktop = Combine(ApplicationData, "MelteBex", "AlraNex", "Licenses");

            /// <summary>
            /// WebView 2 is used by WebPage in AlraNex Desktop App, sets its Cache under this Folder.
            /// </summary>
            public static readonly string WebView2UserDataFolder = Combine(ApplicationData, "MelteBex", "AlraNex", "WebView2 Sessions");

            /// <summary>
            /// Relative path
            /// </summary>
            public static readonly string LicenseDirectoryPathWeb = "./licenses";

            /// <summary>
            /// Evaluated once, when Paths is first touched. The current directory at that moment is
            /// frozen into the first two entries. The first entry becomes the automation
            /// LicensePath.
            /// </summary>
            public static readonly string[] LicenseDirectoryPathsAutomation = new[]
            {
                Directory.GetCurrentDirectory(),
                Combine(Directory.GetCurrentDirectory(), "Licenses"),
                Combine(ApplicationData, "MelteBex", "AlraNex.Automation", "Licenses"),
                Combine(CommonApplicationData, "MelteBex", "AlraNex.Automation", "Licenses")
            };
            /// <summary>
            /// Use Base Path here to be in one of the directories where global read-write access is possible (see https://www.softwariness.com/articles/where-to-write-and-read-files-on-mac-os-x-in-2024/ for MacOS and https://linuxvox.com/blog/how-to-create-tmp-directory-in-linux/#best-practices-for-usage for Linux)
            /// </summary>
            public static readonly string LogFileBasePath = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? Combine(ApplicationData, "MelteBex", "AlraNex", "logs") : Combine("/", "var", "tmp", "meltebex", "alranex");
            /// <summary>
            /// Desktop and automation write RLM diagnostics to the same file under LogFileBasePath.
            /// The addin settings reuse the desktop file too.
            /// </summary>
            public static readonly string LogFilePathRLMDesktop = Combine(LogFileBasePath, "AlraNex_RLM_Diagnostics.log");
            public static readonly string LogFilePathRLMWeb = "./logs/AlraNex_RLM_Diagnostics.log";
            public static readonly string LogFilePathRLMAutomation = Combine(LogFileBasePath, "AlraNex_RLM_Diagnostics.log");

            // This is the path where the filters are stored in desktop application
            public static readonly string FiltersDirectoryPath = Combine(ApplicationData, "MelteBex", "AlraNex", "Filters");

            // This is the path where the filters created by admins are stored in desktop application
            public static readonly string PrivateFiltersFilePath = Combine(FiltersDirectoryPath, "PrivateFilters.json");

            // This is the path where the filters created by developers are stored in desktop application
            public static readonly string PublicFiltersDemoFilePath = Combine(FiltersDirectoryPath, "PublicFiltersDemo.csv");

            // This is the file where the most recent unsynced configuration are stored
            public static readonly string LocalStorageFilePath = Combine(ApplicationData, "local.storage");
            /// <summary>
            /// AlraNex's log file at default location.
            /// </summary>
            public static readonly string LogFilePathDesktop = Combine(LogFileBasePath, "alranex.log");
            /// <summary>
            /// Relative path
            /// </summary>
            public static readonly string LogDirectoryPathWeb = "./logs";
            /// <summary>
            /// AlraNex's configuration file backup paths
            /// </summary>
            public static readonly string DefaultSettingsFilePath = Combine(ApplicationData, "MelteBex", "AlraNex", "alranex.settings");
            /// <summary>
            /// Kept separate from DefaultSettingsFilePath so addin and desktop settings do not
            /// overwrite each other.
            /// </summary>
            public static readonly string AddinDefaultSettingsFilePath = Combine(ApplicationData, "MelteBex", "AlraNex", "alranex.addin.settings");
            /// <summary>
            /// The path to the default configuration settings flat file, needed for frontend startup
            /// </summary>
            public static readonly string AddinSettingsTemplate = Combine(Environment.GetEnvironmentVariable("ProgramW6432"), "MelteBex", "AlraNex", "alranex.addin.settings.json");

            /// <summary>
            /// Directory of saved tagged values. This depends on the OS-standard to store documents or chaches.
            /// </summary>
            public static readonly string TaggedValuesStorageDirectoryPath = Combine(ApplicationData, "MelteBex", "AlraNex");

            /// <summary>
            /// This is the path where the generated expression parser files are stored in desktop application
            /// </summary>
            public static readonly string FilterParserFolder = Combine(FiltersDirectoryPath, "Generated");
            #endregion

            #region AlraNex.exe lookup
            /// <summary>
            /// Re-evaluated on every access, which repeats the File.Exists probes. If nothing is
            /// found, it falls back to the bare executable name, leaving resolution to the process
            /// search path.
            /// </summary>
            public static string AlraNexExe => GetInstalledAlraNexExe() is { } installedAlraNexExe && !string.IsNullOrEmpty(installedAlraNexExe) ? installedAlraNexExe : AlraNexConstants.ALRANEX_EXE_FILE_NAME;

            /// <summary>
            /// Holds candidate base directories. It is filled on the first lookup and reused
            /// afterwards; it is rebuilt only while it is empty.
            /// </summary>
            private static List<string> _paths = new List<string>();

            /// <summary>
            /// Returns the first candidate that exists on disk, in the order the candidates were
            /// added, or an empty string if none exists.
            /// </summary>
            public static string GetInstalledAlraNexExe()
            {
                var paths = GetLTPathsWithFile(AlraNexConstants.ALRANEX_EXE_FILE_NAME);
                logger?.LogDebug($"Searching for installed " + AlraNexConstants.ALRANEX_EXE_FILE_NAME + " under the following locations. " + string.Join(", ", paths));
                foreach(var p in paths)
                {
                    if(p is not null && File.Exists(p))
                    {
                        logger?.LogDebug($"Found installed {AlraNexConstants.ALRANEX_EXE_FILE_NAME} under {p}.");
                        return p;
                    }
                }
                logger?.LogWarning($"Could not find installed " + AlraNexConstants.ALRANEX_EXE_FILE_NAME + ", giving up.");
                return string.Empty;
            }

            internal static void AddCombinedPath(IList<string> paths, params string?[] pathParts)
            {
                if (paths.Any(p => p == null))
                {
                    return;
                }

                try
                {
                    var combined = Combine(pathParts);
                    // Duplicates are skipped. This happens, for example, when ProgramW6432 and
                    // ProgramFiles resolve to the same folder.
                    if (!paths.Contains(combined))
                    {
                        paths.Add(combined);
                    }
                }
                catch (Exception ex)
                {
                    logger?.LogError(ex, "Error combining paths.");
                }
            }

            /// <summary>
            /// Only the base directories are cached. The file name is appended on each call, so
            /// different file names share one list.
            /// </summary>
            internal static IEnumerable<string> GetLTPathsWithFile(string fileName)
            {
                if (!_paths.Any())
                {
                    var assemblyLocation = AppContext.BaseDirectory;
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        // The environment-variable entry comes before the ProgramFiles entry, so a
                        // 64-bit install wins over the folder reported for the current process.
                        AddCombinedPath(_paths, Environment.GetEnvironmentVariable("ProgramW6432"), "MelteBex", "AlraNex");
                        AddCombinedPath(_paths, GetSpecialPath(Environment.SpecialFolder.ProgramFiles), "MelteBex", "AlraNex");
                        // ".." is kept as a literal segment, not normalized, so the candidate
                        // stays relative to the application base directory.
                        AddCombinedPath(_paths, assemblyLocation, "..");
                        AddCombinedPath(_paths, assemblyLocation, "..", "..");
                    }
                    else
                    {
                        AddCombinedPath(_paths, "/usr", "bin", "alranex.app");
                        AddCombinedPath(_paths, assemblyLocation, "..");
                        AddCombinedPath(_paths, assemblyLocation, "..", "..");
                    }
                }

                // The result is lazy. Each enumeration combines the paths again, and the caller
                // enumerates it twice, once for logging and once for probing.
                return _paths.Select(p => Combine(p, fileName));
            }

            #endregion
        }

        #region RLM
        /// <summary>
        /// The initializers read Paths fields, so touching Licensing first forces Paths to
        /// initialize, including its folder lookups.
        /// </summary>
        public static class Licensing
        {
            /// <summary>
            /// LicenseSettings for Web, without demo control. Demo have to be printed in contract, LL does not hand out licenses at all.
            /// </summary>
            public static readonly MelteBex.Components.Licensing.RLM.LicenseControllerSettings LicenseSettingsWeb = new MelteBex.Components.Licensing.RLM.LicenseControllerSettings
            {
                AllowDemo = false,
                CopyLicensesOnFirstRun = false,
                DemoMaxDays = 30,
                DemoVersion = "4.0",
                LicensePath = Paths.LicenseDirectoryPathWeb,
                LogFilePathRLM = Paths.LogFilePathRLMWeb,
                ProductName = LicensingConstants.PRODUCT_NAME_WEB,
                ProductVersion = LicensingConstants.PRODUCT_VERSION,
                RoamMaxDays = null,
                AllowRoaming = false,
            };

            /// <summary>
            /// LicenseSettings for Desktop application.
            /// This allows Demo. Demo is just node locked.
            /// </summary>
            public static readonly MelteBex.Components.Licensing.RLM.LicenseControllerSettings LicenseSettingsDesktop = new MelteBex.Components.Licensing.RLM.LicenseControllerSettings
            {
                AllowDemo = true,
                CopyLicensesOnFirstRun = true,
                DemoMaxDays = 30,
                DemoVersion = "4.0",                                    // currently fixed
                LicensePath = Paths.LicenseDirectoryPathDesktop,
                LogFilePathRLM = Paths.LogFilePathRLMDesktop,
                ProductName = LicensingConstants.PRODUCT_NAME_DESKTOP,
                ProductVersion = LicensingConstants.PRODUCT_VERSION
            };

            /// <summary>
            /// LicenseSettings for addin, based on Desktop settings.
            /// still without floating setups. Only a single licenses is available.
            /// </summary>
            public static readonly MelteBex.Components.Licensing.RLM.LicenseControllerSettings LicenseSettingsAddin = new MelteBex.Components.Licensing.RLM.LicenseControllerSettings
            {
                AllowDemo = true,
                CopyLicensesOnFirstRun = true,
                DemoMaxDays = 30,
                DemoVersion = "4.0",                                    // currently fixed
                LicensePath = Paths.LicenseDirectoryPathDesktop,
                LogFilePathRLM = Paths.LogFilePathRLMDesktop,           // at the moment we want to see diag for addin and desktop in the same log
                ProductName = LicensingConstants.PRODUCT_NAME_DESKTOP,
                ProductVersion = LicensingConstants.PRODUCT_VERSION
            };

            /// <summary>
            /// LicenseSettings for automation, without demo.
            /// </summary>
            public static readonly MelteBex.Components.Licensing.RLM.LicenseControllerSettings LicenseSettingsAutomation = new MelteBex.Components.Licensing.RLM.LicenseControllerSettings
            {
                AllowDemo = false,
                CopyLicensesOnFirstRun = false,
                DemoMaxDays = 30,
                DemoVersion = "4.0",
                LicensePath = Paths.LicenseDirectoryPathsAutomation.Any() && !string.IsNullOrWhiteSpace(Paths.LicenseDirectoryPathsAutomation.FirstOrDefault()) ? Paths.LicenseDirectoryPathsAutomation.FirstOrDefault() : Paths.Combine(Paths.ApplicationData, "MelteBex", "AlraNex.Automation", "Licenses"),
                LogFilePathRLM = Paths.LogFilePathRLMAutomation,
                ProductName = LicensingConstants.PRODUCT_NAME_AUTOMATION,
                ProductVersion = LicensingConstants.PRODUCT_VERSION,
                RoamMaxDays = null,
            };

            /// <summary>
            /// Unlike the other settings, this uses a fixed product name and version and paths
            /// relative to the working directory.
            /// </summary>
            public static readonly MelteBex.Components.Licensing.RLM.LicenseControllerSettings LicenseSettingsDevelopment = new MelteBex.Components.Licensing.RLM.LicenseControllerSettings
            {
                AllowDemo = false,
                CopyLicensesOnFirstRun = false,
                DemoMaxDays = 30,
                DemoVersion = "4.0",
                LicensePath = ".",
                LogFilePathRLM = "./rlm.log",
                ProductName = "rlm_demo",
                ProductVersion = "1.0",
                RoamMaxDays = null,
            };
        }
        #endregion

        #region TIMEOUTS
        /// <summary>
        /// 5 minutes gives 300000 milliseconds as a float.
        /// </summary>
        public static class Timeouts
        {
            /// <summary>
            /// Default timeout used for Playwright tests. Has to be float for some reason to work properly.
            /// </summary>
            public static float PlaywrightTests = (float)TimeSpan.FromMinutes(5).TotalMilliseconds;
            /// <summary>
            /// Max amount of time a server will be hosted. After this time after the last heartbeat has been recieved has passed, the server will shut down.
            /// </summary>
            public static TimeSpan BlazorServer = TimeSpan.FromMinutes(3);
        }
        #endregion

        #region APP IDs
        /// <summary>
        /// AppIDs are used to uniquely identify an application for the StatusWeb-Server. Most MelteBex applications use separate AppIDs to distinguish between different versions and builds.
        /// </summary>
        public static class AppIds
        {
            /// <summary>
            /// These strings identify the application to the status server. Changing one makes it
            /// appear as a different application there.
            /// </summary>
            public const string Desktop = "AlraNex";
            public const string Addin = "AlraNex EA Addin";
        }
        #endregion

        #region COMPANY
        public static class Company
        {
            /// <summary>
            /// Contains all email adresses used in AlraNex for sales.
            /// </summary>
            public const string MailAddressSales = "sales@vendor.example";
            public const string ProductOnlineHelp = "https://help.vendor.example/AlraNex/index.html";
            public const string OnlineContact = "https://www.vendor.example/kontakt/";
            /// <summary>
            /// General website pages of the product
            /// </summary>
            public const string ProductUrl = @"https://vendor.example/alranex";
            public const string ViolationsHelpUrl = @"https://help.vendor.example/AlraNex/Inconsistencies.html";
            public const string WebSettings = @"https://help.vendor.example/AlraNex/AlraNex-Web_settings.html#security";
            public const string ViolationsResolveUrl = @"https://help.vendor.example/AlraNex/Resolving-Inconsistencies.html";
        }
        #endregion

        #region FILTERS
        public static class Filters
        {
            /// <summary>
            /// This is the file content for public filters demo upon start
            /// </summary>
            public const string DefaultPublicFilters = "impacted elements\r\n#Modified;#Modified\r\n#Conflicted;#Conflicted\r\n#NotReviewed;NOT #Reviewed\r\n\r\nimpacted diagrams\r\n#Modified;#Modified\r\n#Conflicted;#Conflicted\r\n#NotReviewed;NOT #Reviewed";

            /// <summary>
            /// To limit memory consumption, the max length of a string is set by this number
            /// </summary>
            public const int MaxFilterLength = 100;
            /// <summary>
            /// To limit memory consumption, the max length of a string is set by this number
            /// For UI Layout to be set correctly and better readability a string value is required.
            /// </summary>
            public const string MaxFilterLengthString = "100";
        }
        #endregion

        #region INTERVALS
        /// <summary>
        /// Values are in milliseconds.
        /// </summary>
        public static class HeartbeatInterval
        {
            public const int Desktop = 75_000; // 75 seconds
            public const int AddinBackend = 1_000; // 1 second
        }
        #endregion

        #region NETWORK
        /// <summary>
        /// The desktop port value is only a default or fallback, as its own summary states.
        /// </summary>
        public static class Ports
        {
            /// <summary>
            /// Port on which the "AddinBackend" is hosted.
            /// </summary>
            public const int BackendHostingPortAddin = 12_345;

            /// <summary>
            /// Default value / fallback for port on which the "Desktop" application is hosted.
            /// </summary>
            public const int BackendHostingPortDesktop = 0;
        }
        #endregion

        #region UI
        /// <summary>
        /// Default sync mode is PanAndZoom, the first member of SyncBy (value 0).
        /// </summary>
        public static class UserInterface
        {
            /// <summary>
            /// Default value for sync by setting
            /// </summary>
            public const AlraNexConstants.SyncBy DefaultSyncBy = AlraNexConstants.SyncBy.PanAndZoom;
        }
        #endregion
    }
}
