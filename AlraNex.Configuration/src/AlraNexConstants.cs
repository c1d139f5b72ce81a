using System.Runtime.InteropServices;
using System.Text;

namespace AlraNex.Configuration
{
    /// <summary>
    /// This class defines constant values which AlraNex uses. Use only fields in here, do not add methods, as that may not be properly handled on build for the VSTO addin.
    /// To keep the constants accessible and maintainable, use nested classes to group similiar constants instead of using multiple distinct configuration layers.
    /// Keep in mind that constants only get evaluated at compile time. When referencing a project which depends on the constants of this project, a recompilation of both projects is needed.
    /// </summary>
    // Note: All static fields must be public, so RefreshConfigurationResult can access them.
    public static class AlraNexConstants
    {
        /// <summary>
        /// AlraNex banner is the alraNex logo located top-left corner. Default height 36 + 1 for bevel
        /// </summary>
        public const int TOOLBAR_HEIGHT = 37;
        /// <summary>
        /// Matches the "name;expression" lines in Filters.DefaultPublicFilters.
        /// </summary>
        public const char CSV_DELIMITER = ';';
        /// <summary>
        /// This is static readonly rather than const, so it is chosen at runtime per platform and
        /// not baked into referencing assemblies. The same applies to the next line.
        /// </summary>
        public static readonly string ALRANEX_EXE_FILE_NAME = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "AlraNex.exe" : "alranex";
        public static readonly string DEFAULT_MODEL_EXTENSION = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? ".eapx" : ".qeax";
        public const string IS_HIDDEN_KEY = "MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge.IsHidden";
        public const string Z_ORDER_KEY = "MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode.ZOrder";

        /// <summary>
        /// Placeholders are {0} base, {1} mine, {2} theirs, {3} out. string.Format needs at least
        /// four arguments. Paths are quoted so spaces in them survive.
        /// </summary>
        public const string ALRANEX_THREE_WAY_MERGE_VCS_ARGUMENTS = "--merge --vcs --base=\"{0}\" --mine=\"{1}\" --mineAlias=B --theirs=\"{2}\" --theirsAlias=A --out=\"{3}\"";
        public const string ALRANEX_THREE_WAY_VISUAL_MERGE_VCS_ARGUMENTS = "--merge=visual --vcs --base=\"{0}\" --mine=\"{1}\" --mineAlias=B --theirs=\"{2}\" --theirsAlias=A --out=\"{3}\"";
        /// <summary>
        /// Command to perform two-way diff, used in TortoiseSVN.
        /// </summary>
        public const string ALRANEX_TWO_WAY_DIFF_VCS_ARGUMENTS = "--diff --vcs --base=\"{2}\" --mine=\"{0}\" --mineAlias=\"{1}\" --theirs=\"{2}\" --theirsAlias=\"{3}\"";
        /// <summary>
        /// {0} is mine, and {1} is used as both base and theirs, so two format arguments are
        /// enough.
        /// </summary>
        public const string ALRANEX_TWO_WAY_DIFF_VCS_ARGUMENTS_WITH_ALIAS = "--diff --vcs --base=\"{1}\" --mine=\"{0}\" --mineAlias=B --theirs=\"{1}\" --theirsAlias=A";

        public const string LL_NAMESPACE = "http://www.meltebex.com";

        public const string LICENSE_COOKIE_NAME = "AlraNex_ClientHostId";

        public const string ALRANEX_STARTUP_MESSAGE = "AlraNex is running on:";

        #region Enums
        /// <summary>
        /// Each returns a distinct exitcode for the AlraNex.exe application.
        /// </summary>
        public static class ExitCode
        {
            /// <summary>
            /// Enum.GetValues orders members by unsigned value, so the negative codes come last: 0,
            /// 2, 3, 6, 8 to 16, then -2, -1.
            /// </summary>
            public static IEnumerable<Automation> GetAutomationExitCodeTypes()
            {
                // The cast succeeds because the returned array is typed as Automation[].
                return (Automation[])Enum.GetValues(typeof(Automation));
            }

