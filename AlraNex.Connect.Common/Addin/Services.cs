// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): the add-in's services (EA and UI thread, message boxes, output tab,
// names and paths, the user settings file, server checks).
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using AlraNex.Connect.Common.Addin.Features;
using AlraNex.Connect.Common.Addin.GUI;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using AlraNex.Connect.Common.ApiConnector.Reader;
using AlraNex.Connect.Common.ApiConnector.Settings.Credentials;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Contracts;
using UserCredentials = AlraNex.Connect.Common.ApiConnector.Settings.Credentials.UserCredentials;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;
using MelteBex.Components.Licensing.RLM;
using Newtonsoft.Json;
using NLog;

namespace AlraNex.Connect.Common.Addin.Services
{
    /// <summary>
    /// Holds the EA repository, the WPF dispatcher and the extract-only flag that the other
    /// services read. EaRepository starts as null, so it must be assigned before
    /// EaConnectionString, EaProcessIs32bit or the output tab is used.
    /// </summary>
    public class AppHelperService(Dispatcher dispatcher, bool extractOnlyMode) : IAppHelperService
    {
        /// <summary>
        /// A Win32 call that reports, through its out value, whether the given process runs under
        /// WOW64.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool IsWow64Process(IntPtr process, out bool wow64Process);

        public IExtendedRepository EaRepository { get; set; } = null!;
        public string EaConnectionString => EaRepository.GetConnectionString();
        public bool ExtractOnlyMode { get; } = extractOnlyMode;
        public Dispatcher Dispatcher { get; } = dispatcher;

        /// <summary>EA runs as a 32-bit process on a 64-bit Windows (WOW64).</summary>
        public bool EaProcessIs32bit
        {
            get
            {
                using Process ea = Process.GetProcessById(EaRepository.GetEAProcessId());
                // The checks short-circuit: on a 32-bit OS the result is false without calling
                // Windows, and a failed IsWow64Process call also gives false. Only a successful
                // call that reports WOW64 gives true. The using statement releases the Process
                // object after the check.
                return Environment.Is64BitOperatingSystem && IsWow64Process(ea.Handle, out bool wow64) && wow64;
            }
        }

        /// <summary>
        /// Runs the action on the dispatcher's thread. On that thread it runs at once, whatever
        /// wait says. From another thread, wait true blocks through Invoke until the action
        /// finishes, and wait false queues it through BeginInvoke and returns before it runs.
        /// </summary>
        public void InvokeOnUIThread(Action action, bool wait = true)
        {
            if (Dispatcher.CheckAccess())
                action();
            else if (wait)
                Dispatcher.Invoke(action);
            else
                Dispatcher.BeginInvoke(action);
        }

        /// <summary>
        /// Each call creates a new scope object bound to this service.
        /// </summary>
        public IWaitCursorScope ShowWaitCursor(object viewModel) => new WaitCursorScope(this);
    }

    /// <summary>Message boxes on the UI thread; without UI ("extractOnlyMode") the message is only logged.</summary>
    public class MessageBoxService(IAppHelperService appHelperService) : IMessageBoxService
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Every message is logged first, so it reaches the log even when no box is shown. In
        /// extract-only mode the task completes at once with None, which makes the Yes/OK checks
        /// below return false. Otherwise the box is shown through the dispatcher, and the task
        /// completes with the button the user pressed.
        /// </summary>
        private Task<MessageBoxResult> ShowAsync(string message, string caption, MessageBoxButton buttons, MessageBoxImage image)
        {
            _logger.Info($"{caption}: {message}");
            if (appHelperService.ExtractOnlyMode)
                return Task.FromResult(MessageBoxResult.None);
            return appHelperService.Dispatcher.InvokeAsync(() => MessageBox.Show(message, caption, buttons, image)).Task;
        }

