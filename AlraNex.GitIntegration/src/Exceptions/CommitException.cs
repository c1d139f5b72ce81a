/*
 * Exception type for a failed commit, derived from GitIntegrationException.
 */
namespace AlraNex.GitIntegration.Exceptions;

public class CommitException(string message, Exception? innerException = null) : GitIntegrationException(message, innerException);
