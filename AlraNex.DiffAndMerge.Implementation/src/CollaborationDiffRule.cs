using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Common.Contracts.Diagnostics.BuildingBlocks;
#endif
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

/// <summary>
/// Collaboration rule with no property checks.
/// </summary>
internal class CollaborationDiffRule : AbstractDiffRule<IMyCollaboration>
{
    public CollaborationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    /// <summary>
    /// Passes the result through untouched; adding a check means reassigning matchResult as the
    /// other rules do.
    /// </summary>
    public override DiffEntryItem Diff(DiffEntryItem matchResult, IMyCollaboration baseInstance, IMyCollaboration compareInstance, ICollection<InformationEntry> infoEntries)
    {
        return matchResult;
    }
}
