/*
 * Hands Max and Min of IMyInterval to AddPropertyDiff in the constructor, each named through
 * nameof and read by its own lambda.
 */
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class IntervalDiffRule : AbstractDiffRule<IMyInterval>
{
    public IntervalDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyInterval.Max), x => x.Max);
        AddPropertyDiff(nameof(IMyInterval.Min), x => x.Min);
    }
}
