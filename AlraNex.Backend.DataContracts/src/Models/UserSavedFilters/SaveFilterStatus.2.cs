/*
 * Wraps the outcome of saving a filter in a fixed Status value and turns that value into a
 * user-facing message. UserSavedFilters.SetFilter creates one status for each call. The state
 * cannot change after construction because its setter is private.
 */
namespace AlraNex.Backend.DataContracts.Models.UserSavedFilters
{
    public class SaveFilterStatus
    {
        public enum Status
        {
            Successful,
            DuplicatedPrivateFilterName,
            DuplicatedPublicFilterName,
            InvalidFilterName,
            WrongFilterTarget,
            QueryIsEmpty,
            QueryAlreadyExists
        }

        private Status _state;

        public Status State
        {
            get => _state;
            private set => _state = value;
        }

        public SaveFilterStatus(Status state)
        {
            State = state;
        }

        /// <summary>
        /// Maps each defined state to its own sentence. The default branch answers only for
        /// integers cast to Status that match no member, for example (Status)42.
        /// </summary>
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
                case Status.InvalidFilterName:
                    return "The format of the filter name is invalid";
                case Status.WrongFilterTarget:
                    return "The filter target was not set correctly";
                case Status.QueryIsEmpty:
                    return "The query is empty";
                case Status.QueryAlreadyExists:
                    return "The query is already defined in another private filter";
                default:
                    return "The filter cannot be saved";
            }
        }
    }
}
