/*
 * Builds error metadata from a Flurl HTTP exception. It prefers the transport-level error kind
 * when the inner exception is an HttpRequestException, and uses the HTTP status code otherwise.
 */
using AlraNex.Connect.Common.Extensions;

using RestSharp;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class ErrorResponse
{
    /// <summary>
    /// Meta is created here so that the exception constructor, which chains to this one, can assign
    /// its fields.
    /// </summary>
    public ErrorResponse()
    {
        Meta = new ErrorMetaData();
    }

    public ErrorResponse(Flurl.Http.FlurlHttpException httpException) : this()
    {
        var httpErrorMessage = httpException.GetErrorMessage();

        if (httpException.InnerException is System.Net.Http.HttpRequestException httpRequestException)
        {
            Meta.Status = httpRequestException.HttpRequestError.ToString();
            Meta.Message = httpErrorMessage.Item1;
        }
        else
        {
            // When the exception has no status code, Status is set to an empty string.
            Meta.Status = httpException.StatusCode.HasValue
                ? httpException.StatusCode.Value.ToString()
                : string.Empty;

            Meta.Message = httpErrorMessage.Item1;
        }
    }

    public ErrorMetaData Meta { get; set; }
}
