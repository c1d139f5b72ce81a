/*
 * Hands only Value of IMyLiteralString to AddPropertyDiff, passing neither the ordering option nor
 * the relevance option.
 */
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class LiteralStringDiffRule : AbstractDiffRule<IMyLiteralString>
{
    public LiteralStringDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyLiteralString.Value), x => x.Value);
    }
}
