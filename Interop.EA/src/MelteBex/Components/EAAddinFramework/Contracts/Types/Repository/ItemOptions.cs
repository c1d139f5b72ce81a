namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    /// <summary>
    /// UpdateOptions for the UpdateItem Method
    /// </summary>
    public class ItemOptions
    {
        /// <summary>
        /// Delete other elements not updated object
        /// </summary>
        public bool RemoveMissing { get; set; }
        /// <summary>
        /// Add the object if it does not exist as a child of the passed object
        /// </summary>
        public bool AddNew { get; set; }
    }
}
