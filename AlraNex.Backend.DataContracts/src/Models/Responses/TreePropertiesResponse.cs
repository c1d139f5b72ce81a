/*
 * Property and tagged-value trees for branch A, branch B and the merged result, each held as a
 * pair of lists, plus the set of ids to show the merge hand for.
 */
using System.Collections.Generic;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class TreePropertiesResponse
    {
        public List<PropertyDiffVm> TreeA { get; set; }
        public List<TaggedValueDiffVm> TreeATv { get; set; }
        public List<PropertyDiffVm> TreeB { get; set; }
        public List<TaggedValueDiffVm> TreeBTv { get; set; }
        public List<PropertyDiffVm> TreeMerged { get; set; }
        public List<TaggedValueDiffVm> TreeMergedTv { get; set; }
        public HashSet<string> IdsToShowMergeHandFor { get; set; }
    }
}
