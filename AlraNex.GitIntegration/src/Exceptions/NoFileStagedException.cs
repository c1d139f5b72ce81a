/*
 * Exception type for the no-staged-file case, carrying a message and optional inner exception.
 */
namespace AlraNex.GitIntegration.Exceptions;

public class NoFileStagedException(string message, Exception? innerException = null) : GitIntegrationException(message, innerException);
