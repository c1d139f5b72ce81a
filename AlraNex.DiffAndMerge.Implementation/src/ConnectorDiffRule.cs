/*
 * Compares the kind of a connector and leaves its ends to the structure loop instead of comparing
 * them as a property.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Components;
using Microsoft.Extensions.Logging;

class ConnectorDiffRule : AbstractDiffRule<IMyConnector>
{

    public ConnectorDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // Kind is cast to System.Enum, which boxes the value for the registration.
        AddPropertyDiff(nameof(IMyConnector.Kind), obj => (System.Enum)obj.Kind);
        // handled by loop over structure
        IgnoreProperty("Ends", "Handled by structure");
    }
}
