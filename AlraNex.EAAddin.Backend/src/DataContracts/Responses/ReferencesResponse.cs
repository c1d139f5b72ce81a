/*
 * Response contract listing Reference view models together with a source name and a target name.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;

namespace AlraNex.EAAddin.Backend.DataContracts.Responses;

[DataContract]
public class ReferencesResponse
{
    [DataMember(Name = "references")]
    public List<Reference> References { get; set; }

    [DataMember(Name = "sourceName")]
    public string SourceName { get; set; }

    [DataMember(Name = "targetName")]
    public string TargetName { get; set; }


    public ReferencesResponse()
    {
        // Starting with an empty list lets code add references without a null check.
        // DataContractSerializer skips constructors when deserializing, so this default holds only
        // for instances built in code.
        References = new List<Reference>();
    }
}
