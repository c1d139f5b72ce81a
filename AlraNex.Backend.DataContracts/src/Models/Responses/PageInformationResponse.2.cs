/*
 * Response that carries a single page number.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class PageInformationResponse
    {
        [DataMember]
        public int Page { get; set; }
    }
}
