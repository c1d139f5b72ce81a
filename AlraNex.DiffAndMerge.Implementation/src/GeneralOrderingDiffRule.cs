/*
 * Diff rule for IMyGeneralOrdering objects that registers comparisons of the Before and After
 * properties with the base rule in its constructor.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal sealed class GeneralOrderingDiffRule : AbstractDiffRule<IMyGeneralOrdering>
{
    public GeneralOrderingDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // Each call pairs a member name with a selector that reads that member from the object
        // being compared.
        AddPropertyDiff(nameof(IMyGeneralOrdering.Before), self => self.Before);
        AddPropertyDiff(nameof(IMyGeneralOrdering.After), self => self.After);
    }
}
