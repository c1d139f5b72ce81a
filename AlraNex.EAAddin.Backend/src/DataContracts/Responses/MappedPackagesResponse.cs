/*
 * Response contract holding two string sequences, serialized as checked and disabled, with no
 * ordering or overlap rule enforced.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace AlraNex.EAAddin.Backend.DataContracts.Responses;

[DataContract]
public class MappedPackagesResponse
{
    [DataMember(Name = "checked")]
    public IEnumerable<string> Checked { get; set; }

    [DataMember(Name = "disabled")]
    public IEnumerable<string> Disabled { get; set; }
}