            public static string GetAutomationExitCodesAsString()
            {
                var builder = new StringBuilder();
                builder.AppendLine("Exitcodes:");
                foreach (var exitCode in GetAutomationExitCodeTypes())
                {
                    // Each line reads like "ErrorMerge = 3".
                    builder.AppendLine($"{exitCode} = {(int)exitCode}");
                }
                return builder.ToString();
            }

            /// <summary>
            /// Members are process exit codes. Changing a number changes what scripts and
            /// version-control tools see.
            /// </summary>
            public enum Desktop
            {
                CmdParsingFailed = -1,
                Success = 0,
                ApplicationFailure = 1,
                DiffError = 2,
                MergeError = 3,
                SuccessManual = 4,
                UiOpenedNoMerge = 5,
                LicenseError = 6,
                ForcedShutdown = 7,
                NoDifferencesFound = 8,
                // Names used by the desktop component (061) and the Blazor UI (070).
                SUCCESS = Success,
                UNKNOWN = ApplicationFailure,
                DIFF_MERGE_FAILED = DiffError,
                WRITE_FAILED = MergeError,
                MERGE_COMPLETED = SuccessManual,
                USER_CANCELLED_MERGE = UiOpenedNoMerge,
                Cancelled = UiOpenedNoMerge,
                LICENSE_VALIDATION_FAILED = LicenseError,
                LicenseExitNow = LicenseError,
                WINFORMS_ABORTED = ForcedShutdown,
                EMPTY_DIFF = NoDifferencesFound,
            }

            /// <summary>
            /// After -1, numbering restarts implicitly: Success 0, StartupError 1, NothingWritten
            /// 2, True 3, False 4. Inserting a member shifts every later value.
            /// </summary>
            public enum Addin
            {
                ApplicationException = -1,
                Success,               // this means the model is written to a file that is not yet open in EA, or the model is written to the model you indicated by modelId. In this case, show no message at all
                StartupError,
                NothingWritten,
                True,
                False,
            }

            public enum Automation
            {
                ApplicationException = -2,
                ErrorCmdParameter = -1,
                Success = 0,
                ErrorDiff = 2,                   // [--> REPORT ERROR] M3-diff fails and automatic conflict resolution is not possible, AlraNex solution is erroneous itself
                /// <summary>
                /// No explicit value, so it takes 3 from the preceding 2.
                /// </summary>
                ErrorMerge,                      // [--> REPORT ERROR] M1-merge fails and conflicts cannot be resolved automatically or resolutionMode=abort is selected.
                ErrorLicense = 6,                // [--> REPORT ERROR] No license
                ErrorIdenticalFileNames = 10,    // [--> REPORT ERROR] Parameters specify identical model files.
                ErrorImport = 11,                // [--> REPORT ERROR] File cannot be opened (corrupt, missing, insufficient execution rights, etc.)
                ErrorPublish = 14,               // [--> REPORT ERROR] Publishing files after three-way-merge failed
                ErrorTransfer = 15,              // [--> REPORT ERROR] Transferring configuration to diff - target failed

                /// <summary>
                /// Members are not listed in numeric order. Only the explicit numbers matter, so
                /// reordering lines is harmless, but removing an explicit value is not.
                /// </summary>
                NoDifferencesFound = 8,          // [--> Skip this file] for instance, timestamps differ and diff tool is called
                ErrorWritingOutFile = 9,         // [--> report status information: skip this file]
                IntegrityViolationsNoneFatal = 12,
                IntegrityViolationsFatal = 13,   // If there are violations which make the merged results unusable. For ex. the parent is not present in the merged model, we return 13
                UnsupportedModelFile = 16,       // For instance, one of the input models is not an EA file
            }

            public enum PerformanceTest
            {
                CmdParsingFailed = -1,
                Success = 0,
                ApplicationFailure = 1,
            }
        }

        // this enum has to be 0 - 2 since it is saved in users settings
        public enum Theme
        {
            /// <summary>
            /// Stored as its number, and System is 0, which is also default(Theme). Reordering
            /// would change the stored meaning.
            /// </summary>
            System, // System should be the default for falsely loaded settings
            Light,
            Dark
        }

