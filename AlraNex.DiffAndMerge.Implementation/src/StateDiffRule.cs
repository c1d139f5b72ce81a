/*
 * Diff rule for IMyState. It registers four properties for comparison: DoActivity, Entry, Exit and
 * SubMachine.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;

internal class StateDiffRule : AbstractDiffRule<IMyState>
{
    public StateDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // All four properties use the two-argument AddPropertyDiff call, with no third argument.
        AddPropertyDiff(nameof(IMyState.DoActivity), myModelObject => myModelObject.DoActivity);
        AddPropertyDiff(nameof(IMyState.Entry), myModelObject => myModelObject.Entry);
        AddPropertyDiff(nameof(IMyState.Exit), myModelObject => myModelObject.Exit);
        AddPropertyDiff(nameof(IMyState.SubMachine), myModelObject => myModelObject.SubMachine);
    }
}
