/*
 * Creates the merge-stage context from a pre-merge one: the base constructor copies its diff
 * entries, information and merge rule service, and then the same MergeGraph object is taken over.
 */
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
    public class MergeContext : PreMergeContext, IMergeContext
    {
        public MergeContext(IPreMergeContext context):
            base(context, context.MergeRuleService)
        {
            MergeGraph = context.MergeGraph;
        }
    }
}
