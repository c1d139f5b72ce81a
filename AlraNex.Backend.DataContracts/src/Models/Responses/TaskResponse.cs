/*
 * Reply that hands back a task identifier with accompanying info, serialized as taskId and info.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class TaskResponse
    {
        [DataMember(Name = "taskId")]
        public string TaskId { get; set; }
        
        [DataMember(Name = "info")]
        public string Info { get; set; }
    }
}
