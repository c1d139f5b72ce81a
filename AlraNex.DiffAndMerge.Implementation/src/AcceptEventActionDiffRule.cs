/*
 * Diff rule for IMyAcceptEventAction: the constructor adds a property diff for IsUnmarshall and
 * marks Results and Triggers as ignored.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using Microsoft.Extensions.Logging;

internal class AcceptEventActionDiffRule : AbstractDiffRule<IMyAcceptEventAction>
{
    public AcceptEventActionDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("IsUnmarshall", x => x.IsUnmarshall);
        // The second argument is the reason text recorded for skipping the property.
        IgnoreProperty("Results", "Handled by structure");
        IgnoreProperty("Triggers", "Handled by structure");
    }
}
