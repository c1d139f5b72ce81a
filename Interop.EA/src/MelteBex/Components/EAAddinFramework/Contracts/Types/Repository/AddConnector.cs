namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    /// <summary>
    /// Request message to add a connector
    /// </summary>
    public class AddConnector : AddBase
    {
        /// <summary>
        /// Guid of the source element
        /// </summary>
        public string FromGuid { get; set; }
        /// <summary>
        /// Guid of the target element
        /// </summary>
        public string ToGuid { get; set; }
    }
}
