/*
 * Diff rule for deployment nodes that performs no property checks of its own.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro.Common.Contracts.Diagnostics.BuildingBlocks;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

internal class NodeDiffRule : AbstractDiffRule<IMyNode>
{
    public NodeDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    /// <summary>
    /// Returns the incoming item unchanged, so the item holds only what the caller put into
    /// matchResult. infoEntries is not touched.
    /// </summary>
    public override DiffEntryItem Diff(DiffEntryItem matchResult, IMyNode baseInstance, IMyNode compareInstance, ICollection<InformationEntry> infoEntries)
    {
        return matchResult;
    }
}
