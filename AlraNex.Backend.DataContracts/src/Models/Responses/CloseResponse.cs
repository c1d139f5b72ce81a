/*
 * Holds a message and a sequence of ids that are set once through the constructor, since both
 * setters are private, and serializes Ids under the name IdsToTakeOver.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class CloseResponse
    {
        [DataMember(Name = "Message")]
        public string Message { get; private set; }

        [DataMember(Name = "IdsToTakeOver")]
        public IEnumerable<string> Ids { get; private set; }

        /// <summary>
        /// The sequence is stored as given, not copied, so a lazy sequence is enumerated only when
        /// the response is serialized.
        /// </summary>
        public CloseResponse(string message, IEnumerable<string> ids)
        {
            Message = message;
            Ids = ids;
        }
    }
}
