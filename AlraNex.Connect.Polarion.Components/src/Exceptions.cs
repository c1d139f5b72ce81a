/*
 * Exception types and a rate limiter used by the connector. ApiException carries an HTTP status
 * and optional error content. PolarionConnectException wraps another exception, reusing its
 * message and adding a category. PolarionConfigurationException reports bad settings and offers a
 * guard that names the failing argument.
 */
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Common.Settings;
using NLog;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace AlraNex.Connect.Polarion.Components
{
    public class ApiException : Exception
    {
        public HttpStatusCode ErrorCode { get; set; }

        public object? ErrorContent { get; private set; }

        public ApiException() : base() { }

        public ApiException(string message) : base(message) { }

        public ApiException(HttpStatusCode errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// A call with only a status and a message binds to the previous overload, because C#
        /// prefers the candidate that needs no default arguments. Both overloads leave ErrorContent
        /// null in that case.
        /// </summary>
        public ApiException(HttpStatusCode errorCode, string message, object? errorContent = null) : base(message)
        {
            ErrorCode = errorCode;
            ErrorContent = errorContent;
        }
    }


    /// <summary>
    /// Passes the supplied settings to the base limiter together with these defaults: 15 calls per
    /// second, 600 per minute, 10 attempts and a 3 second wait.
    /// </summary>
    public class PolarionApiCallLimiter : ApiCallLimiter
    {
        public const int DEFAULT_MAX_PER_SECOND = 15;
        public const int DEFAULT_MAX_PER_MINUTE = 600;

        protected const int EXCEPTION_WAIT_TIME_IN_SECONDS = 3;
        protected const int MAX_NUMBER_OF_ATTEMPTS = 10;

        public PolarionApiCallLimiter(IRateLimitSettings rateLimitSettings) : base(rateLimitSettings,
            DEFAULT_MAX_PER_SECOND, DEFAULT_MAX_PER_MINUTE,
            MAX_NUMBER_OF_ATTEMPTS, EXCEPTION_WAIT_TIME_IN_SECONDS)
        {
        }
    }

    /// <summary>
    /// The wrapped exception's message becomes this exception's message, and the wrapped exception
    /// becomes its inner exception.
    /// </summary>
    public class PolarionConnectException(Exception exception, PolarionConnectException.ExceptionType typeOfException = PolarionConnectException.ExceptionType.Undefined) : Exception(exception.Message, exception)
    {
        public enum ExceptionType
        {
            Undefined,
            InvalidCredentials,
            InvalidUrl,
            Timeout
        }

        public ExceptionType TypeOfException { get; } = typeOfException;
    }

    public class PolarionConfigurationException(string errorMessage) : Exception(errorMessage)
    {
        /// <summary>
        /// CallerArgumentExpression fills paramName with the caller's argument text, so
        /// ThrowIfNullOrEmpty(projectId) throws "projectId is null or empty". NotNull tells the
        /// compiler the argument is non-null once the call returns.
        /// </summary>
        public static void ThrowIfNullOrEmpty([NotNull] string argument, [CallerArgumentExpression(nameof(argument))] string? paramName = null)
        {
            if (string.IsNullOrEmpty(argument))
            {
                throw new PolarionConfigurationException(paramName + " is null or empty");
            }
        }
    }
}
