/*
 * Progress report with a state label, a float progress value and free-text info, serialized under
 * lowercase names.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class ProgressResponse
    {
        [DataMember(Name = "state")]
        public string State { get; set; }
        
        [DataMember(Name = "progress")]
        public float Progress { get; set; }
        
        [DataMember(Name = "info")]
        public string Info { get; set; }
    }
}
