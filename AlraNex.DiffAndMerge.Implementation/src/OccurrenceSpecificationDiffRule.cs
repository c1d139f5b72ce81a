/*
 * Has the base diff rule compare occurrence specifications by Covered, ToBefores and ToAfters, the
 * latter two registered with false as their third argument.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal class OccurrenceSpecificationDiffRule : AbstractDiffRule<IMyOccurrenceSpecification>
{
    public OccurrenceSpecificationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("Covered", x => x.Covered);

        AddPropertyDiff("ToBefores", x => x.ToBefores, false);

        AddPropertyDiff("ToAfters", x => x.ToAfters, false);
    }
}
