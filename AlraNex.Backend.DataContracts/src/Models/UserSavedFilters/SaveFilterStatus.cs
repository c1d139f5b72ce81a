/*
 * Wraps the outcome of saving a filter and maps it to a message for the user.
 * UserSavedFilters.SetFilter produces every state except DuplicatedPublicFilterName.
 */
namespace AlraNex.Backend.DataContracts.Models.UserSavedFilters
{
    public class SaveFilterStatus
    {
        public readonly Status State;

        public enum Status
        {
            Successful,
            DuplicatedPrivateFilterName,
            DuplicatedPublicFilterName,
            InvalidFilterName,
            WrongFilterTarget,
            QueryIsEmpty,
            QueryAlreadyExists,
        }

        public SaveFilterStatus(Status state)
        {
            State = state;
        }

        public string GetMessage()
        {
            switch (State)
            {
                case Status.Successful:

                    return "Successfully saved new private filter";

                case Status.DuplicatedPrivateFilterName:

                    return "This name already exists as a private filter";

                case Status.DuplicatedPublicFilterName:

                    return "This name already exists as a public filter";

                // Returned when IsValidFilterName rejects the name. The filter is then not stored
                // but added to one of the static Invalid lists.
                case Status.InvalidFilterName:

                    return "The format of the filter name is invalid";

                case Status.WrongFilterTarget:

                    return "The filter target was not set correctly";

                case Status.QueryIsEmpty:

                    // Checked first by SetFilter, so this wins over every other failure.
                    return "The query is empty";

                case Status.QueryAlreadyExists:

                    return "The query is already defined in another private filter";

                default:

                    // Reached only for a value outside the declared members, such as an integer
                    // cast to Status.
                    return "The filter cannot be saved";
            }
        }
    }
}
