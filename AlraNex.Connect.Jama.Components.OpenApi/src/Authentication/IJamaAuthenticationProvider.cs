using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Api;
using AlraNex.Connect.Common.Authentication.Contracts;

namespace AlraNex.Connect.Jama.Components.OpenApi.Authentication;

/// <summary>
/// Server address and sign-in data the Jama REST client works with: ApiUrl is {server}/rest/v1,
/// RestClientId names the Flurl client registered for the server.
/// </summary>
public interface IJamaAuthenticationProvider : IOpenApiAuthenticationProvider
{
    string RestClientId { get; }
    /// <summary>Request timeout in seconds.</summary>
    int HttpRequestTimeout { get; }
    AuthenticationType AuthenticationType { get; }
    IUserCredential ConfigUser { get; }
    IApiCredential ConfigApiCredential { get; }
}
