/*
 * Pairs a Found flag with the diagram, which is typed as a change view model.
 */
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class GetDiagramResponse
    {
        [DataMember]
        public bool Found { get; set; }

        [DataMember]
        public IChangeVm Diagram { get; set; }
    }
}
