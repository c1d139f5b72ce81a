// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): the view models of the package configuration, server settings and
// update mapping dialogs.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Media;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.Contract;
using AlraNex.Connect.Common.Addin.GUI;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Settings.Credentials;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Contracts;
using UserCredentials = AlraNex.Connect.Common.ApiConnector.Settings.Credentials.UserCredentials;
using AlraNex.Connect.Common.Mapping;
using CommunityToolkit.Mvvm.Input;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using Nito.AsyncEx;
using NLog;

namespace AlraNex.Connect.Common.Addin.GUI.ViewModels
{
    /// <summary>What the configuration window binds to, whatever the connector's id type.</summary>
    public abstract class PackageConfigurationViewModelBase : ViewModelBase
    {
        /// <summary>
        /// The argument is true when the user confirms and false when the user cancels.
        /// </summary>
        public event EventHandler<bool>? CloseUi;

        public abstract string OperationButtonCaption { get; }
        /// <summary>
        /// The init accessor lets the derived constructor create the commands. null! only covers
        /// the time before that.
        /// </summary>
        public RelayCommand<object> OperationCommand { get; protected init; } = null!;
        public RelayCommand<object> ValidateMappingCommand { get; protected init; } = null!;
        public RelayCommand<object> OpenMappingFileDialogCommand { get; protected init; } = null!;
        public RelayCommand<object> SetDefaultMappingFileCommand { get; protected init; } = null!;
        public RelayCommand CancelCommand { get; }

        /// <summary>
        /// Cancel closes with false, so the caller can tell it apart from OperationCommand, which
        /// closes with true.
        /// </summary>
        protected PackageConfigurationViewModelBase() => CancelCommand = new RelayCommand(() => OnCloseUi(false));

        /// <summary>Closes the dialog; true confirms the configuration.</summary>
        protected virtual void OnCloseUi(bool e) => CloseUi?.Invoke(this, e);
    }

