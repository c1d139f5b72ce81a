/*
 * Passes IsCombineDuplicate and JoinSpec of IMyJoinNode to AddPropertyDiff in the constructor,
 * both named through nameof and both with default options.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class JoinNodeDiffRule : AbstractDiffRule<IMyJoinNode>
{
    public JoinNodeDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyJoinNode.IsCombineDuplicate), x => x.IsCombineDuplicate);
        AddPropertyDiff(nameof(IMyJoinNode.JoinSpec), x => x.JoinSpec);
    }
}
