/*
 * Adds to the diff context the merge rule service and a MergeGraph that can be set after
 * construction.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Service;


namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    public interface IPreMergeContext : IDiffContext
    {
        IMergeRuleService MergeRuleService { get; }

        MergeGraph MergeGraph { get; set; }
    }
}