    /// <summary>
    /// The package configuration dialog: the server project, the mapping file and the import or
    /// export button; connectors add their own selections (documents, sets).
    /// </summary>
    public abstract class PackageConfigurationViewModel<TId, TUserSettings, TServerSetting> : PackageConfigurationViewModelBase
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new()
    {
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        protected readonly ISettingsService<TUserSettings, TServerSetting> _settingsService;
        protected readonly IDialogService<TUserSettings, TServerSetting> _dialogService;
        protected readonly IAppHelperService _appHelperService;
        protected readonly IConnector<TId> _connector;
        protected readonly IPathProviderService _pathProviderService;
        protected readonly Element _selectedPackageElement;
        protected readonly AsyncLock _LoadProjectDetailsLock = new();
        /// <summary>
        /// Backing list of the Projects view. A ListCollectionView over a plain List does not see
        /// added items by itself, so whoever fills this list must refresh Projects.
        /// </summary>
        protected readonly List<IProject<TId>> _projects = new();
        private readonly string _defaultMappingFile;
        /// <summary>
        /// Settings state kept for derived classes.
        /// </summary>
        protected PackageSettingStatus _settingsStatus;
        /// <summary>
        /// Settings state kept for derived classes.
        /// </summary>
        protected TId _previousSelectedProject = default!;
        /// <summary>
        /// Settings state kept for derived classes.
        /// </summary>
        protected IProject<TId>? _selectedProject;
        private string _selectedMappingFilePath = string.Empty;
        private bool _isMappingFileValid, _canPressImportButton, _canEditProjects, _loading, _allowChangeProjectValues;

        protected PackageConfigurationViewModel(ISettingsService<TUserSettings, TServerSetting> settingsService, IDialogService<TUserSettings, TServerSetting> dialogService,
            IAppHelperService appHelperService, Element selectedPackageElement, string importMappingFile, string exportMappingFile, Direction direction,
            IConnector<TId> connector, IPathProviderService pathProviderService)
        {
            _settingsService = settingsService;
            _dialogService = dialogService;
            _appHelperService = appHelperService;
            _selectedPackageElement = selectedPackageElement;
            _connector = connector;
            _pathProviderService = pathProviderService;
            DataFlow = direction;
            // When the given direction does not decide import or export, the package's tagged
            // value may replace the local copy. DataFlow keeps the value passed in. For example,
            // opened with Ask and a tag giving ToEa, DataFlow stays Ask while IsImport becomes
            // true.
            if (DataFlow is Direction.None or Direction.Default or Direction.Unknown or Direction.Ask)
                EaTaggedValueHelper.TryGetDirectionFromTaggedValue(selectedPackageElement, ref direction);
            IsImport = direction == Direction.ToEa;
            // The default mapping file follows the resolved direction and is also what
            // SetDefaultMappingFileCommand restores.
            _defaultMappingFile = IsImport ? importMappingFile : exportMappingFile;
            Projects = new ListCollectionView(_projects);
            // The project list is shown sorted by IProject.Name, ascending.
            Projects.SortDescriptions.Add(new SortDescription(nameof(IProject<TId>.Name), ListSortDirection.Ascending));
            // Confirming only closes the dialog with true. The caller then reads the chosen
            // project and mapping from this model.
            OperationCommand = new RelayCommand<object>(_ => OnCloseUi(true), o => OperationCanExecute(o!));
            // Not awaited. ValidateMappingAsync catches its own exceptions and shows them in a
            // message box.
            ValidateMappingCommand = new RelayCommand<object>(_ => _ = ValidateMappingAsync(), o => ValidateMappingCanExecute(o!));
            OpenMappingFileDialogCommand = new RelayCommand<object>(_ => _ = OpenMappingFileAsync(), o => OpenMappingFileDialogCanExecute(o!));
            SetDefaultMappingFileCommand = new RelayCommand<object>(_ => SelectedMappingFilePath = _defaultMappingFile, o => SetDefaultMappingFileCanExecute(o!));
            // Goes through the setter so the default file is checked at once. If the default is an
            // empty string, SetProperty sees no change and IsMappingFileValid stays false.
            SelectedMappingFilePath = _defaultMappingFile;
        }

        /// <summary>The direction the dialog was opened for.</summary>
        public Direction DataFlow { get; }
        public bool IsImport { get; }
        public override string OperationButtonCaption => IsImport ? "Import" : "Export";
        public ICollectionView Projects { get; }

        public IProject<TId>? SelectedProject
        {
            get => _selectedProject;
            set
            {
                // Re-selecting the same project does nothing. A new project starts loading its
                // details without waiting for them, then updates the button state and the
                // commands.
                if (SetProperty(ref _selectedProject, value))
                {
                    _ = Sharpnado.Tasks.TaskMonitor.Create(LoadProjectDetailsAsync);
                    EvaluateImportExportButtonEnabledState();
                    RaiseUpdateCommands();
                }
            }
        }

        public string SelectedMappingFilePath
        {
            get => _selectedMappingFilePath;
            set
            {
                if (SetProperty(ref _selectedMappingFilePath, value))
                {
                    // Each path change reads and parses the whole file again.
                    IsMappingFileValid = IsReadableMapping(value);
                    RaiseUpdateCommands();
                }
            }
        }

        public bool IsMappingFileValid { get => _isMappingFileValid; private set => SetProperty(ref _isMappingFileValid, value); }

        public bool CanPressImportButton
        {
            get => _canPressImportButton;
            set
            {
                // OperationCanExecute depends on this value, so a change re-evaluates the
                // commands.
                if (SetProperty(ref _canPressImportButton, value))
                    RaiseUpdateCommands();
            }
        }

        public bool CanEditProjects { get => _canEditProjects; set => SetProperty(ref _canEditProjects, value); }
        public bool Loading { get => _loading; set => SetProperty(ref _loading, value); }
        /// <summary>Project and location may be changed (a package not yet bound to a location).</summary>
        public bool AllowChangeProjectValues { get => _allowChangeProjectValues; set => SetProperty(ref _allowChangeProjectValues, value); }

        protected abstract Task LoadProjectsAsync();

        protected abstract Task LoadProjectDetailsAsync();

        /// <summary>
        /// By default, selecting a project is enough. Derived dialogs can add their own conditions,
        /// such as a chosen document.
        /// </summary>
        protected virtual void EvaluateImportExportButtonEnabledState() => CanPressImportButton = SelectedProject != null;

        protected virtual bool OperationCanExecute(object obj) => IsMappingFileValid && CanPressImportButton;
        protected virtual bool ValidateMappingCanExecute(object obj) => IsMappingFileValid && SelectedProject != null;
        protected virtual bool OpenMappingFileDialogCanExecute(object obj) => true;
        protected virtual bool SetDefaultMappingFileCanExecute(object obj) => true;

        /// <summary>
        /// Commands are re-evaluated on the UI thread because this can be called while project
        /// details load in the background.
        /// </summary>
        public void RaiseUpdateCommands()
        {
            _appHelperService.InvokeOnUIThread(() =>
            {
                OperationCommand.NotifyCanExecuteChanged();
                ValidateMappingCommand.NotifyCanExecuteChanged();
                OpenMappingFileDialogCommand.NotifyCanExecuteChanged();
                SetDefaultMappingFileCommand.NotifyCanExecuteChanged();
            }, false);
        }

        /// <summary>
        /// A mapping counts as readable when the file exists and the Map constructor accepts its
        /// text without throwing. Any exception, including a read failure, gives false and a logged
        /// warning.
        /// </summary>
        private static bool IsReadableMapping(string path)
        {
            try
            {
                return File.Exists(path) && new Map(File.ReadAllText(path)) != null;
            }
            catch (Exception ex)
            {
                _logger.Warn($"Mapping file '{path}' is not valid: {ex.Message}");
                return false;
            }
        }

        private async Task OpenMappingFileAsync()
        {
            // The dialog opens at the current path. Cancelling returns null and leaves the path as
            // it was.
            string? file = await _dialogService.SelectFileAsync("Mapping file", "Mapping files (*.xml)|*.xml|All files (*.*)|*.*", SelectedMappingFilePath, false);
            if (file != null)
                SelectedMappingFilePath = file;
        }

        /// <summary>Checks the chosen mapping file against the item types of the chosen project.</summary>
        private async Task ValidateMappingAsync()
        {
            try
            {
                using IWaitCursorScope _ = _appHelperService.ShowWaitCursor(this);
                // SelectedProject can be dereferenced here because ValidateMappingCanExecute only
                // allows this command once a project is selected. The file is read again here, so
                // edits made after selection are checked. An empty problem list means the mapping
                // fits.
                IReadOnlyList<string> problems = await _connector.ValidateMappingAsync(await File.ReadAllTextAsync(SelectedMappingFilePath), SelectedProject!.Id);
                if (problems.Count == 0)
                    await _dialogService.MessageBox.ShowInfoAsync("The mapping fits the project.", "Mapping Validation");
                else
                    await _dialogService.MessageBox.ShowWarningAsync(string.Join(Environment.NewLine, problems), "Mapping Validation");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Mapping validation failed.");
                // Any failure, whether reading the file or contacting the server, is logged and
                // shown as an unknown error.
                await _dialogService.MessageBox.ShowErrorAsync(string.Format(Properties.Resources.ErrMsg_UnknownError, ex.Message), Properties.Resources.ErrMsgTitle_UnknownError);
            }
        }
    }

