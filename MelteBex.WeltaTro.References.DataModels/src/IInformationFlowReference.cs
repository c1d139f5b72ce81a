/*
 * Read-only contract for one classifier tied to a connector and its two ends; unlike the
 * connector-with-flows contract, it exposes a single item, not a sequence.
 */
namespace MelteBex.WeltaTro.References.DataModels
{
    public interface IInformationFlowReference : IReference
    {
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier InformationItem { get; }
        
        MelteBex.DataModels.MyUml.Uml2.ICommonalities.IConnection Connector { get; }

        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement ConnectorSource { get; }
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement ConnectorTarget { get; }
    }
}
