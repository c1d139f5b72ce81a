/*
 * Gives AddPropertyDiff the Value of IMyLiteralUnlimitedNatural as its one compared property and
 * keeps the default options.
 */
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class LiteralUnlimitedNaturalDiffRule : AbstractDiffRule<IMyLiteralUnlimitedNatural>
{
    public LiteralUnlimitedNaturalDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyLiteralUnlimitedNatural.Value), x => x.Value);
    }
}
