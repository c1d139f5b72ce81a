/*
 * Wraps the list of change view models returned as element information.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using System.Collections.Generic;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class GetElementInfoResponse
    {
        public List<IChangeVm> Elements { get; set; }
    }
}
