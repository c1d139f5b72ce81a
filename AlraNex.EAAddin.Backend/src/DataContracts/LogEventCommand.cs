/*
 * Carries a log level and a message as two strings, serialized under the keys level and message.
 */
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Backend.DataContracts
{
    [DataContract]
    public class LogEventCommand
    {
        [DataMember(Name = "level")]
        public string Level;
        [DataMember(Name = "message")]
        public string Message;
    }
}
