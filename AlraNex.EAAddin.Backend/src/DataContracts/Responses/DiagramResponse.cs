/*
 * Response contract pairing a request id string with SVG markup carried as a string.
 */
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Backend.DataContracts.Responses;

[DataContract]
public class DiagramResponse
{
    [DataMember(Name = "requestId")]
    public string RequestId { get; set; }

    [DataMember(Name = "svg")]
    public string Svg { get; set; }
}
