/*
 * Outcome of a license post, made of a success flag and a message, serialized as success and
 * message.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class LicensePostResponse
    {
        [DataMember(Name = "success")]
        public bool Success { get; set; }
        
        [DataMember(Name = "message")]
        public string Message { get; set; }
    }
}
