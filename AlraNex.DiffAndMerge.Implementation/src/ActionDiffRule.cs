/*
 * Diff rule for IMyAction that adds property diffs for IsLocallyReentrant and Context and ignores
 * the Inputs and Outputs collections, each with the same reason text.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using Microsoft.Extensions.Logging;

internal class ActionDiffRule : AbstractDiffRule<IMyAction>
{
    public ActionDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("IsLocallyReentrant", x => x.IsLocallyReentrant);
        AddPropertyDiff("Context", x => x.Context);
        IgnoreProperty("Inputs", "Handled by structure");
        IgnoreProperty("Outputs", "Handled by structure");
    }
}
