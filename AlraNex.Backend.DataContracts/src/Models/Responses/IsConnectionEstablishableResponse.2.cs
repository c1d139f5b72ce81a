/*
 * Result of a connection check, made of a flag and an error message, serialized under the
 * camelCase names isConnectionEstablishable and errorMessage.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class IsConnectionEstablishableResponse
    {
        [DataMember(Name = "isConnectionEstablishable")]
        public bool IsConnectionEstablishable { get; set; }
        
        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
