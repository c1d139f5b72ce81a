/*
 * Helpers that read a message's value as a given type and build a reply that keeps the request's
 * Id and Target, so the requester can match the reply to its request.
 */
using System;
using System.Text.Json;

namespace MelteBex.Components.Messaging.v202503.Contracts
{
    public static class MessageExtensions
    {
        /// <summary>
        /// A value read back from JSON is a JsonElement, so its raw text is deserialized again as
        /// T; any other value is cast. Any failure, such as a bad cast or mismatched JSON, yields
        /// default(T).
        /// </summary>
        public static T ValueAs<T>(this Message message)
        {
            try
            {
                if (message?.Value is JsonElement)
                {
                    var json = ((JsonElement) message.Value).GetRawText();
                    return JsonSerializer.Deserialize<T>(json);
                }
                return (T) message?.Value;
            }
            catch
            {
                return default(T);
            }
        }

        public static Message RespondWith<T>(this Message message, T response)
        {
            var indicator = MessageType.Response;
            // An exception reply is marked Error; Message.Serialize then sends it as its message
            // text.
            if (response is Exception)
            {
                indicator = MessageType.Error;
            }
            return new Message
            {
                Id = message.Id,
                Target = message.Target,
                Type = indicator,
                Value = response
            };
        }

        public static Message RespondEmpty(this Message message)
        {
            return new Message
            {
                Id = message.Id,
                Target = message.Target,
                Type = MessageType.Response,
                Value = null
            };
        }
    }
}
