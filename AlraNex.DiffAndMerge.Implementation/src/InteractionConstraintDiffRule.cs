/*
 * Diff rule for IMyInteractionConstraint objects that registers comparisons of MinInt and MaxInt
 * with the base rule; the class is sealed, so no subclass can add registrations.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal sealed class InteractionConstraintDiffRule : AbstractDiffRule<IMyInteractionConstraint>
{
    public InteractionConstraintDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyInteractionConstraint.MinInt), self => self.MinInt);
        AddPropertyDiff(nameof(IMyInteractionConstraint.MaxInt), self => self.MaxInt);
    }
}
