// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// only the members the connectors use.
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
    /// Outcome of a server call: success, or the error message and HTTP status.
    /// </summary>
    public class OperationResult
    {
        public OperationResultState State { get; set; }
        public bool IsSuccess => State == OperationResultState.Success;
        public string? ErrorMessage { get; set; }
        public int? StatusCode { get; set; }
        public string? OperationName { get; set; }
        public Exception? Exception { get; set; }

        public static OperationResult Success(string? operationName = null) =>
            new() { State = OperationResultState.Success, OperationName = operationName };

        public static OperationResult Error(string? errorMessage, int? statusCode = null, string? operationName = null) =>
            new() { State = OperationResultState.Error, ErrorMessage = errorMessage, StatusCode = statusCode, OperationName = operationName };

        /// <summary>
        /// An error from an exception: its message, and the HTTP status of a failed call.
        /// </summary>
        public static OperationResult Error(Exception exception, string? operationName = null) =>
            new OperationResult().SetError(exception, operationName);

        /// <summary>
        /// Passes on the failure of an earlier result (its state, message and status).
        /// </summary>
        public static OperationResult Error(OperationResult failed, string? operationName = null) =>
            new OperationResult().SetError(failed, operationName);

        protected T SetError<T>(Exception exception, string? operationName) where T : OperationResult
        {
            State = OperationResultState.Error;
            ErrorMessage = exception.Message;
            StatusCode = exception is FlurlHttpException { StatusCode: not null } fex ? fex.StatusCode : null;
            Exception = exception;
            OperationName = operationName;
            return (T)this;
        }

        private OperationResult SetError(Exception exception, string? operationName) => SetError<OperationResult>(exception, operationName);

        protected T SetError<T>(OperationResult failed, string? operationName) where T : OperationResult
        {
            State = failed.State == OperationResultState.Success ? OperationResultState.Error : failed.State;
            ErrorMessage = failed.ErrorMessage;
            StatusCode = failed.StatusCode;
            Exception = failed.Exception;
            OperationName = operationName ?? failed.OperationName;
            return (T)this;
        }

        private OperationResult SetError(OperationResult failed, string? operationName) => SetError<OperationResult>(failed, operationName);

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

        /// <summary>The operations that led to this result (for error logs).</summary>
        public IEnumerable<string> GetCallerStack() => string.IsNullOrEmpty(OperationName) ? Array.Empty<string>() : new[] { OperationName };

        public override string ToString() => IsSuccess ? $"{OperationName}: {State}" : $"{OperationName}: {State} {StatusCode} {ErrorMessage}";
    }

    /// <summary>
    /// An operation result that carries the item the operation produced.
    /// </summary>
    public class OperationResultItem<T> : OperationResult
    {
        public T? Item { get; set; }

        public static OperationResultItem<T> Success(T item, string? operationName = null) =>
            new() { State = OperationResultState.Success, Item = item, OperationName = operationName };

        /// <summary>
        /// Success without an item (Item is default).
        /// </summary>
        public static OperationResultItem<T> EmtpySuccess(string? operationName = null) =>
            new() { State = OperationResultState.Success, OperationName = operationName };

        public static OperationResultItem<T> NotFound(string? operationName = null) =>
            new() { State = OperationResultState.NotFound, ErrorMessage = "Not found", StatusCode = 404, OperationName = operationName };

        public static new OperationResultItem<T> Error(string? errorMessage, int? statusCode = null, string? operationName = null) =>
            new() { State = OperationResultState.Error, ErrorMessage = errorMessage, StatusCode = statusCode, OperationName = operationName };

        /// <summary>
        /// An error that still carries an item (e.g. the kind of failure).
        /// </summary>
        public static OperationResultItem<T> Error(T item, string? errorMessage, int? statusCode = null, string? operationName = null) =>
            new() { State = OperationResultState.Error, Item = item, ErrorMessage = errorMessage, StatusCode = statusCode, OperationName = operationName };

        public static new OperationResultItem<T> Error(Exception exception, string? operationName = null) =>
            new OperationResultItem<T>().SetError<OperationResultItem<T>>(exception, operationName);

        public static new OperationResultItem<T> Error(OperationResult failed, string? operationName = null) =>
            new OperationResultItem<T>().SetError<OperationResultItem<T>>(failed, operationName);

        public static new async Task<OperationResultItem<T>> ReadErrorContentAsync<TError>(Exception exception, JsonSerializerOptions options, string? operationName = null) where TError : IExtractOperationError
        {
            (string message, int? status) = await ReadErrorAsync<TError>(exception, options).ConfigureAwait(false);
            return Error(message, status, operationName);
        }
    }

    /// <summary>
    /// An operation result that carries the list of items the operation produced (empty on error).
    /// </summary>
    public class OperationResultList<T> : OperationResult
    {
        public T[] Items { get; set; } = Array.Empty<T>();

        public int Count => Items.Length;

        public static OperationResultList<T> Success(IEnumerable<T> items, string? operationName = null) =>
            new() { State = OperationResultState.Success, Items = items.ToArray(), OperationName = operationName };

        public static OperationResultList<T> EmtpySuccess(string? operationName = null) =>
            new() { State = OperationResultState.Success, OperationName = operationName };

        public static new OperationResultList<T> Error(string? errorMessage, int? statusCode = null, string? operationName = null) =>
            new() { State = OperationResultState.Error, ErrorMessage = errorMessage, StatusCode = statusCode, OperationName = operationName };

        public static new OperationResultList<T> Error(Exception exception, string? operationName = null) =>
            new OperationResultList<T>().SetError<OperationResultList<T>>(exception, operationName);

        public static new OperationResultList<T> Error(OperationResult failed, string? operationName = null) =>
            new OperationResultList<T>().SetError<OperationResultList<T>>(failed, operationName);
    }
}
