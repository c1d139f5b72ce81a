/*
 * Configures diffing for IMyStructuredClassifier without calling AddPropertyDiff; OwnedConnectors,
 * Parts and Roles are each passed to IgnoreProperty with the reason that structure handling covers
 * them.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;

internal class StructuredClassifierDiffRule : AbstractDiffRule<IMyStructuredClassifier>
{
    public StructuredClassifierDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty("OwnedConnectors", "Handled by structure");
        IgnoreProperty("Parts", "Handled by structure");
        IgnoreProperty("Roles", "Handled by structure");
    }
}
