using System;
using System.Threading;
using System.Threading.Tasks;

using AlraNex.Connect.Jama.Addin.Settings;
using AlraNex.Connect.Jama.Components.OpenApi;
using AlraNex.Connect.Jama.Components.OpenApi.Authentication;

using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;

namespace AlraNex.Connect.Jama.Addin.Services;

/// <summary>
/// Provides services for interacting with Jama server information, including validating server URLs and retrieving
/// server version details.
/// </summary>
/// <remarks>JamaServerInfoService is designed for scenarios where Addin components need to verify Jama server compatibility or
/// retrieve up-to-date server info. All methods are asynchronous and support cancellation via CancellationToken,
/// making this service suitable for integration in responsive UI or background operations. This service depends on a
/// settings provider and an output service for logging and configuration purposes.</remarks>
public class JamaServerInfoService(
    ISettingsService<JamaUserSettings, JamaServerSetting> settingsService,
    IEaOutputService eaOutputService)
    : ServerInfoService<JamaUserSettings, JamaServerSetting, JamaServerInfo>(settingsService, eaOutputService),
        IJamaServerInfoService
{
    /// <summary>
    /// Asynchronously retrieves information about the specified Jama server, including its version and configuration
    /// details.
    /// </summary>
    /// <param name="server">The settings for the Jama server to query.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to observe while waiting for the operation to complete.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a <see cref="JamaServerInfo"/>
    /// instance describing the server's version and validity.</returns>
    public override async Task<JamaServerInfo> GetServerInfoAsync(JamaServerSetting server,
        CancellationToken cancellationToken = default)
    {
        // Every path returns these defaults unless it changes them: not valid, no help link, no
        // overridden version, empty version.
        string serverUrl = string.Empty;
        bool isValid = false;
        bool showHelpPageLink = false;
        bool useOverriddenVersion = false;
        string serverMessage = String.Empty;
        string serverVersion = string.Empty;

        // With a null server nothing is checked and the result carries the defaults with a null
        // setting.
        if (server is not null)
        {
            try
            {
                JamaAuthenticationProvider authProvider = new(server.GetAuthentication());
                serverUrl = authProvider.WebUrl;

                // An unusable URL returns at once without a network call; the message includes the
                // URL for the user.
                if (!IsUrlValid(authProvider.WebUrl))
                {
                    serverMessage = $"Invalid Server Url: {authProvider.WebUrl}";

                    return new JamaServerInfo(serverVersion, isValid, serverMessage, showHelpPageLink,
                        useOverriddenVersion, server);
                }

                // If the setting overrides the version, the helper fills validity, version and
                // message by reference, and no request is sent.
                if (UseOverridenServerVersion(server, ref isValid, ref serverVersion, ref serverMessage))
                {
                    useOverriddenVersion = true;
                    JamaServerInfo jamaServerInfo =
                        new(serverVersion, isValid, serverMessage, showHelpPageLink, useOverriddenVersion, server);

                    return jamaServerInfo;
                }

                // no need to authenticate here...
                _logger.Info($"Checking URL if it s a valid Jama server! serverURL: {authProvider.WebUrl}");

                // call name endpoint (without authentication)
                // if problems occured serverVersion will be string.empty
                serverVersion =
                    await JamaServerVersion.GetServerVersionAsync(authProvider.WebUrl, cancellationToken);

                // The version call yields an empty string on failure, so an empty version is the
                // only sign of an address that is not a Jama server.
                if (string.IsNullOrEmpty(serverVersion))
                {
                    isValid = false;
                    serverMessage = "Invalid Jama URL, please check URL.";
                }
                else
                {
                    isValid = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from building the authentication provider, ends as
                // an invalid result rather than escaping to the caller.
                serverMessage = "Couldn't connect to URL, please check URL.";
                _logger.Error(ex, "Error validating jama server.");
                isValid = false;
            }
        }

        // Reached when there is no server, the request finished, or it threw; the early returns
        // skip this line.
        JamaServerInfo result = new(serverVersion, isValid, serverMessage, showHelpPageLink, useOverriddenVersion, server);

        return result;
    }
}
