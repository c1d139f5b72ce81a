/*
 * Response that gives a session state as text under the name state.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class SessionStateResponse
    {
        [DataMember(Name = "state")]
        public string State { get; set; }
    }
}