        /// <summary>
        /// This enum is only copied here, the actual enum lives in AlraNex.Addin/Settings/SettingsManager.cs.
        /// </summary>
        public enum SyncBy
        {
            /// <summary>
            /// Implicit values are 0, 1, 2. They must stay aligned with the addin copy of this
            /// enum.
            /// </summary>
            PanAndZoom,
            SelectedElement,
            Disabled,
        }
        #endregion Enums

        #region HelpURLs
        public static class UpdateUrl
        {
            public const string MainOrRelease = "https://customers.vendor.example/downloads/alranex/AlraNexVersion.xml";
            public const string Develop = "https://customers.vendor.example/downloads/alranex/AlraNexVersion_Develop.xml";
            public const string Internal = "https://customers.vendor.example/downloads/alranex/AlraNexVersion_Internal.xml";
        }
        #endregion

        /// <summary>
        /// Values are lookup keys into a session store. Each must stay unique, and renaming one
        /// stops existing lookups from matching.
        /// </summary>
        public class SessionKeys
        {
            public const string STARTED_AT = "StartedAt";
            public const string CLIENT_IP = "ClientIdentity";
            public const string CLIENT_IDENTITY = "ClientCompname";
            public const string JSON_CONFIG = "json_config";
            public const string ACTIVE_DIFF_CONTEXT = "ActiveDiffContext";
            public const string ACTIVE_PRE_MERGE_CONTEXT = "ActivePreMergeContext";
            public const string VALIDATED_MERGE_CONTEXT = "ValidatedMergeContext";
            public const string CONTEXT_HAS_ERROR = "ContextHasError";
            public const string ACTIVE_MERGE_CONTEXT = "ActiveMergeContext";
            public const string MODEL_VIOLATIONS = "ModelViolations";
            public const string BASE_FACTORY = "BaseFactory";
            public const string CURRENT_PROGRESS = "CurrentProgress";
            public const string CACHED_ROOT_VIEW_MODELS = "CachedRootViewModels";
            public const string CHANGED_DIAGRAMS = "ChangedDiagrams";
            public const string CHANGED_ELEMENTS = "ChangedElements";
            public const string CHANGED_OWNED_ELEMENTS_ON_DIAGRAM = "ChangedOwnedElementsOnDiagram";
            public const string ACTIVE_SESSION_CONTEXT = "ActiveSessionContext";
            public const string ALL_DIAGRAMS = "AllDiagrams";
            public const string VIEW_MANAGER_CHANGED_DIAGRAMS = "ViewManagerChangedDiagrams";
            public const string ELEMENTS_ON_DIAGRAM = "ElementsOnDiagram";
            public const string VIEW_MANAGER_CACHING_COMPLETE = "ViewManagerCachingComplete";
            public const string VIEW_MANAGER_TREE_GENERATION_COMPLETE = "ViewManagerTreeGenerationComplete";
            public const string VIEW_MANAGER_CHANGED_ELEMENTS_COMPLETE = "ViewManagerChangedElementsComplete";
            public const string VIEW_MANAGER_CHANGED_DIAGRAMS_COMPLETE = "ViewManagerChangedDiagramsComplete";
            public const string IS_MODELS_LOADING = "IsModelsLoading";
            public const string OUTPUT_FILE_DOWNLOADED = "OutputFileDownloaded";
            public const string MERGE_ENTRY_LOOKUP = "MergeEntryLookup";
            public const string IMPLIED_CHANGES = "ImpliedChanges";
            public const string DIAGRAMS_WITH_ELEMENT = "DiagramsWithElement";
            public const string WRITE_IN_PROGRESS = "WriteInProgress";
            public const string BASELINE_ALLOWED_MODEL_SOURCES_READ = "BaselineAllowedModelSourcesRead";
            public const string BASELINE_ALLOWED_MODEL_SOURCES_WRITE = "BaselineAllowedModelSourcesWrite";
            public const string ADDITIONAL_ALLOWED_MODEL_SOURCES_READ = "AdditionalAllowedModelSourcesRead";
            public const string ADDITIONAL_ALLOWED_MODEL_SOURCES_WRITE = "AdditionalAllowedModelSourcesWrite";
            public const string SHOW_ONLY_BRANCH_A = "ShowOnlyBranchA";
            public const string ON_SELECT_OUTPUT_MODEL = "OnSelectOutputModel";
            public const string ON_WRITE_OUTPUT_MODEL = "OnWriteOutputModel";
            public const string RESTART_APPLICATION = "RestartApplication";
            public const string WAS_STARTED_WITH_ARGUMENTS = "WasStartedWithArguments";
            public const string TREE_WHITELIST = "TreeWhitelist";
            public const string ON_FRONTEND_CLOSE = "OnFrontendClose";
            public const string ON_FRONTEND_HEARTBEAT = "OnFrontendHeartbeat";
            public const string FRONTEND_EXIT_CODE = "FrontendExitCode";
            public const string LICENSE_CONTROLLER = "LicenseController";
            public const string FRONTEND_AVAILABLE = "FrontendAvailable";
            public const string STARTUP_CONFIGURATION = "StartupConfiguration";
            public const string WRITE_CANCELLED = "WriteCancelled";
        }

