using System.Collections;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using RestSharp;

namespace AlraNex.Connect.Jama.Components.OpenApi.Client;

/// <summary>
/// Sends the requests the generated Api classes build, and reads the JSON answers with Newtonsoft.Json.
/// </summary>
public class ApiClient
{
    /// <summary>
    /// Logger name under which request and result details are logged at debug level.
    /// </summary>
    public const string EXTENDED_API_LOGGER_NAME = "AlraNex.Connect.Jama.OpenApi.Extended";

    private static readonly RestClient _restClient = new(new RestClientOptions());

    private static readonly JsonSerializerSettings _serializerSettings = new() { NullValueHandling = NullValueHandling.Ignore };

    private readonly Configuration _configuration;

    public ApiClient(Configuration configuration)
    {
        _configuration = configuration;
    }

    /// <summary>
    /// Sends one request to BasePath + path and deserializes a successful answer into T.
    /// </summary>
    public async Task<RestResponse<T>> CallApiAsync<T>(string path, Method method, List<KeyValuePair<string, string>> queryParams, object postBody,
        Dictionary<string, string> headerParams, Dictionary<string, string> formParams, Dictionary<string, FileParameter> fileParams,
        Dictionary<string, string> pathParams, string contentType, CancellationToken cancellationToken = default)
    {
        foreach (KeyValuePair<string, string> param in pathParams)
            path = path.Replace("{" + param.Key + "}", Uri.EscapeDataString(param.Value ?? string.Empty));

        RestRequest request = new(new Uri(_configuration.BasePath.TrimEnd('/') + path), method);
        if (_configuration.Timeout > 0)
            request.Timeout = TimeSpan.FromMilliseconds(_configuration.Timeout);
        foreach (KeyValuePair<string, string> param in queryParams)
            request.AddQueryParameter(param.Key, param.Value);
        foreach (KeyValuePair<string, string> param in headerParams)
            request.AddOrUpdateHeader(param.Key, param.Value);
        foreach (KeyValuePair<string, string> param in formParams)
            request.AddParameter(param.Key, param.Value);
        foreach (FileParameter file in fileParams.Values)
            request.AddFile(file.Name, file.GetFile, file.FileName, file.ContentType);
        if (postBody is string text)
            request.AddStringBody(text, contentType ?? "application/json");
        else if (postBody != null)
            request.AddBody(postBody, contentType ?? "application/octet-stream");

        RestResponse response = await _restClient.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        RestResponse<T> result = new(request)
        {
            StatusCode = response.StatusCode,
            StatusDescription = response.StatusDescription,
            Content = response.Content,
            ContentType = response.ContentType,
            Headers = response.Headers,
            ResponseStatus = response.ResponseStatus,
            ErrorMessage = response.ErrorMessage,
            ErrorException = response.ErrorException,
            ResponseUri = response.ResponseUri
        };
        if (response.IsSuccessful && !string.IsNullOrWhiteSpace(response.Content))
        {
            try
            {
                result.Data = JsonConvert.DeserializeObject<T>(response.Content, _serializerSettings);
            }
            catch (JsonException ex)
            {
                throw new ApiException((int)response.StatusCode, $"Could not read the answer of {path}: {ex.Message}", response.Content);
            }
        }
        return result;
    }

    /// <summary>
    /// Writes a request body as JSON; unset (null) members are left out.
    /// </summary>
    public string Serialize(object obj) => JsonConvert.SerializeObject(obj, _serializerSettings);

    /// <summary>
    /// Gives the text of a path, query or header value: dates in ISO 8601, booleans in lower case,
    /// lists comma separated.
    /// </summary>
    public string ParameterToString(object obj) => obj switch
    {
        null => string.Empty,
        string s => s,
        DateTime dt => dt.ToString("o", CultureInfo.InvariantCulture),
        DateTimeOffset dto => dto.ToString("o", CultureInfo.InvariantCulture),
        bool b => b ? "true" : "false",
        IEnumerable list => string.Join(",", list.Cast<object>().Select(ParameterToString)),
        _ => Convert.ToString(obj, CultureInfo.InvariantCulture) ?? string.Empty
    };

    /// <summary>
    /// With "multi" a list gives one pair per element (name=a&amp;name=b); otherwise one pair.
    /// </summary>
    public IEnumerable<KeyValuePair<string, string>> ParameterToKeyValuePairs(string collectionFormat, string name, object value)
    {
        if (collectionFormat == "multi" && value is IEnumerable list and not string)
            return list.Cast<object>().Select(v => new KeyValuePair<string, string>(name, ParameterToString(v))).ToList();
        return [new KeyValuePair<string, string>(name, ParameterToString(value))];
    }

    /// <summary>
    /// JSON when offered, else the first type; null when the request has no body.
    /// </summary>
    public string SelectHeaderContentType(string[] contentTypes)
    {
        if (contentTypes.Length == 0)
            return null;
        return contentTypes.FirstOrDefault(IsJsonMime) ?? contentTypes[0];
    }

    /// <summary>
    /// JSON when accepted, else all types joined; null when none is given.
    /// </summary>
    public string SelectHeaderAccept(string[] accepts)
    {
        if (accepts.Length == 0)
            return null;
        return accepts.FirstOrDefault(IsJsonMime) ?? string.Join(",", accepts);
    }

    public static string Base64Encode(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

    private static bool IsJsonMime(string mime) =>
        mime.StartsWith("application/json", StringComparison.OrdinalIgnoreCase) || mime.EndsWith("+json", StringComparison.OrdinalIgnoreCase);
}
