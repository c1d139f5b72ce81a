/*
 * Builds a PolarionServerInfo describing whether a configured Polarion server can be reached and
 * which version it runs. GetServerInfoAsync checks in order: a null server, an invalid web URL,
 * then an overridden version from the base class, and only then queries server metadata over the
 * REST API. Each earlier check returns at once, so later steps, including any network call, are
 * skipped.
 */
using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Addin.Settings;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Credentials;

namespace AlraNex.Connect.Polarion.Addin.Services;

/// <summary>
/// Represents a specific server info service for the Polarion tool.
/// </summary>
internal class PolarionServerInfoService : ServerInfoService<PolarionUserSettings, PolarionServerSetting, PolarionServerInfo>, IPolarionServerInfoService
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PolarionServerInfoService"/> class.
    /// </summary>
    /// <param name="settingsService">The settings service.</param>
    /// <param name="eaOutputService">The output service.</param>
    public PolarionServerInfoService(ISettingsService<PolarionUserSettings, PolarionServerSetting> settingsService, IEaOutputService eaOutputService)
        : base(settingsService, eaOutputService)
    {
    }

    /// <summary>
    /// Gets the server info async.
    /// </summary>
    /// <param name="server">The server.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>A task of type <see cref="PolarionServerInfo"/> with the information about the server.</returns>
    public override async Task<PolarionServerInfo> GetServerInfoAsync(PolarionServerSetting server, CancellationToken cancellationToken = default)
    {
        // These defaults are what the early returns carry: failure, an empty version and, for a
        // null server, an empty error message; showAdditionalInfo is never set to true in this
        // method.
        bool success = false;
        string version = string.Empty;
        string errorMessage = string.Empty;
        bool showAdditionalInfo = false;
        bool useOverriddenVersion = false;

        if (server is null)
        {
            return new PolarionServerInfo(version: string.Empty, success: success, errorMessage: errorMessage, showAdditionalInfo: showAdditionalInfo, useOverriddenVersion: useOverriddenVersion, server: server);
        }

        var authenticationProvider = new PolarionRestApiAuthenticationProvider(server.GetAuthentication());
        _ = authenticationProvider.WebUrl;
        // An invalid web URL ends the check before any client is created, and the offending URL is
        // echoed in the error message.
        if (!this.IsUrlValid(authenticationProvider.WebUrl))
        {
            errorMessage = $"Invalid Server Url: {authenticationProvider.WebUrl}";
            return new PolarionServerInfo(version: string.Empty, success: success, errorMessage: errorMessage, showAdditionalInfo: showAdditionalInfo, useOverriddenVersion: useOverriddenVersion, server: server);
        }

        // The base helper may fill success, version and errorMessage through the ref arguments;
        // when it returns true, those values are returned as they are and the server is never
        // contacted.
        if (this.UseOverridenServerVersion(server, ref success, ref version, ref errorMessage))
        {
            useOverriddenVersion = true;
            return new PolarionServerInfo(version: version, success: success, errorMessage: errorMessage, showAdditionalInfo: showAdditionalInfo, useOverriddenVersion: useOverriddenVersion, server: server);
        }

        try
        {
            _logger.Info($"Loading server metadata using Rest-Api: {authenticationProvider.ApiUrl}");
            // A new client with default REST API settings is built on every call and authenticates
            // through the provider created from the server's stored authentication.
            var client = new PolarionRestClient(new PolarionRestApiSetting(), authenticationProvider);
            var serverInfo = await client.GetServerMetadataAsync(cancellationToken);
            // On success the version comes from the metadata attributes; on failure the result's
            // own error message is passed on and the version stays empty.
            if (serverInfo.IsSuccess)
            {
                success = true;
                version = serverInfo.Item.Attributes.Version.ToString();
            }
            else
            {
                success = false;
                errorMessage = serverInfo.ErrorMessage;
            }
        }
        catch (Exception e)
        {
            // Exceptions from the metadata request are swallowed: the user sees a generic URL
            // message, and the details go only to the log.
            errorMessage = "Couldn't connect to URL, please check URL.";
            _logger.Error(e, "Error validating polarion server.");
            success = false;
        }

        return new PolarionServerInfo(version: version, success: success, errorMessage: errorMessage, showAdditionalInfo: showAdditionalInfo, useOverriddenVersion: useOverriddenVersion, server: server);
    }
}
