/*
 * Carries a list of change view models together with three counts: conflicted, total and subtotal.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using System.Collections.Generic;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class ChangedVmsResponse
    {
        public List<IChangeVm> ChangeVms { get; set; }

        public int Conflicted { get; set; }
        public int Total { get; set; }
        public int Subtotal { get; set; }
    }
}
