/*
 * Marks a message as a request, a normal response, or an error response.
 */
namespace MelteBex.Components.Messaging.v202503.Contracts
{
    public enum MessageType
    {
        Request,
        Response,
        Error
    }
}
