
/*
 * Turns a diff context into one that also carries merge rules and a MergeGraph, passing on the
 * source's model data, rule service and override list and copying its entries and information.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Service;

using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    public class PreMergeContext : DiffContext, IPreMergeContext
    {
        private readonly IMergeRuleService mergeRuleService;
        private MergeGraph mergeGraph;

        public MergeGraph MergeGraph
        {
            get
            {
                return mergeGraph;
            }
            set
            {
                mergeGraph = value;
            }
        }

        public IMergeRuleService MergeRuleService => mergeRuleService;

        public PreMergeContext(IDiffContext diffContext, IMergeRuleService mergeRuleService)
            : base(diffContext.ModelDataCollection, diffContext.DiffRuleService, diffContext.MergeDecisionOverrides)
        {
            // Entries are copied into this context's own set, so later changes to either set stay
            // apart; the override list, in contrast, is the same list object as the source's.
            DiffEntries.UnionWith(diffContext.DiffEntries);

            foreach (var info in diffContext.Information)
            {
                Information.Add(info);
            }

            this.mergeRuleService = mergeRuleService;
        }
    }
}
