namespace AlraNex.Connect.Jama.Components.OpenApi.Client;

/// <summary>
/// Status code, headers and deserialized body of an API call.
/// </summary>
public class ApiResponse<T>
{
    public ApiResponse(int statusCode, IDictionary<string, string> headers, T data)
    {
        StatusCode = statusCode;
        Headers = headers;
        Data = data;
    }

    public int StatusCode { get; }
    public IDictionary<string, string> Headers { get; }
    public T Data { get; }
}

/// <summary>
/// What every generated Api class exposes.
/// </summary>
public interface IApiAccessor
{
    Configuration Configuration { get; set; }
    ExceptionFactory ExceptionFactory { get; set; }
}
