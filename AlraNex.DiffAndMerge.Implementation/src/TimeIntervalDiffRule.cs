/*
 * Configures diffing for IMyTimeInterval by registering named getters for Min and then Max, after
 * the base constructor receives the logger factory.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

internal class TimeIntervalDiffRule : AbstractDiffRule<IMyTimeInterval>
{
    public TimeIntervalDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("Min", obj => obj.Min);
        AddPropertyDiff("Max", obj => obj.Max);
    }
}
