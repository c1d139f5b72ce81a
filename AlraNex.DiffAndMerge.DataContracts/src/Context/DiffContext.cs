/*
 * Holds the state of one diff run: the model data compared, the entries found, the rule service
 * that compares them, and branch choices keyed by identifier. Progress counters and the
 * synchronized information list come from ProgressContext.
 */
using System.Collections.Generic;


using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Service;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using System.Collections.Concurrent;
using System.Collections.Immutable;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    public class DiffContext : ProgressContext, IDiffContext
    {
        private readonly ModelDataCollection modelDataCollection;
        /// <summary>
        /// A HashSet, so adding an entry equal to one already present leaves the set unchanged.
        /// </summary>
        private readonly HashSet<DiffEntry> diffEntries = new HashSet<DiffEntry>();
        private readonly IDiffRuleService diffRuleService;
        private readonly List<KeyValuePair<Identifier, Branch>> mergeDecisionOverrides;

        public DiffContext(ModelDataCollection modelDataCollection, IDiffRuleService diffRuleService, 
            List<KeyValuePair<Identifier,Branch>> mergeDecisionOverrides)
        {
            this.modelDataCollection = modelDataCollection;
            this.diffRuleService = diffRuleService;
            this.mergeDecisionOverrides = mergeDecisionOverrides;
        }

        /// <summary>
        /// The override list is the same list object the constructor received, so clearing it here
        /// also clears it for whoever supplied it, including any context built from this one.
        /// </summary>
        public void Clear()
        {
            diffEntries?.Clear();
            modelDataCollection?.Reset();
            mergeDecisionOverrides?.Clear();
        }

        public List<KeyValuePair<Identifier, Branch>> MergeDecisionOverrides => mergeDecisionOverrides;

        public ModelDataCollection ModelDataCollection => modelDataCollection;
        public HashSet<DiffEntry> DiffEntries => diffEntries;

        public IDiffRuleService DiffRuleService => diffRuleService;

        public ICollection<InformationEntry> Information => InformationBackend;
    }
}
