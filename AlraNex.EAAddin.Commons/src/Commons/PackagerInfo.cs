/*
 * Two data-contract boolean flags, serialized under the camel-case names their DataMember
 * attributes give.
 */
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Commons;

[DataContract]
public class PackagerInfo
{
    [DataMember(Name = "hasRepository")] public bool HasRepository { get; set; }

    [DataMember(Name = "hasAnyComponent")] public bool HasAnyComponent { get; set; }
}