        public async Task<bool> ShowErrorAsync(string message, string caption, string? infoLink = null, string? infoLinkText = null)
        {
            // With a link, a blank line and a labelled link line are appended: message "Failed",
            // link "L" and no link text give "Failed", an empty line, then "More information: L".
            // Without a link the message is shown unchanged.
            string text = string.IsNullOrEmpty(infoLink) ? message : $"{message}{Environment.NewLine}{Environment.NewLine}{(string.IsNullOrEmpty(infoLinkText) ? "More information" : infoLinkText)}: {infoLink}";
            // True only when OK was pressed; in extract-only mode the result is None, so this
            // returns false.
            return await ShowAsync(text, caption, MessageBoxButton.OK, MessageBoxImage.Error) == MessageBoxResult.OK;
        }

        public async Task<bool> ShowWarningAsync(string message, string caption, string? buttonText = null) =>
            await ShowAsync(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning) == MessageBoxResult.OK;

        public Task ShowInfoAsync(string message, string caption) => ShowAsync(message, caption, MessageBoxButton.OK, MessageBoxImage.Information);

        /// <summary>
        /// True only for Yes; No, a closed box, or extract-only mode (None) all give false.
        /// </summary>
        public async Task<bool> ShowQuestionAsync(string message, string caption) =>
            await ShowAsync(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
    }

    /// <summary>Writes to the connector's own tab of EA's output window (and to the log).</summary>
    public class EaOutputService(IAppHelperService appHelperService, INameAndLinkService nameAndLinkService) : IEaOutputService
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// A per-instance flag: the output tab is created and made visible on the first Tab call
        /// only, and later calls reuse it by name.
        /// </summary>
        private bool _tabCreated;

        /// <summary>
        /// Builds a new tab descriptor on each call, named after the connector so that EA addresses
        /// the same tab each time; the optional text is the line to write.
        /// </summary>
        private OutputTab Tab(string? text = null)
        {
            var tab = new OutputTab { Name = nameAndLinkService.ConnectorName, Text = text };
            if (!_tabCreated)
            {
                appHelperService.EaRepository.CreateOutputTab(tab);
                appHelperService.EaRepository.EnsureOutputVisible(tab);
                _tabCreated = true;
            }
            return tab;
        }

        public void WriteOutput(string message)
        {
            // The message is logged before the repository check, so messages written before
            // EaRepository is set still reach the log.
            _logger.Info(message);
            if (appHelperService.EaRepository != null)
                appHelperService.EaRepository.WriteOutput(Tab(message));
        }

