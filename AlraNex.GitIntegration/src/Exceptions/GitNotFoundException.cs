/*
 * Exception for when Git cannot be found, with a default message and no inner exception.
 */
namespace AlraNex.GitIntegration.Exceptions;

public class GitNotFoundException : GitIntegrationException
{
    public GitNotFoundException(string message = "Git is required to perform this action, but can't be found.") 
        : base(message, (Exception?)null)
    {
    }
}
