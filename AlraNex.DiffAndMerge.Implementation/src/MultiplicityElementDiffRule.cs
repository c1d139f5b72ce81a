/*
 * Compares multiplicity elements by ordering, uniqueness and their Lower and Upper bounds, while
 * LowerValue and UpperValue are registered as ignored, each with a stated reason, so they are not
 * diffed themselves.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class MultiplicityElementDiffRule : AbstractDiffRule<IMyMultiplicityElement>
{
    public MultiplicityElementDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("IsOrdered", x => x.IsOrdered );

        AddPropertyDiff("IsUnique", x => x.IsUnique );

        IgnoreProperty("LowerValue", "Moved from LowerValue to Loser");

        IgnoreProperty("UpperValue", "Moved from UpperValue to Upper");

        AddPropertyDiff("Lower", x => x.Lower );

        AddPropertyDiff("Upper", x => x.Upper );
    }
}
