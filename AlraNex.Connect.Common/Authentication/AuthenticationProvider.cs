// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// server address and sign-in data of a connector, and the named Flurl client the REST clients use.
using Flurl.Http;
using AlraNex.Connect.Common.Authentication.Api;
using AlraNex.Connect.Common.Authentication.Contracts;

namespace AlraNex.Connect.Common.Authentication
{
    /// <summary>
    /// One configured server: its URL, how to sign in, and the credentials for that.
    /// </summary>
    public interface IServerAuthentication
    {
        string ServerUrl { get; }
        AuthenticationType AuthenticationType { get; }
        /// <summary>Personal access token (Bearer).</summary>
        string? AccessToken { get; }
        IUserCredential? UserCredential { get; }
        IApiCredential? ApiCredential { get; }
        /// <summary>Request timeout in seconds; 0 keeps the default.</summary>
        int HttpRequestTimeout { get; }
    }

    public class ServerAuthentication : IServerAuthentication
    {
        public string ServerUrl { get; set; } = string.Empty;
        public AuthenticationType AuthenticationType { get; set; }
        public string? AccessToken { get; set; }
        public IUserCredential? UserCredential { get; set; }
        public IApiCredential? ApiCredential { get; set; }
        public int HttpRequestTimeout { get; set; }
    }

    public interface IAuthenticationProvider : IOpenApiAuthenticationProvider
    {
        AuthenticationType AuthenticationType { get; }
        /// <summary>Name of the Flurl client registered for this server.</summary>
        string RestClientId { get; }
        /// <summary>Request timeout in seconds.</summary>
        int HttpRequestTimeout { get; }
        IUserCredential ConfigUser { get; }
        IApiCredential ConfigApiCredential { get; }
    }
}

namespace AlraNex.Connect.Common.Authentication.Providers
{
    using AlraNex.Connect.Common.Authentication;

    public class AuthenticationProvider : IAuthenticationProvider
    {
        public const int DEFAULT_HTTP_REQUEST_TIMEOUT = 100;

        private string? _accessToken;

        public AuthenticationProvider(IServerAuthentication configuration)
        {
            SetConfiguration(configuration);
        }

        public string ApiUrl { get; protected set; } = string.Empty;
        public string WebUrl { get; protected set; } = string.Empty;
        public AuthenticationType AuthenticationType { get; protected set; }
        public string RestClientId { get; protected set; } = string.Empty;
        public int HttpRequestTimeout { get; protected set; } = DEFAULT_HTTP_REQUEST_TIMEOUT;
        public IUserCredential ConfigUser { get; protected set; } = new UserCredentials();
        public IApiCredential ConfigApiCredential { get; protected set; } = new ApiCredentials();

        /// <summary>
        /// Takes the server's URL (as API and web address), sign-in type and credentials, and
        /// registers one Flurl client per server URL.
        /// </summary>
        protected virtual void SetConfiguration(IServerAuthentication configuration)
        {
            ArgumentNullException.ThrowIfNull(configuration);
            ApiUrl = configuration.ServerUrl;
            WebUrl = configuration.ServerUrl;
            AuthenticationType = configuration.AuthenticationType;
            _accessToken = configuration.AccessToken;
            ConfigUser = configuration.UserCredential ?? new UserCredentials();
            ConfigApiCredential = configuration.ApiCredential ?? new ApiCredentials();
            HttpRequestTimeout = configuration.HttpRequestTimeout > 0 ? configuration.HttpRequestTimeout : DEFAULT_HTTP_REQUEST_TIMEOUT;
            RestClientId = configuration.ServerUrl;
            FlurlHttp.Clients.GetOrAdd(RestClientId);
        }

        public virtual Task<IOpenApiConfiguration> GetOpenApiConfigurationAsync(CancellationToken cancellationToken = default) =>
            Task.FromResult<IOpenApiConfiguration>(new OpenApiConfiguration
            {
                BasePath = ApiUrl,
                AccessToken = _accessToken,
                Username = ConfigUser.Username,
                Password = ConfigUser.Password,
                Timeout = HttpRequestTimeout * 1000,
            });
    }

    public class OpenApiConfiguration : IOpenApiConfiguration
    {
        public string BasePath { get; set; } = string.Empty;
        public string? AccessToken { get; set; }
        public string? Username { get; set; }
        public string? Password { get; set; }
        public int Timeout { get; set; }
        public IDictionary<string, string> DefaultHeader { get; set; } = new Dictionary<string, string>();
    }
}

namespace AlraNex.Connect.Common.Authentication.Contracts
{
    public class UserCredentials : IUserCredential
    {
        public string Username { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;

        public void Reset()
        {
            Username = string.Empty;
            Password = string.Empty;
        }
    }

    public class ApiCredentials : IApiCredential
    {
        public string ClientId { get; set; } = string.Empty;
        public string ClientSecret { get; set; } = string.Empty;
    }
}

namespace AlraNex.Connect.Common.Extensions
{
    using Flurl;

    public static class UrlExtensions
    {
        /// <summary>
        /// The URL ending in the given path segments ("https://h/polarion" + ("rest","v1") gives
        /// "https://h/polarion/rest/v1"); unchanged when it already ends so.
        /// </summary>
        public static string EnsureUrlEndsWith(this string url, params string[] segments)
        {
            string root = url.EnsureUrlNotEndsWith(segments);
            return Url.Combine(new[] { root }.Concat(segments).ToArray());
        }

        /// <summary>
        /// The URL without the given trailing path segments (and without a trailing slash).
        /// </summary>
        public static string EnsureUrlNotEndsWith(this string url, params string[] segments)
        {
            string trimmed = url.TrimEnd('/');
            string suffix = "/" + string.Join("/", segments);
            return trimmed.EndsWith(suffix, StringComparison.OrdinalIgnoreCase) ? trimmed[..^suffix.Length] : trimmed;
        }
    }
}
