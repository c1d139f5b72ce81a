/*
 * Holds the fixed texts of the proxy's log and output messages, and the callback names it reports
 * calls under. Some are format strings with numbered placeholders, and others are fragments that
 * are joined to other text.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Texts of EAProxyBase's log and output lines, and the names RunSave reports its calls under.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Starts with a space and a dash, so it reads as a suffix placed after another text.
        /// </summary>
        public const string AddinNotInitialized = " - not initialized";
        public const string InitErrorTabName = "AlraNex Proxy";
        /// <summary>
        /// The simple name of the System.Runtime.CompilerServices.Unsafe assembly, with no version,
        /// culture or key parts.
        /// </summary>
        public const string SystemRuntimeCompilerServicesUnsafe = "System.Runtime.CompilerServices.Unsafe";

        /// <summary>
        /// These take their values through numbered placeholders. StartingAddin and
        /// FinishedStartingAddin need two arguments, the add-in in {0} and the timeout in {1};
        /// string.Format with fewer arguments throws FormatException.
        /// </summary>
        public const string NoMessageFilter = "Proxy setup failed: {0}";
        public const string StartingAddin = "Starting add-in {0} (connect timeout {1})";
        public const string FinishedStartingAddin = "Finished starting add-in {0} (connect timeout {1})";
        public const string ErrorAtStartup = "Error at startup: {0}";
        /// <summary>
        /// The order is reversed here: the issue goes in {0} and the add-in in {1}.
        /// </summary>
        public const string CouldNotConnect = "Connection issue {0} with add-in {1}";
        public const string ProxyState = "Proxy state: {0}";

        public const string Info = "Info: ";
        /// <summary>
        /// The leading or trailing spaces show these fragments are joined to other text, so keep
        /// the spaces when editing them. ExExecuting and HappendInException hold identical text.
        /// </summary>
        public const string ExAsync = "Exception in ";
        public const string WasCalled = " failed";
        public const string ExExecuting = "Exception: ";
        public const string ExEa = "EA";
        public const string ExAlranex = "AlraNex";
        public const string HappendInException = "Exception: ";
        /// <summary>
        /// CouldNotRunProxy1 and CouldNotRunProxy2 read as the text placed before and after an
        /// add-in name.
        /// </summary>
        public const string CouldNotRunProxy1 = "Could not start the add-in ";
        public const string CouldNotRunProxy2 = ".";
        public const string CouldNotRunAddin = "Lost the connection to the add-in ";
        public const string CheckEaLogs = "; see the log in the EA_Addin temp folder.";
        public const string JumpToLogCheckEa = " (log: EA_Addin temp folder)";
        public const string ProxyDirectory = "Proxy directory: ";
        public const string NoAddInFound = "No add-in found at ";
        public const string ResolvedPath = ", resolved path: ";
        public const string AddinPathResolveIssue = "Could not resolve the add-in path.";
        public const string RepoConnectRequest = "Connecting to the repository...";
        public const string ProxyOk64bit = "Proxy is running as 64-bit process.";
        public const string ProxyOk32bit = "Proxy is running as 32-bit process.";

        /// <summary>
        /// Named as EA's add-in callbacks are named; ProxyStateUpdate is the only one without the
        /// EA_ prefix.
        /// </summary>
        public const string Fn_EA_GetMenuItems = "EA_GetMenuItems";
        public const string Fn_EA_GetMenuState = "EA_GetMenuState";
        public const string Fn_EA_GetRibbonCategory = "EA_GetRibbonCategory";
        public const string Fn_EA_MenuClick = "EA_MenuClick";
        public const string Fn_EA_Connect = "EA_Connect";
        public const string Fn_EA_Disconnect = "EA_Disconnect";
        public const string Fn_EA_OnContextItemChanged = "EA_OnContextItemChanged";
        public const string Fn_EA_OnContextItemDoubleClicked = "EA_OnContextItemDoubleClicked";
        public const string Fn_EA_OnNotifyContextItemModified = "EA_OnNotifyContextItemModified";
        public const string Fn_EA_OnOutputItemClicked = "EA_OnOutputItemClicked";
        public const string Fn_EA_OnOutputItemDoubleClicked = "EA_OnOutputItemDoubleClicked";
        public const string Fn_EA_FileClose = "EA_FileClose";
        public const string Fn_EA_FileNew = "EA_FileNew";
        public const string Fn_EA_FileOpen = "EA_FileOpen";
        public const string Fn_EA_OnPostCloseDiagram = "EA_OnPostCloseDiagram";
        public const string Fn_EA_OnPostInitialized = "EA_OnPostInitialized";
        public const string Fn_EA_OnPostOpenDiagram = "EA_OnPostOpenDiagram";
        public const string Fn_EA_OnPreExitInstance = "EA_OnPreExitInstance";
        public const string Fn_EA_OnInitializeTechnologies = "EA_OnInitializeTechnologies";
        public const string Fn_ProxyStateUpdate = "ProxyStateUpdate";
    }
}
