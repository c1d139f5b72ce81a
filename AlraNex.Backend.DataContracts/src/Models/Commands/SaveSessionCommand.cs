namespace AlraNex.Backend.DataContracts.Models.Commands
{
    /// <summary>
    /// Nothing here checks the path or whether SessionXml is well-formed XML.
    /// </summary>
    public class SaveSessionCommand
    {
        /// <summary>
        /// The file path to save the session 
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the session information in xml format
        /// </summary>
        public string SessionXml { get; set; }

        /// <summary>
        /// Gets or sets the session save type
        /// </summary>
        public SessionSaveType SessionSaveType { get; set; }
    }
}