    /// <summary>
    /// ToString returns the enum name, so a list bound to these items without a template shows that
    /// name.
    /// </summary>
    public record AuthenticationTypeItem(AuthenticationType AuthType)
    {
        public override string ToString() => AuthType.ToString();
    }

    /// <summary>
    /// The server settings dialog: the list of servers, address and sign-in of the selected one,
    /// and a check of the server's version and the credentials.
    /// </summary>
    public abstract class ServerConfigurationViewModel<TUserSettings, TServerSetting> : ViewModelBase
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new()
    {
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        protected readonly ISettingsService<TUserSettings, TServerSetting> _settingsService;
        protected readonly IDialogService<TUserSettings, TServerSetting> _dialogService;
        protected readonly IAppHelperService _appHelperService;
        protected readonly List<AuthenticationTypeItem> _authenticationTypeList;
        private ServerModel<TServerSetting>? _selectedServer;
        private AuthenticationTypeItem? _selectedAuthenticationMode;
        private string _serverUrl = string.Empty, _username = string.Empty, _password = string.Empty, _accessToken = string.Empty;
        private string _clientId = string.Empty, _clientSecret = string.Empty, _versionMessage = string.Empty, _credentialsMessage = string.Empty;
        private bool _showHelpPageLink;
        /// <summary>
        /// Black until IsServerInfoValid reports a problem and sets it to red.
        /// </summary>
        private Brush _versionColor = Brushes.Black;

        protected ServerConfigurationViewModel(ISettingsService<TUserSettings, TServerSetting> settingsService, IDialogService<TUserSettings, TServerSetting> dialogService,
            IAppHelperService appHelperService)
        {
            _settingsService = settingsService;
            _dialogService = dialogService;
            _appHelperService = appHelperService;
            // These abstract methods run inside the base constructor, before the derived
            // constructor's body. Overrides must not rely on fields that the derived constructor
            // sets.
            _authenticationTypeList = GetSupportedAuthenticationTypes().Select(t => new AuthenticationTypeItem(t)).ToList();
            // The dialog edits ServerModel wrappers. The stored settings list is only replaced in
            // SaveAsync.
            ServerList = new ObservableCollection<ServerModel<TServerSetting>>(settingsService.Settings.ServerList.Select(s => new ServerModel<TServerSetting>(s)));
            // Adds a new server built from the current fields and selects it. The selection reads
            // the same values back and clears the messages.
            AddServerCommand = new RelayCommand(() => { var server = CreateOrUpdateFromViewModel(); ServerList.Add(server); SelectedServer = server; });
            // Writes the fields into the selected server's setting in place.
            UpdateServerCommand = new RelayCommand(() => CreateOrUpdateFromViewModel(SelectedServer), () => SelectedServer != null);
            // Removing a server does not delete its stored credentials. SaveAsync does that for
            // servers missing from the list.
            RemoveServerCommand = new RelayCommand(() => ServerList.Remove(SelectedServer!), () => SelectedServer != null);
            // Validation uses a fresh server built from the fields, so it checks unsaved input
            // without changing any listed server.
            ValidateCommand = new AsyncRelayCommand(() => ValidateCredentialsAsync(CreateOrUpdateFromViewModel().Setting));
            SaveCommand = new AsyncRelayCommand(SaveAsync);
            CancelCommand = new RelayCommand(() => CloseUi?.Invoke(this, false));
            // Preselects the active server by Id. With no match the selection stays null,
            // ReadSettings is not called and the fields keep their empty defaults.
            SelectedServer = ServerList.FirstOrDefault(s => s.Setting.Id == settingsService.Settings.ActiveServer?.Id);
            // Fills the default sign-in type only when no server set one, or when the server's
            // type is not among the supported ones.
            SelectedAuthenticationMode ??= _authenticationTypeList.FirstOrDefault(a => a.AuthType == GetDefaultAuthenticationType());
        }

        public event EventHandler<bool>? CloseUi;

        public ObservableCollection<ServerModel<TServerSetting>> ServerList { get; }
        public IReadOnlyList<AuthenticationTypeItem> AuthenticationTypes => _authenticationTypeList;
        public RelayCommand AddServerCommand { get; }
        public RelayCommand UpdateServerCommand { get; }
        public RelayCommand RemoveServerCommand { get; }
        public AsyncRelayCommand ValidateCommand { get; }
        public AsyncRelayCommand SaveCommand { get; }
        public RelayCommand CancelCommand { get; }

        public ServerModel<TServerSetting>? SelectedServer
        {
            get => _selectedServer;
            set
            {
                // Choosing the same server does nothing. Choosing null keeps the fields as they
                // are but updates the command states.
                if (!SetProperty(ref _selectedServer, value))
                    return;
                if (value != null)
                    ReadSettings(value.Setting);
                UpdateServerCommand.NotifyCanExecuteChanged();
                RemoveServerCommand.NotifyCanExecuteChanged();
            }
        }

        public AuthenticationTypeItem? SelectedAuthenticationMode { get => _selectedAuthenticationMode; set => SetProperty(ref _selectedAuthenticationMode, value); }
        public string ServerUrl { get => _serverUrl; set => SetProperty(ref _serverUrl, value); }
        public string Username { get => _username; set => SetProperty(ref _username, value); }
        public string Password { get => _password; set => SetProperty(ref _password, value); }
        public string AccessToken { get => _accessToken; set => SetProperty(ref _accessToken, value); }
        public string ClientId { get => _clientId; set => SetProperty(ref _clientId, value); }
        public string ClientSecret { get => _clientSecret; set => SetProperty(ref _clientSecret, value); }
        public string VersionMessage { get => _versionMessage; set => SetProperty(ref _versionMessage, value); }
        public string CredentialsMessage { get => _credentialsMessage; set => SetProperty(ref _credentialsMessage, value); }
        public Brush VersionColor { get => _versionColor; set => SetProperty(ref _versionColor, value); }
        public bool ShowHelpPageLink { get => _showHelpPageLink; set => SetProperty(ref _showHelpPageLink, value); }

        /// <summary>Checks the server's version and then the credentials; shows the outcome.</summary>
        public abstract Task ValidateCredentialsAsync(TServerSetting? server, CancellationToken cancellationToken = default);

        protected abstract IEnumerable<AuthenticationType> GetSupportedAuthenticationTypes();
        protected abstract AuthenticationType GetDefaultAuthenticationType();
        /// <summary>Fills a new server's connector-specific settings.</summary>
        protected abstract void SetConnectorSpecificSettings(TServerSetting newSetting);

        /// <summary>
        /// Hook for derived classes to load their extra fields when a server is selected.
        /// </summary>
        protected virtual void ReadSpecificSettings(TServerSetting serverSettings)
        {
        }

        /// <summary>Writes the fields of the dialog into the selected server.</summary>
        protected virtual void StoreSpecificSettings()
        {
            // SaveAsync calls this first, so field edits not yet applied with Update go into the
            // selected server when saving.
            if (SelectedServer != null)
                WriteSettings(SelectedServer.Setting);
        }

        /// <summary>A new server from the dialog's fields, or the given server updated with them.</summary>
        protected virtual ServerModel<TServerSetting> CreateOrUpdateFromViewModel(ServerModel<TServerSetting>? server = null)
        {
            if (server == null)
            {
                // Connector-specific defaults are set before WriteSettings, so the dialog's common
                // fields override any overlap.
                var setting = new TServerSetting();
                SetConnectorSpecificSettings(setting);
                server = new ServerModel<TServerSetting>(setting);
            }
            WriteSettings(server.Setting);
            return server;
        }

        /// <summary>
        /// Compares the common connection fields with ordinal string equality and ignores the
        /// server's Id. Derived classes can add their own fields.
        /// </summary>
        protected virtual bool IsContentEqual(TServerSetting source, TServerSetting target) =>
            source.ServerUrl == target.ServerUrl && source.AuthenticationType == target.AuthenticationType
            && source.UsernameCredentials.Username == target.UsernameCredentials.Username && source.UsernameCredentials.Password == target.UsernameCredentials.Password
            && source.AccessTokenCredentials.Password == target.AccessTokenCredentials.Password
            && source.ApiCredentials.ClientId == target.ApiCredentials.ClientId && source.ApiCredentials.ClientSecret == target.ApiCredentials.ClientSecret;

        /// <summary>False (and the reason shown) when the server cannot be reached or its version is not supported.</summary>
        protected bool IsServerInfoValid(IServerInfo serverInfo)
        {
            // Both conditions must hold: the server answered, and its version is supported.
            if (serverInfo.IsValid && serverInfo.IsSupported)
                return true;
            // A server that answered with an unsupported version gets a version message. An
            // unreachable server shows the server's own message instead.
            VersionMessage = serverInfo.IsValid ? $"Server version {serverInfo.ServerVersion.ToUsableString()} is not supported." : serverInfo.ServerMessage;
            VersionColor = Brushes.Red;
            // The help link always appears for an unsupported version. For an unreachable server,
            // it appears only when the server info asks for it.
            ShowHelpPageLink = serverInfo.ShowHelpPageLink || serverInfo.IsValid;
            return false;
        }

        protected void CheckValidateResult(ValidationResult validationResult)
        {
            // Any state other than Connected is reported as a failure with the result's message.
            CredentialsMessage = validationResult.State == ValidationResult.ConnectionState.Connected ? "Connection successful." : $"Connection failed: {validationResult.Message}";
            _logger.Info(CredentialsMessage);
        }

        private void ReadSettings(TServerSetting setting)
        {
            ServerUrl = setting.ServerUrl;
            // When the server's sign-in type is not supported, the current choice stays.
            SelectedAuthenticationMode = _authenticationTypeList.FirstOrDefault(a => a.AuthType == setting.AuthenticationType) ?? SelectedAuthenticationMode;
            Username = setting.UsernameCredentials.Username;
            Password = setting.UsernameCredentials.Password;
            AccessToken = setting.AccessTokenCredentials.Password;
            ClientId = setting.ApiCredentials.ClientId;
            ClientSecret = setting.ApiCredentials.ClientSecret;
            // Clears results left over from checking another server.
            VersionMessage = CredentialsMessage = string.Empty;
            ReadSpecificSettings(setting);
        }

        private void WriteSettings(TServerSetting setting)
        {
            // Only the URL is trimmed; the credentials are stored exactly as typed. New credential
            // objects replace the old ones instead of modifying them.
            setting.ServerUrl = ServerUrl.Trim();
            setting.AuthenticationType = SelectedAuthenticationMode?.AuthType ?? GetDefaultAuthenticationType();
            setting.UsernameCredentials = new UserCredentials { Username = Username, Password = Password };
            setting.AccessTokenCredentials = new UserCredentials { Password = AccessToken };
            setting.ApiCredentials = new ApiCredentials { ClientId = ClientId, ClientSecret = ClientSecret };
        }

        private async Task SaveAsync()
        {
            StoreSpecificSettings();
            // Settings that existed before but are no longer in the dialog's list have their
            // stored credentials removed before the list is replaced.
            foreach (TServerSetting removed in _settingsService.Settings.ServerList.Except(ServerList.Select(s => s.Setting)))
                CommonExtensionMethods.RemoveCredentialManager(removed.CredentialManagerId);
            _settingsService.Settings.ServerList = ServerList.Select(s => s.Setting).ToList();
            // With no server selected, the active server id becomes empty.
            _settingsService.Settings.ActiveServerId = SelectedServer?.Setting.Id ?? string.Empty;
            await _settingsService.SaveUserSettingsAsync();
            // Closes only after saving has finished.
            CloseUi?.Invoke(this, true);
        }
    }

