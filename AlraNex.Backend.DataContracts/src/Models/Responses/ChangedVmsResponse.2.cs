/*
 * Carries a list of change view models plus three integer counts, Conflicted, Total and Subtotal,
 * serialized as data contract members under their C# names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class ChangedVmsResponse
    {
        [DataMember]
        public List<IChangeVm> ChangeVms { get; set; }

        [DataMember]
        public int Conflicted { get; set; }

        [DataMember]
        public int Total { get; set; }

        [DataMember]
        public int Subtotal { get; set; }
    }
}