        public void Clear()
        {
            // Clearing before any write also creates and shows the tab, because Tab runs its
            // first-call setup here as well.
            if (appHelperService.EaRepository != null)
                appHelperService.EaRepository.ClearOutput(Tab());
        }
    }

    /// <summary>
    /// Holds the connector's id, display name and licence name, none of which change; the id
    /// prefixes the file names and the name titles the output tab and message boxes.
    /// </summary>
    public class NameAndLinkService(string connectorId, string connectorName, string licenseName) : INameAndLinkService
    {
        public string ConnectorId { get; } = connectorId;
        public string ConnectorName { get; } = connectorName;
        public string LicenseName { get; } = licenseName;
    }

    public class LocalFileNameProvider : IFileNameProvider
    {
        public LocalFileNameProvider(INameAndLinkService nameAndLinkService)
        {
            // The names derive from the connector id: an id "Xy" gives XyExportMapping.xml,
            // XyImportMapping.xml and XyUserSettings.json. The protected setters let derived
            // providers replace them.
            ExportMapping = $"{nameAndLinkService.ConnectorId}ExportMapping.xml";
            ImportMapping = $"{nameAndLinkService.ConnectorId}ImportMapping.xml";
            UserSettings = $"{nameAndLinkService.ConnectorId}UserSettings.json";
        }

        public string ExportMapping { get; protected set; }
        public string ImportMapping { get; protected set; }
        public string UserSettings { get; protected set; }
    }

    /// <summary>
    /// The add-in's folders: settings and mapping files under the user's application data, the
    /// diagram images under the temp folder; also sets the licence and RLM log paths left empty.
    /// </summary>
    public class PathProviderService : IPathProviderService
    {
        private readonly IFileNameProvider _fileNameProvider;

        public PathProviderService(IFileNameProvider fileNameProvider, INameAndLinkService? nameAndLinkService, IMessageBoxService? messageBoxService,
            IEaOutputService? eaOutput, IAppHelperService? appHelperService, LicenseControllerSettings? licenseControllerSettings, string app)
        {
            _fileNameProvider = fileNameProvider;
            // Example: app "Addin" gives ApplicationData\MelteBex\AlraNex.Connect\Addin, with a
            // Logs folder below it.
            AppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelteBex", "AlraNex.Connect", app);
            LogFolder = Path.Combine(AppDataFolder, "Logs");
            DiagramImagesFolder = Path.Combine(Path.GetTempPath(), "AlraNex.Connect", app, "DiagramImages");
            try
            {
                // Creating LogFolder also creates AppDataFolder above it, so the settings and
                // mapping files have a folder. Only IO and access errors are caught; the
                // constructor still completes and the path properties keep their values.
                Directory.CreateDirectory(LogFolder);
                Directory.CreateDirectory(DiagramImagesFolder);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                // The message box task is discarded, so the constructor does not wait for the
                // user. The caption falls back to app when no name service is given.
                _ = messageBoxService?.ShowErrorAsync($"The folder '{AppDataFolder}' cannot be created: {ex.Message}", nameAndLinkService?.ConnectorName ?? app);
            }
            // Fills in only the paths the caller left empty, so licence and RLM log locations that
            // are already configured are kept.
            if (licenseControllerSettings != null)
            {
                if (string.IsNullOrEmpty(licenseControllerSettings.LicensePath))
                    licenseControllerSettings.LicensePath = Path.Combine(AppDataFolder, "Licenses");
                if (string.IsNullOrEmpty(licenseControllerSettings.LogFilePathRLM))
                    licenseControllerSettings.LogFilePathRLM = Path.Combine(LogFolder, "rlm.log");
            }
        }

        public string AppDataFolder { get; }
        public string LogFolder { get; }
        public string DiagramImagesFolder { get; }
        public string UserSettingsFile => Path.Combine(AppDataFolder, _fileNameProvider.UserSettings);
        public string ImportMappingFile => MappingFile(_fileNameProvider.ImportMapping);
        public string ExportMappingFile => MappingFile(_fileNameProvider.ExportMapping);

        /// <summary>The user's mapping file, else the one installed with the add-in.</summary>
        private string MappingFile(string name)
        {
            string userFile = Path.Combine(AppDataFolder, name);
            string installed = Path.Combine(AppContext.BaseDirectory, name);
            // The user's copy wins when it exists, and the installed copy is used only when the
            // user has none. When neither file exists the user path is returned, so a later save
            // lands in the application data folder.
            return File.Exists(userFile) || !File.Exists(installed) ? userFile : installed;
        }
    }

    /// <summary>The user settings file (JSON); server secrets go to the Windows credential store.</summary>
    public abstract class SettingsService<TUserSettings, TServerSetting> : ISettingsService<TUserSettings, TServerSetting>
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new()
    {
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        protected readonly IPathProviderService _pathProviderService;
        protected readonly INameAndLinkService? _nameAndLinkService;
        protected readonly IEaOutputService _eaOutput;
        /// <summary>
        /// Starts with default settings, so Settings can be read before LoadUserSettingsAsync
        /// finishes; each load replaces the whole object.
        /// </summary>
        protected TUserSettings _userSettings = new();

        protected SettingsService(IPathProviderService pathProviderService, INameAndLinkService? nameAndLinkService, IEaOutputService eaOutput)
        {
            _pathProviderService = pathProviderService;
            _nameAndLinkService = nameAndLinkService;
            _eaOutput = eaOutput;
        }

        public TUserSettings Settings => _userSettings;
        public AddinFeatures AddinFeatures { get; } = new();
        public string ConnectorId => _nameAndLinkService?.ConnectorId ?? string.Empty;

        /// <summary>
        /// The steps run in order: read the file, apply it, then let a derived class decide from
        /// the original JSON whether to migrate. If it migrates, the file is read and applied
        /// again, so the migration must have rewritten the file. UpgradeSettingsAsync then sees the
        /// final object. A missing file reads as "{}", which gives the defaults.
        /// </summary>
        public async Task LoadUserSettingsAsync()
        {
            string json = await LoadSettingsFromFileAsync().ConfigureAwait(false);
            ApplySettings(json);
            if (await MigrateSettingsJsonIsNecessaryAsync(json).ConfigureAwait(false))
                ApplySettings(await LoadSettingsFromFileAsync().ConfigureAwait(false));
            await UpgradeSettingsAsync(_userSettings).ConfigureAwait(false);
        }

        public Task SaveUserSettingsAsync() => SaveToFileAsync(_userSettings);

        /// <summary>
        /// A deserialization error is only logged. A null result, or one that fails
        /// SettingsAreValid, falls back to defaults and says so in the EA output. Secrets are
        /// loaded from the credential store for each server before the object replaces
        /// _userSettings.
        /// </summary>
        private void ApplySettings(string json)
        {
            TUserSettings? loaded = null;
            try
            {
                loaded = JsonConvert.DeserializeObject<TUserSettings>(json);
            }
            catch (JsonException ex)
            {
                _logger.Error(ex, $"The settings file '{_pathProviderService.UserSettingsFile}' cannot be read.");
            }
            if (loaded == null || !SettingsAreValid(loaded))
            {
                _eaOutput.WriteOutput($"The settings file '{_pathProviderService.UserSettingsFile}' is not valid; default settings are used.");
                loaded = new TUserSettings();
            }
            foreach (TServerSetting server in loaded.ServerList)
                LoadCredentials(server);
            _userSettings = loaded;
        }

        protected virtual Task<bool> MigrateSettingsJsonIsNecessaryAsync(string settingsAsJson) => Task.FromResult(false);

        /// <summary>
        /// Example: a file with "MaxConcurrentTasks": 0, or with an empty
        /// DiagramImageFileExtension, fails this check. The whole file is then replaced by
        /// defaults, servers included.
        /// </summary>
        protected virtual bool SettingsAreValid(TUserSettings settings) =>
            settings.ServerList != null && settings.RateLimit != null && settings.MaxConcurrentTasks > 0 && !string.IsNullOrEmpty(settings.DiagramImageFileExtension);

        protected virtual Task UpgradeSettingsAsync(TUserSettings userSettings) => Task.CompletedTask;

        protected async Task<string> LoadSettingsFromFileAsync()
        {
            string file = _pathProviderService.UserSettingsFile;
            return File.Exists(file) ? await File.ReadAllTextAsync(file).ConfigureAwait(false) : "{}";
        }

        /// <summary>
        /// Each server gets its credential key before serialization, so the key is saved in the
        /// JSON, while the secrets, marked JsonIgnore, go only to the credential store. If a store
        /// write throws, the method stops before the file is written and the old file stays in
        /// place.
        /// </summary>
        protected async Task SaveToFileAsync(TUserSettings settings)
        {
            foreach (TServerSetting server in settings.ServerList)
            {
                if (string.IsNullOrEmpty(server.CredentialManagerId))
                    server.SetCredentialManagerId();
                CommonExtensionMethods.ToCredentialManager(server.CredentialManagerId, ActiveCredentials(server));
            }
            // Makes sure the settings folder exists before writing, even if PathProviderService
            // could not create it.
            Directory.CreateDirectory(Path.GetDirectoryName(_pathProviderService.UserSettingsFile)!);
            await File.WriteAllTextAsync(_pathProviderService.UserSettingsFile, JsonConvert.SerializeObject(settings, Formatting.Indented)).ConfigureAwait(false);
        }

        /// <summary>The secret the server's sign-in type uses (OAuth: client id and secret as user and password).</summary>
        private static IUserCredential ActiveCredentials(ServerSetting server) => server.AuthenticationType switch
        {
            AuthenticationType.OAuth => new UserCredentials { Username = server.ApiCredentials.ClientId, Password = server.ApiCredentials.ClientSecret },
            AuthenticationType.AccessToken => server.AccessTokenCredentials,
            _ => server.UsernameCredentials,
        };

        /// <summary>
        /// Mirrors ActiveCredentials. For OAuth, the stored user name and password are read back as
        /// client id and secret. For access tokens the whole record is kept, with the token as its
        /// password. Every other type gets user name credentials. Both switches must change
        /// together. An empty key or a missing entry gives empty credentials.
        /// </summary>
        private static void LoadCredentials(ServerSetting server)
        {
            UserCredentials stored = CommonExtensionMethods.FromCredentialManager(server.CredentialManagerId);
            switch (server.AuthenticationType)
            {
                case AuthenticationType.OAuth:
                    server.ApiCredentials = new ApiCredentials { ClientId = stored.Username, ClientSecret = stored.Password };
                    break;
                case AuthenticationType.AccessToken:
                    server.AccessTokenCredentials = stored;
                    break;
                default:
                    server.UsernameCredentials = stored;
                    break;
            }
        }
    }

    /// <summary>
    /// Base for server version checks: derived classes implement the typed GetServerInfoAsync, and
    /// callers that hold only the interface reach it through the explicit implementation below.
    /// </summary>
    public abstract class ServerInfoService<TUserSettings, TServerSetting, TServerInfo>(
        ISettingsService<TUserSettings, TServerSetting> settingsService,
        IEaOutputService eaOutputService) : IServerInfoService<TServerInfo>
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new() where TServerInfo : IServerInfo
    {
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        protected readonly ISettingsService<TUserSettings, TServerSetting> _settingsService = settingsService;
        protected readonly IEaOutputService _eaOutputService = eaOutputService;

        public abstract Task<TServerInfo> GetServerInfoAsync(TServerSetting server, CancellationToken cancellationToken = default);

        /// <summary>
        /// The cast throws InvalidCastException when a server setting of another type is passed.
        /// </summary>
        Task<TServerInfo> IServerInfoService<TServerInfo>.GetServerInfoAsync(ServerSetting server, CancellationToken cancellationToken) =>
            GetServerInfoAsync((TServerSetting)server, cancellationToken);

        protected bool IsUrlValid(string? url) =>
            Uri.TryCreate(url, UriKind.Absolute, out Uri? uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);

        /// <summary>A version set by hand in the server settings is used instead of asking the server.</summary>
        protected bool UseOverridenServerVersion(TServerSetting server, ref bool success, ref string version, ref string errorMessage)
        {
            // Returns false and leaves the ref values untouched, unless the server is a
            // VersionServerSetting with a non-empty override. In that case the override is
            // reported as a successful check with no error message.
            if (server is not VersionServerSetting { OverrideServerVersion: { Length: > 0 } overridden })
                return false;
            _logger.Info($"Server version of {server.ServerUrl} is overridden: {overridden}");
            success = true;
            version = overridden;
            errorMessage = string.Empty;
            return true;
        }
    }

    /// <summary>Asks the user whether a sync goes on despite a model problem.</summary>
    public class AddinIssueResolver<T>(IDialogService dialogService, IEaOutputService eaOutputService) : ISyncIssueResolver<T>
    {
        /// <summary>
        /// The problem is written to the EA output before the question, so it stays visible
        /// whatever the user answers.
        /// </summary>
        public bool ContinueOnDuplicateGuids(string eaGuid, IEnumerable<T> externalIds)
        {
            string message = $"The EA guid {eaGuid} is used by several server items: {string.Join(", ", externalIds)}.";
            eaOutputService.WriteOutput(message);
            // Blocks the calling thread until the question's task finishes; the Yes/No answer
            // decides whether the sync continues.
            return dialogService.MessageBox.ShowQuestionAsync(message + Environment.NewLine + "Continue anyway?", "Duplicate EA guid").GetAwaiter().GetResult();
        }
    }
}
