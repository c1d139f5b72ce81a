/*
 * Compares two join nodes on IsCombineDuplicate and JoinSpec. Each CheckPropertySave call takes
 * the entry returned by the one before it, so both checks feed a single chained result that Diff
 * returns.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Activity;

/// <summary>
/// Class the diff rule for Activities::MyJoinNode.
/// </summary>
/// <seealso cref="AbstractDiffRule{IMyJoinNode}" />
internal class JoinNodeDiffRule : AbstractDiffRule<IMyJoinNode>
{
    /// <summary>
    /// Only forwards the logger factory to the base rule; the class declares no fields of its own.
    /// </summary>
    public JoinNodeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMyJoinNode leftElement, IMyJoinNode rightElement, ICollection<InformationEntry> infos)
    {
        entry = this.CheckPropertySave(entry, "IsCombineDuplicate ", leftElement, rightElement, i => i.IsCombineDuplicate, infos);
        entry = this.CheckPropertySave(entry, "JoinSpec", leftElement, rightElement, i => i.JoinSpec, infos);
        return entry;
    }
}
