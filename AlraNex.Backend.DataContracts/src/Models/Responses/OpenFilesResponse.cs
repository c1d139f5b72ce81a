/*
 * Outcome of opening files, made of a success flag and an error message, serialized as success and
 * errorMsg.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class OpenFilesResponse
    {
        [DataMember(Name = "success")]
        public bool Success { get; set; }
        
        [DataMember(Name = "errorMsg")]
        public string ErrorMsg { get; set; }
    }
}
