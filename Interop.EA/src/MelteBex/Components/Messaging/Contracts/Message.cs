/*
 * Defines the envelope sent over pipes: an Id that pairs a response with its request, a type, a
 * target name and an untyped value. Messages travel as JSON through System.Text.Json. After
 * deserializing, Value holds a JsonElement rather than its original type, so callers read it
 * through ValueAs or GetError.
 */
using System;

namespace MelteBex.Components.Messaging.Contracts
{
    public class Message
    {
        private string id;
        private MessageType type;
        private string target;
        private object value;

        public string Id { get => id; set => id = value; }
        public MessageType Type { get => type; set => type = value; }
        public string Target { get => target; set => target = value; }
        public object Value { get => value; set => this.value = value; }

        /// <summary>
        /// Same as a request with a null value, so it still gets its own fresh Id.
        /// </summary>
        public static Message Empty(string target)
        {
            return Request(target, null);
        }

        /// <summary>
        /// Each call makes a new GUID Id, which the requester later compares with the Id of the
        /// response.
        /// </summary>
        public static Message Request(string target, object value)
        {
            return new Message()
            {
                Id = Guid.NewGuid().ToString(),
                Target = target,
                Type = MessageType.Request,
                Value = value,
            };
        }

        /// <summary>
        /// Error responses carry the exception's message text, not an exception, so the text is
        /// wrapped in a new exception.
        /// </summary>
        public Exception GetError()
        {
            switch (Value)
            {
                case Exception exception:
                    return exception;
                case string text:
                    return new Exception(text);
                // A string that went through JSON, such as "Timeout", becomes new
                // Exception("Timeout").
                case System.Text.Json.JsonElement element when element.ValueKind == System.Text.Json.JsonValueKind.String:
                    return new Exception(element.GetString());
                // Any other non-null JSON kind is turned into text using its raw JSON form.
                case System.Text.Json.JsonElement element when element.ValueKind != System.Text.Json.JsonValueKind.Null && element.ValueKind != System.Text.Json.JsonValueKind.Undefined:
                    return new Exception(element.ToString());
                default:
                    return this.ValueAs<Exception>();
            }
        }

        public override string ToString()
        {
            return $"({Id}){Target} - {Type}: {Value}";
        }

        public string Serialize()
        {
            // Value is typed as object, so its runtime type decides the JSON shape that is
            // written.
            return System.Text.Json.JsonSerializer.Serialize(this);
        }

        public static Message Deserialize(string json)
        {
            return System.Text.Json.JsonSerializer.Deserialize<Message>(json);
        }
    }
}
