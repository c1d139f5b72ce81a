/*
 * Exception for push failures. It takes a message with an optional inner exception, or an
 * invariant-culture format string with arguments.
 */
using System.Globalization;

namespace AlraNex.GitIntegration.Exceptions;

public class PushException : GitIntegrationException
{
    public PushException(string message, Exception? innerException = null)
        : base(message, innerException)
    {
    }

    public PushException(string format, params object[] args)
        : base(string.Format(CultureInfo.InvariantCulture, format, args), (Exception?)null)
    {
    }
}
