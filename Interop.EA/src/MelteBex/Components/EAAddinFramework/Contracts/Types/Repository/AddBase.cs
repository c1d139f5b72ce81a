namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    /// <summary>
    /// Base class for the add Messages
    /// </summary>
    public class AddBase
    {
        /// <summary>
        /// Name for the new element
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Sub type of the new element
        /// </summary>
        public string Type { get; set; }
    }
}
