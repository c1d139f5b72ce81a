using AlraNex.Connect.Common.Authentication.Api;
using RestSharp;

namespace AlraNex.Connect.Jama.Components.OpenApi.Client;

/// <summary>
/// Turns a finished response into the exception to throw, or null when it succeeded.
/// </summary>
public delegate Exception ExceptionFactory(string methodName, RestResponse response);

/// <summary>
/// Server address, credentials and headers used by the Api classes.
/// </summary>
public class Configuration : IOpenApiConfiguration
{
    private ApiClient? _apiClient;

    /// <summary>
    /// Shared defaults that a caller's configuration is merged over.
    /// </summary>
    public static Configuration Default { get; set; } = new();

    /// <summary>
    /// HTTP status 400 and above, or no answer at all, become an ApiException with the answer's body.
    /// </summary>
    public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
    {
        int status = (int)response.StatusCode;
        if (status >= 400)
            return new ApiException(status, $"Error calling {methodName}: {response.Content}", response.Content);
        if (status == 0)
            return new ApiException(status, $"Error calling {methodName}: {response.ErrorMessage}", response.ErrorMessage);
        return null;
    };

    public string BasePath { get; set; } = string.Empty;
    public string? AccessToken { get; set; }
    public string? Username { get; set; }
    public string? Password { get; set; }
    public int Timeout { get; set; }
    public IDictionary<string, string> DefaultHeader { get; set; } = new Dictionary<string, string>();

    public ApiClient ApiClient => _apiClient ??= new ApiClient(this);

    /// <summary>
    /// A new configuration holding the values of <paramref name="second"/> where it sets them, else
    /// those of <paramref name="first"/>; headers of both, the second's winning.
    /// </summary>
    public static Configuration MergeConfigurationsOpenApi(Configuration first, IOpenApiConfiguration second)
    {
        Dictionary<string, string> headers = new(first.DefaultHeader);
        foreach (KeyValuePair<string, string> header in second.DefaultHeader ?? new Dictionary<string, string>())
            headers[header.Key] = header.Value;
        return new Configuration
        {
            BasePath = string.IsNullOrEmpty(second.BasePath) ? first.BasePath : second.BasePath,
            AccessToken = second.AccessToken ?? first.AccessToken,
            Username = second.Username ?? first.Username,
            Password = second.Password ?? first.Password,
            Timeout = second.Timeout > 0 ? second.Timeout : first.Timeout,
            DefaultHeader = headers
        };
    }
}
