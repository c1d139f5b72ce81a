/*
 * Exception built only from an invariant-culture format string and arguments, always with no inner
 * exception.
 */
using System.Globalization;

namespace AlraNex.GitIntegration.Exceptions;

public class NoRemoteException : GitIntegrationException
{
    public NoRemoteException(string format, params object[] args)
        : base(string.Format(CultureInfo.InvariantCulture, format, args), (Exception?)null)
    {
    }
}
