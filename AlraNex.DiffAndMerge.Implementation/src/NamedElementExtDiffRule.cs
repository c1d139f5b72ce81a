/*
 * Has the base diff rule compare extended named-element data by IsLeaf and Alias; the constructor
 * is the rule's entire logic.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class NamedElementExtDiffRule : AbstractDiffRule<IMyNamedElementExt>
{
    public NamedElementExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("IsLeaf", x => x.IsLeaf );

        AddPropertyDiff("Alias", x => x.Alias );
    }
}
