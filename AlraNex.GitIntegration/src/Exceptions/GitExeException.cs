/*
 * Exception for failures of the git executable. It takes either a message with an optional inner
 * exception or a format string with arguments.
 */
using System.Globalization;

namespace AlraNex.GitIntegration.Exceptions;

public class GitExeException : GitIntegrationException
{
    public GitExeException(string message, Exception? innerException = null)
        : base(message, innerException)
    {
    }

    /// <summary>
    /// Formats with invariant culture. The cast selects the base (string, Exception?) constructor,
    /// so the finished text is not formatted a second time.
    /// </summary>
    public GitExeException(string format, params object[] args)
        : base(string.Format(CultureInfo.InvariantCulture, format, args), (Exception?)null)
    {
    }
}