        public static class WindowTitle
        {
            public const string Default = "AlraNex";
            public const string Demo = "AlraNex TRIAL - For evaluation purposes only";
            public const string Academic = "AlraNex Academic";
        }

        /// <summary>
        /// Use these to build the model source transfer url such as eap+file://relative/path/to/file.eap
        /// </summary>
        public static class ModelSchemas
        {
            public const string EaFile = "ea+file://";
            public const string EapFileFromModelSearchPath = "eap+searchpath://";
            public const string OleDb = "oledb://";
            public const string Odbc = "odbc://";
            public const string Mpms = "mpms://";
            public const string ObjectId = "oid://";
            public const string MdXml = "mdxml://";
            public const string Mms = "mms+json://";
            public const string Mms3OverRest = "mms3+rest://";
            public const string Mms4OverRest = "mms4+rest://";
            public const string RawUmM = "rawumm://";
            public const string EapFile = "eap+file://";
            public const string QeaFile = "qea+file://";
            public const string Dbms = "dbms://";
        }

        public static class SessionFileSettings
        {
            /// <summary>
            /// Separator used inside session file settings, stored in files with the .ltsfs
            /// extension.
            /// </summary>
            public const char SFSDelimiter = '!';
            public const string SFSExtension = ".ltsfs";
            public const string SessionExtension = ".ltses";

            public const string RawUmMProvider = "rawumm";
            public const string RawUmMExtension = ".rawumm";
        }
    }
    #region LICENSING
    public static class LicensingConstants
    {
        public const string FLOATING_LICENSE_SETTING_KEY = "floatingLicenseServer";
        public const string FLOATING_LIC_FILE = "floating.lic";
        public const string DEMO_LIC_FILE = "demo.lic";
        public const string ROAMING_LIC_FILE = "roaming.lic";
        /// <summary>
        /// Desktop and web share one RLM product name, so one licence covers either.
        /// </summary>
        public const string PRODUCT_NAME_DESKTOP = "alranex3";
        public const string PRODUCT_NAME_WEB = "alranex3";
        public const string PRODUCT_NAME_AUTOMATION = "alranex3.automation";

        public const string CONTRACT_ACADEMIC = "academic";

        /// <summary>
        /// This is static readonly rather than const, so referencing assemblies pick up a new
        /// version without a rebuild.
        /// </summary>
        public static readonly string PRODUCT_VERSION = "2025.07";
        /// <summary>
        /// The licence settings use the literals "4.0" and 30 instead of these constants, so a
        /// change must be made in both places.
        /// </summary>
        public const string PRODUCT_VERSION_DEMO = "4.0";
        public const int MAX_DAYS_DEMO = 30;
        
        // Roaming Settings used for NoAdminRights
        public const int RLM_ROAM_MAX_DAYS = 30;
        /// <summary>
        /// <see href="https://supportline.wiki/specs/api#rlm_roam2"/>
        /// </summary>
        public const int RLM_ROAM_DEFAULT = 0;
        /// <summary>
        /// <see href="https://supportline.wiki/specs/api#rlm_roam2"/>
        /// </summary>
        public const int RLM_ROAM_RETURN_OFFLINE = -1;
    }
    #endregion
}
