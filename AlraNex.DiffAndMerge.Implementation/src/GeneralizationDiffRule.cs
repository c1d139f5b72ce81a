/*
 * Diff rule for IMyGeneralization objects; its constructor registers three property comparisons
 * with the base AbstractDiffRule: the IsSubstitutable flag and the General and Specific ends.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal class GeneralizationDiffRule : AbstractDiffRule<IMyGeneralization>
{
    public GeneralizationDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyGeneralization.IsSubstitutable), self => self.IsSubstitutable);
        AddPropertyDiff(nameof(IMyGeneralization.General), self => self.General);
        AddPropertyDiff(nameof(IMyGeneralization.Specific), self => self.Specific);
    }
}
