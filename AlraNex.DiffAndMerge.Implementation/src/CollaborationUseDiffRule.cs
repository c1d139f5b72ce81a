using System;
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
/// Diff rule for collaboration uses, comparing only the collaboration they refer to.
/// </summary>
internal class CollaborationUseDiffRule : AbstractDiffRule<IMyCollaborationUse>
{
    public CollaborationUseDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    /// <summary>
    /// Each check returns the updated result, which must be fed into the next check.
    /// </summary>
    public override DiffEntryItem Diff(DiffEntryItem matchResult, IMyCollaborationUse baseInstance, IMyCollaborationUse compareInstance, ICollection<InformationEntry> infoEntries)
    {
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Type, ValueType=IMyCollaboration)

        // Type refers to a collaboration and is compared as a single value, not by walking into
        // the collaboration.
        matchResult = CheckPropertySave<IMyCollaboration>(matchResult, "Type", baseInstance, compareInstance, i => i.Type, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Type, ValueType=IMyCollaboration)

        return matchResult;
    }
}
