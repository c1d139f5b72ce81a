// Part of the shared connector library AlraNex.Connect.Common, which is missing from the code:
// only the members this Jama client uses. Move to the shared library once it exists.
using System.Text.Json;
using Flurl.Http;

namespace AlraNex.Connect.Common.Net
{
    /// <summary>
    /// An error body that can say what went wrong.
    /// </summary>
    public interface IExtractOperationError
    {
        string GetErrorMessage();
    }

    public enum OperationResultState
    {
        Success,
        Warning,
        Error,
        NotFound
    }

    /// <summary>
    /// Outcome of a server write: success, or the error message and HTTP status.
    /// </summary>
    public class OperationResult
    {
        public OperationResultState State { get; set; }
        public bool IsSuccess => State == OperationResultState.Success;
        public string? ErrorMessage { get; set; }
        public int? StatusCode { get; set; }
        public string? OperationName { get; set; }

        public static OperationResult Success(string? operationName = null) =>
            new() { State = OperationResultState.Success, OperationName = operationName };

        public static OperationResult Error(string? errorMessage, int? statusCode = null, string? operationName = null) =>
            new() { State = OperationResultState.Error, ErrorMessage = errorMessage, StatusCode = statusCode, OperationName = operationName };

        /// <summary>
        /// Builds an error result from an exception; an HTTP error body of type T gives the message.
        /// </summary>
        public static async Task<OperationResult> ReadErrorContentAsync<T>(Exception exception, JsonSerializerOptions options, string? operationName = null) where T : IExtractOperationError
        {
            (string message, int? status) = await ReadErrorAsync<T>(exception, options).ConfigureAwait(false);
            return Error(message, status, operationName);
        }

        protected static async Task<(string Message, int? StatusCode)> ReadErrorAsync<T>(Exception exception, JsonSerializerOptions options) where T : IExtractOperationError
        {
            if (exception is not FlurlHttpException httpException)
                return (exception.Message, null);
            try
            {
                string body = await httpException.GetResponseStringAsync().ConfigureAwait(false);
                if (!string.IsNullOrEmpty(body) && JsonSerializer.Deserialize<T>(body, options) is { } error)
                    return (error.GetErrorMessage(), httpException.StatusCode);
            }
            catch (Exception) { /* no readable error body: the exception message is used */ }
            return (httpException.Message, httpException.StatusCode);
        }
    }

    /// <summary>
    /// An operation result that carries the item the operation produced.
    /// </summary>
    public class OperationResultItem<T> : OperationResult
    {
        public T? Item { get; set; }

        public static OperationResultItem<T> Success(T item, string? operationName = null) =>
            new() { State = OperationResultState.Success, Item = item, OperationName = operationName };

        public static OperationResultItem<T> NotFound(string? operationName = null) =>
            new() { State = OperationResultState.NotFound, ErrorMessage = "Not found", StatusCode = 404, OperationName = operationName };

        public static new OperationResultItem<T> Error(string? errorMessage, int? statusCode = null, string? operationName = null) =>
            new() { State = OperationResultState.Error, ErrorMessage = errorMessage, StatusCode = statusCode, OperationName = operationName };

        public static new async Task<OperationResultItem<T>> ReadErrorContentAsync<TError>(Exception exception, JsonSerializerOptions options, string? operationName = null) where TError : IExtractOperationError
        {
            (string message, int? status) = await ReadErrorAsync<TError>(exception, options).ConfigureAwait(false);
            return Error(message, status, operationName);
        }
    }
}
