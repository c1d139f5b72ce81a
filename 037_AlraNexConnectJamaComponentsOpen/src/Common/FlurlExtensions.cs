// Part of the shared connector library AlraNex.Connect.Common, which is missing from the code:
// only the members this Jama client uses. Move to the shared library once it exists.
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
