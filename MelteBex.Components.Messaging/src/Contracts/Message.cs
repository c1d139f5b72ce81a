/*
 * Defines the envelope exchanged over the pipes: an Id that ties a response to its request, a
 * kind, a target and a loosely typed Value, plus JSON round-tripping with System.Text.Json
 * defaults. After Deserialize, Value holds a JsonElement rather than the type that was sent, which
 * is why GetError and ValueAs check for it.
 */
using System;
using System.Text.Json;

namespace MelteBex.Components.Messaging.Contracts
{
    public enum MessageType
    {
        Request,
        Response,
        Error,
    }

    public class Message
    {
        public string Id { get; set; }
        public MessageType Type { get; set; }
        public string Target { get; set; }
        public object Value { get; set; }

        public static Message Empty(string target)
        {
            return Request(target, default);
        }

        public static Message Request(string target, object value)
        {
            // Each request gets a fresh GUID string as its Id, which the reply helpers copy.
            return new Message { Id = Guid.NewGuid().ToString(), Target = target, Type = MessageType.Request, Value = value };
        }

        /// <summary>
        /// For an Error message Value holds a string, so the text is wrapped in a new exception.
        /// </summary>
        public Exception GetError()
        {
            // A JSON string or a plain string becomes the text; anything else goes through
            // ValueAs<Exception>, which yields null when the cast fails.
            var text = Value is JsonElement element ? (element.ValueKind == JsonValueKind.String ? element.GetString() : null) : Value as string;
            return text != null ? new Exception(text) : this.ValueAs<Exception>();
        }

        public override string ToString()
        {
            return $"({Id}){Target} - {Type}: {Value}";
        }

        public string Serialize()
        {
            return JsonSerializer.Serialize(this);
        }

        public static Message Deserialize(string json)
        {
            return JsonSerializer.Deserialize<Message>(json);
        }
    }
}
