namespace MelteBex.Components.Messaging.Contracts
{
    /// <summary>
    /// The pipe name a requester connects to and a responder listens on.
    /// </summary>
    public interface IMessaging
    {
        /// <summary>
        /// Pipe name for the connection
        /// </summary>
        string Address { get; }
    }
}
