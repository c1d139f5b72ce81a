/*
 * Diff rule for IMyInclude objects; its constructor registers comparisons of Addition and
 * IncludingCase with the base AbstractDiffRule, keyed by their nameof names.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal class IncludeDiffRule : AbstractDiffRule<IMyInclude>
{
    public IncludeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyInclude.Addition), self => self.Addition);
        AddPropertyDiff(nameof(IMyInclude.IncludingCase), self => self.IncludingCase);
    }
}
