/*
 * Passes Specification, the only property named here, to AddPropertyDiff for each
 * IMyIntervalConstraint, read through a lambda and with default options.
 */
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class IntervalConstraintDiffRule : AbstractDiffRule<IMyIntervalConstraint>
{
    public IntervalConstraintDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyIntervalConstraint.Specification), x => x.Specification);
    }
}
