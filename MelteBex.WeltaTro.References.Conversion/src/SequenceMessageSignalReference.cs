/*
 * Presents a sequence-message reference whose target is a signal, deriving signal, connector and
 * connector ends from the base class's source and target elements. Each property casts with 'as',
 * so a mismatched or missing element yields null rather than throwing.
 */
using MelteBex.WeltaTro.References.DataModels;


[ReferenceName(DisplayName = "Sequence Message Signal Reference")]
class SequenceMessageSignalReference : ReferenceBase, ISequenceMessageSignalReference
{
    public SequenceMessageSignalReference(MelteBex.WeltaTro.Contracts.IntermediateReference internalReference, MelteBex.WeltaTro.Facade.IWeltaTroFacade factory) : base(internalReference, factory)
    {
    }

    public MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMySignal Signal => this.TargetElement as MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMySignal;


    /// <summary>
    /// The connector is the source element's direct owner.
    /// </summary>
    public MelteBex.DataModels.MyUml.Uml2.ICommonalities.IConnection Connector => this.SourceElement?.Owner as MelteBex.DataModels.MyUml.Uml2.ICommonalities.IConnection;

    /// <summary>
    /// Two levels up from the source element, the connector's own owner is taken as the source
    /// side.
    /// </summary>
    public MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement ConnectorSource => this.SourceElement?.Owner?.Owner as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement;

    public MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement ConnectorTarget => this.TargetElement as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement;
}
