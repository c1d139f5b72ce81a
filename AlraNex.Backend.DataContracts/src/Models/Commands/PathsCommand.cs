namespace AlraNex.Backend.DataContracts.Models.Commands
{
    /// <summary>
    /// Holds one key, so each path needs its own request.
    /// </summary>
    public class PathsCommand
    {
        /// <summary>
        /// The key of the element to whitch the path belongs.
        /// It could be for: sessions, diagrams, element, etc.
        /// </summary>
        public string Key { get; set; }
    }
}