    /// <summary>Edits the mapping stored on a package (load from file, check against the server).</summary>
    public class UpdateMappingViewModel<TId, TUserSettings, TServerSetting>(IConnector<TId> connector, IDialogService<TUserSettings, TServerSetting> dialogService)
        : ViewModelBase, IUpdateMappingViewModel<TId>
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new()
    {
        /// <summary>
        /// Holds the check result text or the error text.
        /// </summary>
        private string _mappingString = string.Empty, _problems = string.Empty;

        public event EventHandler<bool>? CloseUi;

        public string MappingString { get => _mappingString; set => SetProperty(ref _mappingString, value); }
        public string Problems { get => _problems; set => SetProperty(ref _problems, value); }
        public TId ExternalId { get; set; } = default!;
        public bool IsConfigurationPackage { get; set; }

        /// <summary>
        /// The expression body creates a new command object each time the property is read.
        /// </summary>
        public AsyncRelayCommand LoadFromFileCommand => new(async () =>
        {
            // The dialog opens without a start path. Cancelling leaves the mapping text unchanged.
            string? file = await dialogService.SelectFileAsync("Mapping file", "Mapping files (*.xml)|*.xml|All files (*.*)|*.*", null, false);
            if (file != null)
                MappingString = await File.ReadAllTextAsync(file);
        });

        public AsyncRelayCommand ValidateCommand => new(async () =>
        {
            try
            {
                // Checks the text currently in the editor, not a file, against ExternalId.
                // ExternalId keeps its default value until the caller sets it.
                IReadOnlyList<string> problems = await connector.ValidateMappingAsync(MappingString, ExternalId);
                Problems = problems.Count == 0 ? "The mapping fits the server." : string.Join(Environment.NewLine, problems);
            }
            catch (Exception ex)
            {
                // Errors show in the Problems text rather than in a message box.
                Problems = ex.Message;
            }
        });

        /// <summary>
        /// True tells the caller to take MappingString. Like the other commands here, a new
        /// instance is created on each read.
        /// </summary>
        public RelayCommand OkCommand => new(() => CloseUi?.Invoke(this, true));
        public RelayCommand CancelCommand => new(() => CloseUi?.Invoke(this, false));
    }
}
