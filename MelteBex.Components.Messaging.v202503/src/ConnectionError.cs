/*
 * Lists the kinds of failure a requester reports through its ConnectionIssue event.
 */
namespace MelteBex.Components.Messaging.v202503.Contracts
{
    public enum ConnectionError
    {
        Unknown = 0,
        ErrorRequesting = 1,
        ResponseTimeout = 2,
        ConnectionTimeout = 3,
        RequestResponseMismatch = 4
    }
}
