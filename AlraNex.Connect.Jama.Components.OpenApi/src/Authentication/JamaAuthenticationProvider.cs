using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Api;
using AlraNex.Connect.Common.Authentication.Providers;
using AlraNex.Connect.Common.Extensions;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;

namespace AlraNex.Connect.Jama.Components.OpenApi.Authentication;

/// <summary>
/// Sign-in to a Jama server: ApiUrl is {server}/rest/v1, WebUrl the server itself (with a closing
/// slash, as page paths are appended to it). With OAuth the
/// generated Api classes get a client_credentials access token (renewed when it runs out), with
/// Basic the user name and password.
/// </summary>
public class JamaAuthenticationProvider : AuthenticationProvider, IJamaAuthenticationProvider
{
    private JamaRestApiClient? _tokenClient;

    public JamaAuthenticationProvider(IServerAuthentication configuration) : base(configuration)
    {
        SetConfiguration(configuration);
    }

    protected override void SetConfiguration(IServerAuthentication configuration)
    {
        base.SetConfiguration(configuration);
        ApiUrl = configuration.ServerUrl.EnsureUrlEndsWith(JamaRestApiClient.REST_ROUTE_API_SEGMENTS);
        WebUrl = configuration.ServerUrl.EnsureUrlNotEndsWith(JamaRestApiClient.REST_ROUTE_API_SEGMENTS) + "/";
    }

    public static IEnumerable<AuthenticationType> GetSupportedTypes()
    {
        yield return AuthenticationType.HttpBasic;
        yield return AuthenticationType.OAuth2;
    }

    public override async Task<IOpenApiConfiguration> GetOpenApiConfigurationAsync(CancellationToken cancellationToken = default)
    {
        IOpenApiConfiguration configuration = await base.GetOpenApiConfigurationAsync(cancellationToken).ConfigureAwait(false);
        if (AuthenticationType is not (AuthenticationType.OAuth or AuthenticationType.OAuth2) || configuration is not OpenApiConfiguration openApi)
            return configuration;
        _tokenClient ??= new JamaRestApiClient(this);
        openApi.AccessToken = (await _tokenClient.GetAccessTokenAsync(cancellationToken).ConfigureAwait(false)).AccessToken;
        openApi.Username = null;
        openApi.Password = null;
        return openApi;
    }
}
