/*
 * Exception type for a checkout conflict while switching branches.
 */
namespace AlraNex.GitIntegration.Exceptions;

public class SwitchBranchCheckoutConflictException(string message, Exception? innerException = null) : GitIntegrationException(message, innerException);
