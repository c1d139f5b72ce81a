/*
 * Response body that returns a list of diagrams, each exposed through the IChangeVm view-model
 * interface.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class GetDiagramsResponse
    {
        [DataMember] public List<IChangeVm> Diagrams { get; set; }
    }
}
