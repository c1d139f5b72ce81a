using System;
using System.Text.Json;

namespace MelteBex.Components.Messaging.v202503.Contracts
{
    /// <summary>
    /// Wire format is the JSON form of this class.
    /// </summary>
    public class Message
    {
        public string Id { get; set; }
        public MessageType Type { get; set; }
        public string Target { get; set; }
        /// <summary>
        /// After deserialization this holds a JsonElement rather than the original type, so read it
        /// through ValueAs.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Despite the name, this builds a Request with a fresh id and null value.
        /// </summary>
        public static Message Empty(string target) => Request(target, null);

        public static Message Request(string target, object value)
        {
            return new Message
            {
                Id = Guid.NewGuid().ToString(),
                Target = target,
                Type = MessageType.Request,
                Value = value
            };
        }

        /// <summary>
        /// An error text is wrapped in a new exception; null when the value cannot be turned into one.
        /// </summary>
        public Exception GetError()
        {
            var text = Value is JsonElement element ? (element.ValueKind == JsonValueKind.String ? element.GetString() : null) : Value as string;
            return text != null ? new Exception(text) : this.ValueAs<Exception>();
        }

        public override string ToString()
        {
            return $"({Id}){Target} - {Type}: {Value}";
        }

        public string Serialize()
        {
            // An exception does not serialize (its TargetSite is a MethodBase), so it goes over the
            // pipe as its message text, which GetError wraps again.
            if (Value is Exception ex)
            {
                return JsonSerializer.Serialize(new Message { Id = Id, Type = Type, Target = Target, Value = ex.Message });
            }
            return JsonSerializer.Serialize(this);
        }

        /// <summary>
        /// Throws JsonException on malformed input.
        /// </summary>
        public static Message Deserialize(string json)
        {
            return JsonSerializer.Deserialize<Message>(json);
        }
    }
}
