/*
 * Helpers that read a Message's Value as a typed result and build replies that keep the request's
 * Id and Target. Reading never throws: a null message, a failed conversion or a failed cast all
 * give default(T). An exception sent as a reply is reduced to its Message text inside an Error
 * message.
 */
using System.Text.Json;

namespace MelteBex.Components.Messaging.Contracts
{
    public static class MessageExtensions
    {
        public static T ValueAs<T>(this Message message)
        {
            try
            {
                if(message == null)
                {
                    return default;
                }

                if(message.Type != MessageType.Error)
                {
                    if(message.Value is JsonElement je)
                    {
                        var jsonString = je.GetRawText();
                        // The element's raw JSON is parsed again as T; for example, a JsonElement
                        // holding 42 read as int gives 42, while read as string the parse throws
                        // and the catch returns null.
                        return System.Text.Json.JsonSerializer.Deserialize<T>(jsonString, new System.Text.Json.JsonSerializerOptions());
                    }
                }

                return (T)message.Value;
            }
            catch
            {
                return default;
            }
        }

        public static Message RespondWith<T>(this Message message, T response)
        {
            var type = MessageType.Response;
            var value = (object)response;
            if(response is Exception ex)
            {
                type = MessageType.Error;
                // Only the text travels, so the exception's type and stack trace do not reach the
                // other side.
                value = ex.Message;
            }


            return new Message { Id = message.Id, Target = message.Target, Type = type, Value = value };
        }

        public static Message RespondEmpty(this Message message)
        {
            return new Message { Id = message.Id, Target = message.Target, Type = MessageType.Response, Value = default };
        }
    }
}
