/*
 * Kinds of connection failure; Unknown is zero and therefore the default value.
 */
namespace MelteBex.Components.Messaging.Contracts
{
    public enum ConnectionError
    {
        Unknown                 = 0,
        ErrorRequesting         = 1,
        ResponseTimeout         = 2,
        ConnectionTimeout       = 3,
        RequestResponseMismatch = 4,
    }
}
