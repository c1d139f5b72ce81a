/*
 * Wraps response metadata so that a reply can report its error text by delegating to its Meta.
 */
using AlraNex.Connect.Common.Net;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;

public class ResponseMessage<T> : IExtractOperationError where T : IExtractOperationError
{
    public required T Meta { get; init; }

    public string GetErrorMessage() => Meta.GetErrorMessage();
}

public readonly struct MetaData : IExtractOperationError
{
    public required string Status { get; init; }

    public required string Message { get; init; }

    /// <summary>
    /// Formats the error as the status, then a colon, then the message, so status NOT_FOUND with
    /// message Missing gives NOT_FOUND: Missing.
    /// </summary>
    public string GetErrorMessage() => $"{Status}: {Message}";
}
