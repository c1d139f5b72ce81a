/*
 * Response that carries one flag reporting whether differences were detected.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class HasDifferencesResponse
    {
        [DataMember]
        public bool HasDifferences { get; set; }
    }
}
