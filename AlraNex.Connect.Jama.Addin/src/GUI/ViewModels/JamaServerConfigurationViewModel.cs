/*
 * Backs the server configuration screen for the connector. It supplies the authentication types on
 * offer, with OAuth2 as the default, and copies connector-specific fields onto a new server
 * setting. Credential validation first fetches server info and goes on only when the base class
 * accepts it. It then builds a short-lived API setting and authentication provider from the server
 * entry, opens an API connector, asks it to validate, and hands the outcome to the base class
 * check.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.Addin.GUI.ViewModels;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Jama.Addin.Properties;
using AlraNex.Connect.Jama.Addin.Services;
using AlraNex.Connect.Jama.Addin.Settings;
using AlraNex.Connect.Jama.Components.OpenApi.Authentication;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Credentials;

namespace AlraNex.Connect.Jama.Addin.GUI.ViewModels;

public class JamaServerConfigurationViewModel(
    ISettingsService<JamaUserSettings, JamaServerSetting> settingsService,
    IDialogService<JamaUserSettings, JamaServerSetting> dialogService,
    IAppHelperService appHelperService,
    IPathProviderService pathProviderService,
    IJamaServerInfoService jamaServerInfoService)
    : ServerConfigurationViewModel<JamaUserSettings, JamaServerSetting>(settingsService, dialogService,
        appHelperService)
{
    private readonly IPathProviderService _pathProviderService = pathProviderService;
    private readonly IJamaServerInfoService _jamaServerInfoService = jamaServerInfoService;

    public override async Task ValidateCredentialsAsync(JamaServerSetting server,
        CancellationToken cancellationToken = default)
    {
        var info = await _jamaServerInfoService.GetServerInfoAsync(server);
        // When the info is not accepted, no connector is created and the method returns without
        // checking credentials.
        if (IsServerInfoValid(info))
        {
            // This setting serves only the check. It uses a fixed external id and a connection
            // string that names no related model, and takes only link validation and relation page
            // size from the server entry.
            var setting = new JamaApiSetting(_pathProviderService.DiagramImagesFolder,
                true, false)
            {
                ExternalId = "1",
                EaConnectionString = "NoRelatedEaModel",
                ValidateEALinks = server.ValidateEALinks,
                PageSizeRelations = server.PageSizeRelations
            };

            var authentication = new JamaAuthenticationProvider(server.GetAuthentication());

            // The using declaration disposes the connector after validation and the result check,
            // including when either throws.
            using var connector = new JamaApiConnector(setting, authentication);

            var validateResult = await connector.ValidateCredentialsAsync(cancellationToken);
            CheckValidateResult(validateResult);
        }
    }

    protected override IEnumerable<AuthenticationType> GetSupportedAuthenticationTypes()
    {
        return JamaAuthenticationProvider.GetSupportedTypes();
    }

    protected override AuthenticationType GetDefaultAuthenticationType()
    {
        return AuthenticationType.OAuth2;
    }

    protected override void SetConnectorSpecificSettings(JamaServerSetting newSetting)
    {
        // Values come from the currently selected server when there is one. Otherwise the version
        // override is empty and relations are paged 1000 at a time.
        newSetting.OverrideServerVersion = SelectedServer?.Setting.OverrideServerVersion ?? string.Empty;
        newSetting.PageSizeRelations = SelectedServer?.Setting.PageSizeRelations ?? 1000;
    }
}
