// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// only the members the connectors use.

namespace AlraNex.Connect.Common.Authentication
{
    /// <summary>
    /// How a connector signs in to its server.
    /// </summary>
    public enum AuthenticationType
    {
        Username,
        AccessToken,
        // The Polarion add-in offers its token sign-in under these names (009 offers Login, 031 defaults
        // to Bearer); its client handles it as AccessToken.
        Login = AccessToken,
        Bearer = AccessToken,
        HttpBasic,
        OAuth,
        // The add-ins offer OAuth 2 client credentials under this name; the clients handle it as OAuth.
        OAuth2 = OAuth
    }
}

namespace AlraNex.Connect.Common.Authentication.Contracts
{
    /// <summary>
    /// User name and password for basic authentication.
    /// </summary>
    public interface IUserCredential
    {
        string Username { get; }
        string Password { get; }
    }

    /// <summary>
    /// Client id and secret for the OAuth client_credentials grant.
    /// </summary>
    public interface IApiCredential
    {
        string ClientId { get; }
        string ClientSecret { get; }
    }
}

namespace AlraNex.Connect.Common.Authentication.Api
{
    /// <summary>
    /// Server address and credentials handed to the generated OpenAPI clients.
    /// </summary>
    public interface IOpenApiConfiguration
    {
        string BasePath { get; }
        string? AccessToken { get; }
        string? Username { get; }
        string? Password { get; }
        /// <summary>Request timeout in milliseconds; 0 keeps the default.</summary>
        int Timeout { get; }
        IDictionary<string, string> DefaultHeader { get; }
    }

    /// <summary>
    /// Gives a current OpenAPI configuration (with a valid token) for each call.
    /// </summary>
    public interface IOpenApiAuthenticationProvider
    {
        string ApiUrl { get; }
        string WebUrl { get; }
        Task<IOpenApiConfiguration> GetOpenApiConfigurationAsync(CancellationToken cancellationToken = default);
    }
}
