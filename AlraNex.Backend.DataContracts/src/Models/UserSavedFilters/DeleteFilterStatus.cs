/*
 * Wraps the outcome of deleting a saved filter and maps it to a message for the user. The state is
 * fixed at construction.
 */
namespace AlraNex.Backend.DataContracts.Models.UserSavedFilters
{
    public class DeleteFilterStatus
    {
        public readonly Status State;

        public enum Status
        {
            Successful,
            DeletionFailed
        }

        public DeleteFilterStatus(Status state)
        {
            State = state;
        }

        public string GetMessage()
        {
            switch (State)
            {
                case Status.Successful:

                    return "Successfully deleted private filter";

                case Status.DeletionFailed:

                    return "An error occured while trying to remove the private filter";

                default:

                    // Reached only for a value outside the two named members, such as an integer
                    // cast to Status.
                    return "The filter cannot be deleted";
            }
        }
    }
}
