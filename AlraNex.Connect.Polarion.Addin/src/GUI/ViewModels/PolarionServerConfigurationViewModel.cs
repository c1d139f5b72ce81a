/*
 * Provides the Polarion-specific part of the server configuration dialog. It adds workflow,
 * branching and action id fields to the generic server editor. ReadSpecificSettings copies a
 * stored server setting into these properties. StoreSpecificSettings and
 * CreateOrUpdateFromViewModel copy them back, and IsContentEqual compares them.
 * ValidateCredentialsAsync first checks the server version and then attempts a REST connection
 * with the configured authentication.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using AlraNex.Connect.Common.Addin.GUI.ViewModels;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Polarion.Addin.Services;
using AlraNex.Connect.Polarion.Addin.Settings;
using AlraNex.Connect.Polarion.Components.RestApi;

namespace AlraNex.Connect.Polarion.Addin.GUI.ViewModels;

public class PolarionServerConfigurationViewModel : ServerConfigurationViewModel<PolarionUserSettings, PolarionServerSetting>
{
    private PolarionServerSetting? _polarionServer = null;
    private readonly IPolarionServerInfoService? _serverInfoService;
    private bool _enableWorkflow = true;
    private bool _enableBranching;
    private string _itemTypeId = string.Empty;
    private string _actionStartId = string.Empty;
    private string _actionEndId = string.Empty;
    private bool _useDocGenerator;

    public PolarionServerConfigurationViewModel(
        ISettingsService<PolarionUserSettings, PolarionServerSetting> settingsService,
        IDialogService<PolarionUserSettings, PolarionServerSetting> dialogService,
        IPolarionServerInfoService _serverInfoService,
        IAppHelperService appHelperService
        )
        : base(settingsService, dialogService, appHelperService)
    {
        this._serverInfoService = _serverInfoService;
    }

    /// <summary>
    /// The server argument is dereferenced with the null-forgiving operator, so callers must pass a
    /// non-null server.
    /// </summary>
    public override async Task ValidateCredentialsAsync(PolarionServerSetting? server, CancellationToken cancellationToken = default)
    {
        // get Polarion version via GetServerInfoAsync
        PolarionServerInfo srvInfo = await _serverInfoService!.GetServerInfoAsync(server!);

        // An invalid server info ends the check here, so credentials are tested only against a
        // server whose version passed.
        if (!IsServerInfoValid(srvInfo))
        {
            return;
        }

        // Both branches hide the help link and turn the message green. They differ only in whether
        // the text says that the version comes from the OverrideServerVersion setting.
        if (srvInfo.UseOverridenVersion)
        {
            _logger.Debug("Server version is overriden in config.json");
            VersionMessage = $"Polarion Version: {srvInfo.ServerVersion.ToUsableString()} (use OverrideServerVersion)";
            ShowHelpPageLink = false;
        }
        else
        {
            _logger.Debug("Polarion server is valid and supported.");
            ShowHelpPageLink = false;
            VersionMessage = $"Polarion Version: {srvInfo.ServerVersion.ToUsableString()}";
        }

        VersionColor = Brushes.Green;

        // validate credentials
        IServerAuthentication serverFromViewModel = server!.GetAuthentication();
        // The connector needs a setting object, but only the authentication built from the server
        // setting affects the credential check.
        AlraNex.Connect.Polarion.WeltaTro.Adapter.Credentials.PolarionRestApiSetting setting = new()
        {
            ExternalId = "1",
            EaConnectionString = "dummy.qeax",
        };
        PolarionRestApiAuthenticationProvider authenticationManager = new(serverFromViewModel);
        AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.PolarionRestApiConnector testConnect = new(setting, authenticationManager);
        ValidationResult checkResult = await testConnect.ValidateCredentialsAsync(cancellationToken);
        // The result is passed to the base class, which turns it into the messages the dialog
        // shows.
        CheckValidateResult(checkResult);
    }

    #region Properties

    public bool EnableWorkflow
    {
        get => _enableWorkflow;
        set => SetProperty(ref _enableWorkflow, value);
    }
    public bool EnableBranching
    {
        get => _enableBranching;
        set => SetProperty(ref _enableBranching, value);
    }
    public string ItemTypeId
    {
        get => _itemTypeId;
        set => SetProperty(ref _itemTypeId, value);
    }
    public string ActionStartId
    {
        get => _actionStartId;
        set => SetProperty(ref _actionStartId, value);
    }
    public string ActionEndId
    {
        get => _actionEndId;
        set => SetProperty(ref _actionEndId, value);
    }
    public bool UseDocGenerator
    {
        get => _useDocGenerator;
        set
        {
            if (SetProperty(ref _useDocGenerator, value))
            {
                // UseWorkflowGenerator is derived as the inverse of this flag, so bindings to it
                // are notified as well.
                UpdatePropertyChanged(nameof(UseWorkflowGenerator));
            }
        }
    }

    public bool UseWorkflowGenerator
    {
        get => !_useDocGenerator;
    }

    #endregion

    #region Private implementation

    [MemberNotNull(nameof(_polarionServer))]
    protected override void ReadSpecificSettings(PolarionServerSetting serverSettings)
    {
        // ignore if parameter is null
        if (serverSettings == null)
        {
            return;
        }

        _polarionServer = serverSettings;
        EnableWorkflow = _polarionServer.EnableWorkflow;
        ActionStartId = _polarionServer.ActionStartId;
        ActionEndId = _polarionServer.ActionEndId;
        EnableBranching = _polarionServer.EnableBranching;
        // The document generator is switched on for every server that is read, whatever the stored
        // setting holds.
        UseDocGenerator = true;
        // The authentication mode is reset to the default type on each read. If that type is not
        // in the supported list, the selection becomes null.
        SetAuthenticationTypeSelection();
    }

    protected override void StoreSpecificSettings()
    {
        // The base class stores its settings first. The Polarion fields are then written only when
        // a server was read earlier.
        base.StoreSpecificSettings();

        // ignore if not loaded
        if (_polarionServer == null)
        {
            return;
        }

        _polarionServer.EnableWorkflow = EnableWorkflow;
        _polarionServer.ActionStartId = ActionStartId;
        _polarionServer.ActionEndId = ActionEndId;
        _polarionServer.EnableBranching = EnableBranching;
    }

    private void SetAuthenticationTypeSelection()
    {
        SelectedAuthenticationMode = _authenticationTypeList.FirstOrDefault(a => a.AuthType == GetDefaultAuthenticationType());
    }

    protected override ServerModel<PolarionServerSetting> CreateOrUpdateFromViewModel(ServerModel<PolarionServerSetting>? server = null)
    {
        // The base method creates a new model or updates the given one, and the four Polarion
        // fields are then copied onto its setting.
        ServerModel<PolarionServerSetting> retval = base.CreateOrUpdateFromViewModel(server);
        retval.Setting.EnableWorkflow = EnableWorkflow;
        retval.Setting.ActionStartId = ActionStartId;
        retval.Setting.ActionEndId = ActionEndId;
        retval.Setting.EnableBranching = EnableBranching;

        return retval;
    }

    protected override bool IsContentEqual(PolarionServerSetting source, PolarionServerSetting target)
    {
        // A difference in any of the four Polarion fields makes the settings unequal without
        // consulting the base comparison, which checks the remaining fields.
        if (!(source.EnableBranching == target.EnableBranching
                && source.EnableWorkflow == target.EnableWorkflow
                && source.ActionStartId == target.ActionStartId
                && source.ActionEndId == target.ActionEndId))
        {
            return false;
        }

        return base.IsContentEqual(source, target);
    }

    protected override IEnumerable<AuthenticationType> GetSupportedAuthenticationTypes()
    {
        return PolarionRestApiAuthenticationProvider.GetSupportedTypes();
    }

    protected override AuthenticationType GetDefaultAuthenticationType()
    {
        return AuthenticationType.Bearer;
    }

    protected override void SetConnectorSpecificSettings(PolarionServerSetting newSetting)
    {
        // Values are copied from the currently selected server. With no selection, branching and
        // workflow default to true and the strings default to empty.
        newSetting.OverrideServerVersion = SelectedServer?.Setting.OverrideServerVersion ?? string.Empty;
        newSetting.EnableBranching = SelectedServer?.Setting.EnableBranching ?? true;
        newSetting.EnableWorkflow = SelectedServer?.Setting.EnableWorkflow ?? true;
        newSetting.ActionStartId = SelectedServer?.Setting.ActionStartId ?? string.Empty;
        newSetting.ActionEndId = SelectedServer?.Setting.ActionEndId ?? string.Empty;
    }
    #endregion
}
