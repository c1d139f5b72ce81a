/*
 * Progress report for a merge that pairs an identifier with a MergeState from the diff-and-merge
 * contracts.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class MergeProgress
    {
        [DataMember(Name = "Id")] public string Id { get; set; }
        [DataMember(Name = "State")] public MergeState State { get; set; }
    }
}
