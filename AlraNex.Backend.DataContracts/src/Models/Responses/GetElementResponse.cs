/*
 * Response body for a single-element lookup that pairs a Found flag with the element's IChangeVm
 * view model.
 */
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class GetElementResponse
    {
        [DataMember]
        public bool Found { get; set; }
        [DataMember]
        public IChangeVm Element { get; set; }
    }
}
