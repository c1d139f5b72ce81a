/*
 * Sealed diff rule for IMyRegion that registers the two owner-side references, StateMachine and
 * State, with AddPropertyDiff during construction.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;

internal sealed class RegionDiffRule : AbstractDiffRule<IMyRegion>
{
    public RegionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyRegion.StateMachine), myModelObject => myModelObject.StateMachine);
        AddPropertyDiff(nameof(IMyRegion.State), myModelObject => myModelObject.State);
    }
}
