/*
 * Hands the two properties of IMyInvocationAction to AddPropertyDiff. The class is sealed, so no
 * subclass can add to this list.
 */
using MelteBex.DataModels.MyUml.Uml2.Actions;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal sealed class InvocationActionDiffRule : AbstractDiffRule<IMyInvocationAction>
{
    public InvocationActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        // Arguments alone passes isRelevant: false, and OnPort below keeps the default.
        AddPropertyDiff(nameof(IMyInvocationAction.Arguments), x => x.Arguments, isRelevant: false);
        AddPropertyDiff(nameof(IMyInvocationAction.OnPort), x => x.OnPort);
    }
}
