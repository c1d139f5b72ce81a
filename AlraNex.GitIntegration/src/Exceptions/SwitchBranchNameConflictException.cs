/*
 * Exception type for a branch-name conflict while switching branches.
 */
namespace AlraNex.GitIntegration.Exceptions;

public class SwitchBranchNameConflictException(string message, Exception? innerException = null) : GitIntegrationException(message, innerException);
