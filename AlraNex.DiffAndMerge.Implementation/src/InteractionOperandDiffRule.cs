/*
 * Diff rule for IMyInteractionOperand objects whose constructor registers comparisons with the
 * base AbstractDiffRule of Fragments, passed with false as a third argument, and of Guard.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal class InteractionOperandDiffRule : AbstractDiffRule<IMyInteractionOperand>
{
    public InteractionOperandDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyInteractionOperand.Fragments), self => self.Fragments, false);
        AddPropertyDiff(nameof(IMyInteractionOperand.Guard), self => self.Guard);
    }
}
