/*
 * Turns message values back into typed data and builds replies that reuse the request's Id and
 * Target, which is what lets the requester match a reply to its request.
 */
using System;

namespace MelteBex.Components.Messaging.Contracts
{
    public static class MessageExtensions
    {
        public static T ValueAs<T>(this Message message)
        {
            try
            {
                if (message == null) return default;
                // Error messages skip the JSON conversion, and their value is cast directly.
                if (message.Type != MessageType.Error)
                {
                    if (message?.Value is System.Text.Json.JsonElement)
                    {
                        var e = ((System.Text.Json.JsonElement)message.Value).GetRawText();
                        return System.Text.Json.JsonSerializer.Deserialize<T>(e);
                    }
                }

                return (T)message?.Value;
            }
            catch
            {
                // Any failed conversion or cast, such as a string value read as int, yields
                // default instead of throwing.
                return default;
            }
        }

        public static Message RespondWith<T>(this Message message, T response)
        {
            var type = MessageType.Response;
            object value = response;
            // An exception is sent as its message text with type Error, and GetError rebuilds an
            // Exception from that text on the receiving side.
            if (response is Exception ex)
            {
                type = MessageType.Error;
                value = ex.Message;
            }
            return new Message
            {
                Id = message.Id,
                Target = message.Target,
                Type = type,
                Value = value,
            };
        }

        public static Message RespondEmpty(this Message message)
        {
            return new Message()
            {
                Id = message.Id,
                Target = message.Target,
                Type = MessageType.Response,
                Value = null,
            };
        }
    }
}
