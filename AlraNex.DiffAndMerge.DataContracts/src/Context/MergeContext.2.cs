/*
 * Builds a merge context from a pre-merge one, copying its diff entries and information through
 * the base constructor and reusing its rule service and merge graph.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    /// <summary />
    public class MergeContext : PreMergeContext, IMergeContext
    {
        /// <summary />
        public MergeContext(IPreMergeContext context) : base(context, context.MergeRuleService)
        {
            MergeGraph = context.MergeGraph;
        }
    }
}
