/*
 * Diff rule for IMyStartObjectBehaviorAction. Its constructor registers only the Object property
 * with AddPropertyDiff.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;

internal class StartObjectBehaviorActionDiffRule : AbstractDiffRule<IMyStartObjectBehaviorAction>
{
    public StartObjectBehaviorActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyStartObjectBehaviorAction.Object), myModelObject => myModelObject.Object);
    }
}
