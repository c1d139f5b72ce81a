/*
 * Serializable result of a diff: a long entry count, the information entries, completion and error
 * flags, model violations and an array of reviewed strings, all six sent under their C# names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class DiffResponse
    {
        [DataMember]
        public long EntriesCount { get; set; }

        [DataMember]
        public IEnumerable<InformationEntry> Information { get; set; }

        [DataMember]
        public bool IsCompleted { get; set; }

        [DataMember]
        public bool HasError { get; set; }

        [DataMember]
        public IEnumerable<Violation> ModelViolations { get; set; }

        [DataMember]
        public string[] Reviewed { get; set; }
    }
}
