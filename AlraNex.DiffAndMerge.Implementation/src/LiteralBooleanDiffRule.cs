/*
 * Gives AddPropertyDiff the Value of IMyLiteralBoolean as the one property to compare, with no
 * options passed, so the defaults apply.
 */
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class LiteralBooleanDiffRule : AbstractDiffRule<IMyLiteralBoolean>
{
    public LiteralBooleanDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyLiteralBoolean.Value), x => x.Value);
    }
}
