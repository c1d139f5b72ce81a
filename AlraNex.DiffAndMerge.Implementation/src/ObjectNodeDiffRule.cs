/*
 * Has the base diff rule compare object nodes by states, control-type flag, ordering, selection
 * and upper bound; only InStates is registered with false as its third argument.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal sealed class ObjectNodeDiffRule : AbstractDiffRule<IMyObjectNode>
{
    public ObjectNodeDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("InStates", x => x.InStates, false);

        AddPropertyDiff("IsControlType", x => x.IsControlType );

        AddPropertyDiff("Ordering", x => x.Ordering );

        AddPropertyDiff("Selection", x => x.Selection );

        AddPropertyDiff("UpperBound", x => x.UpperBound );
    }
}
