/*
 * Status report for a running operation: completion, error and conflict flags, an entry count,
 * integer progress, untyped information items and two flags that hide parts of the display. Each
 * member is serialized under a PascalCase name equal to its property name.
 */
using System.Collections;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class StatusResponse
    {
        [DataMember(Name = "IsCompleted")]
        public bool IsCompleted { get; set; }
        
        [DataMember(Name = "EntriesCount")]
        public long EntriesCount { get; set; }
        
        /// <summary>
        /// The non-generic IEnumerable leaves the item types unfixed by the contract.
        /// </summary>
        [DataMember(Name = "Information")]
        public IEnumerable Information { get; set; }
        
        [DataMember(Name = "HasError")]
        public bool HasError { get; set; }
        
        [DataMember(Name = "HasConflicts")]
        public bool HasConflicts { get; set; }

        [DataMember(Name = "Progress")]
        public int Progress { get; set; }

        [DataMember(Name = "HideOpenLink")] 
        public bool HideOpenLink { get; set; }

        [DataMember(Name = "HideElementCount")]
        public bool HideElementCount { get; set; }
    }
}
