/*
 * Read-only contract tying an operation to a connector and the connector's two end elements, with
 * the same connector members as the signal and information-flow variants.
 */
namespace MelteBex.WeltaTro.References.DataModels
{
    public interface ISequenceMessageOperationReference : IReference
    {
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation Operation { get; }

        MelteBex.DataModels.MyUml.Uml2.ICommonalities.IConnection Connector { get; }

        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement ConnectorSource { get; }

        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement ConnectorTarget { get; }
    }
}
