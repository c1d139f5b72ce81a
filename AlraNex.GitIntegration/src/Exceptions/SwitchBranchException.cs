/*
 * Exception type for a general failure while switching branches.
 */
namespace AlraNex.GitIntegration.Exceptions;

public class SwitchBranchException(string message, Exception? innerException = null) : GitIntegrationException(message, innerException);
