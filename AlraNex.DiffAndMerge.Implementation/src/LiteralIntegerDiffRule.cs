/*
 * Registers Value as the sole compared property of IMyLiteralInteger, and nameof ties the
 * registered name to the interface member.
 */
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class LiteralIntegerDiffRule : AbstractDiffRule<IMyLiteralInteger>
{
    public LiteralIntegerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyLiteralInteger.Value), x => x.Value);
    }
}
