/*
 * Registers role and part-with-port as the two compared properties of a connector end, both in the
 * two-argument form.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using Microsoft.Extensions.Logging;

class ConnectorEndDiffRule : AbstractDiffRule<IMyConnectorEnd>
{

    public ConnectorEndDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyConnectorEnd.Role), obj => obj.Role);
        AddPropertyDiff(nameof(IMyConnectorEnd.PartWithPort), obj => obj.PartWithPort);        
    }
}
