/*
 * Common base for the library's exceptions. It builds messages directly or through
 * invariant-culture formatting and carries a settable numeric ErrorCode.
 */
using System.Globalization;

namespace AlraNex.GitIntegration.Exceptions;

public class GitIntegrationException : Exception
{
    public GitIntegrationException(string message, Exception? innerException = null)
        : base(message, innerException)
    {
    }

    public GitIntegrationException(string format, params object[] args)
        : base(string.Format(CultureInfo.InvariantCulture, format, args))
    {
    }

    /// <summary>
    /// No constructor sets this, so it stays zero unless a caller assigns it.
    /// </summary>
    public int ErrorCode { get; set; }
}
