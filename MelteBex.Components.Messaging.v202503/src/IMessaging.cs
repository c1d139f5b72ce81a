/*
 * Exposes the address, a pipe name in these implementations, of an endpoint.
 */
namespace MelteBex.Components.Messaging.v202503.Contracts
{
    public interface IMessaging
    {
        string Address { get; }
    }
}
