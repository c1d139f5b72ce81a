namespace AlraNex.Connect.Jama.Components.OpenApi.Client;

/// <summary>
/// A failed API call: the HTTP status (or another code) and the error body if there was one.
/// </summary>
public class ApiException : Exception
{
    public int ErrorCode { get; set; }

    public string? ErrorContent { get; private set; }

    public ApiException() { }

    public ApiException(int errorCode, string message) : base(message)
    {
        ErrorCode = errorCode;
    }

    public ApiException(int errorCode, string message, string? errorContent) : this(errorCode, message)
    {
        ErrorContent = errorContent;
    }

    public ApiException(int errorCode, string message, Exception innerException) : base(message, innerException)
    {
        ErrorCode = errorCode;
    }
}
