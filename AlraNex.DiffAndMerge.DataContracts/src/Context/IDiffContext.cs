/*
 * What a diff run uses beyond progress: the model data, rule service and override choices it
 * starts from, the entries and information it produces, and Clear to empty them.
 */
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;

using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;


namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    public interface IDiffContext : IAsyncContext
    {
        List<KeyValuePair<Identifier, Branch>> MergeDecisionOverrides { get; }
        ModelDataCollection ModelDataCollection { get; }
        HashSet<DiffEntry> DiffEntries { get; }
        IDiffRuleService DiffRuleService { get; }
        ICollection<InformationEntry> Information { get; }
        void Clear();
    }
}
