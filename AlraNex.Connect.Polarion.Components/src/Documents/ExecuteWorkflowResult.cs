/*
 * Possible outcomes of running a document workflow action.
 */
namespace AlraNex.Connect.Polarion.Components.Documents
{
    public enum ExecuteWorkflowResult
    {
        NotExecuted,
        Executed,
        NoActionFound,
        ActionNotFound,
        Forbidden,
        Error
    }
}
