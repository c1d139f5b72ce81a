/*
 * Combines a connector view with an operation. The target serves as both the operation and the
 * connector target. The connection and the connector source are found one and two owner levels
 * above the source element.
 */
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using DataModelsCommonalities = MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Sequence Message Operation Reference")]
internal class SequenceMessageOperationReference : ReferenceBase, ISequenceMessageOperationReference
{
   public SequenceMessageOperationReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
   }
   /// <summary>
   /// Null when the target is not an operation, while ConnectorTarget still returns the same target
   /// uncast.
   /// </summary>
   public DataModelsClasses.IMyOperation Operation => TargetElement as DataModelsClasses.IMyOperation;
   public DataModelsCommonalities.IConnection Connector => SourceElement?.Owner as DataModelsCommonalities.IConnection;
   public DataModelsClasses.IMyNamedElement ConnectorSource => SourceElement?.Owner?.Owner as DataModelsClasses.IMyNamedElement;
   public DataModelsClasses.IMyNamedElement ConnectorTarget => TargetElement;
}
