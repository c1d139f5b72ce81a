/*
 * Configures diffing for IMyTimeEvent by registering named getters for IsRelative and When with
 * AddPropertyDiff after forwarding the logger factory to the base.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

internal class TimeEventDiffRule : AbstractDiffRule<IMyTimeEvent>
{
    public TimeEventDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("IsRelative", obj => obj.IsRelative);
        AddPropertyDiff("When", obj => obj.When);
    }
}
