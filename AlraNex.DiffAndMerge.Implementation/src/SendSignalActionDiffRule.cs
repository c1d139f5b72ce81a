/*
 * Diff rule for IMySendSignalAction. Its constructor registers two properties for comparison: the
 * Signal it sends and the Target it is sent to.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;

internal class SendSignalActionDiffRule : AbstractDiffRule<IMySendSignalAction>
{
    public SendSignalActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMySendSignalAction.Signal), myModelObject => myModelObject.Signal);
        AddPropertyDiff(nameof(IMySendSignalAction.Target), myModelObject => myModelObject.Target);
    }
}
