/*
 * Response contract wrapping a single message string.
 */
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Backend.DataContracts.Responses;

[DataContract]
public class MessageResponse
{
    [DataMember(Name = "message")]
    public string Message { get; set; }
}
