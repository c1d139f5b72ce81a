/*
 * Result of a log export, made of a success flag and the path the output was written to.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class LogsResponse
    {
        [DataMember(Name = "success")]
        public bool Success { get; set; }
        
        [DataMember(Name = "outputPath")]
        public string OutputPath { get; set; }
    }
}
