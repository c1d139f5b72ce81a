// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// only the members the connectors use.
using Flurl.Http;

namespace AlraNex.Connect.Common.Extensions
{
    public static class FlurlHttpExceptionExtensions
    {
        /// <summary>
        /// Gives the failure text (the transport error's own message when there was no answer) and
        /// the called URL.
        /// </summary>
        public static (string Message, string? Url) GetErrorMessage(this FlurlHttpException exception) =>
            (exception.InnerException?.Message ?? exception.Message, exception.Call?.Request?.Url?.ToString());
    }
}
