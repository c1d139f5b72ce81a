/*
 * Response body that returns element information as a list of IChangeVm view models, the same
 * shape used for diagrams.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class GetElementInfoResponse
    {
        [DataMember] public List<IChangeVm> Elements { get; set; }
    }
}
