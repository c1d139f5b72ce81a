/*
 * Hands only Value of IMyLiteralReal to AddPropertyDiff, read through a lambda and with default
 * options.
 */
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class LiteralRealDiffRule : AbstractDiffRule<IMyLiteralReal>
{
    public LiteralRealDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyLiteralReal.Value), x => x.Value);
    }
}
