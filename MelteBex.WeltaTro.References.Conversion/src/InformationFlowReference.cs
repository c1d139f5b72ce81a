using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using DataModelsCommonalities = MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Information Flow Reference")]
internal class InformationFlowReference : ReferenceBase, IInformationFlowReference
{
   public InformationFlowReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
   }

   /// <summary>
   /// This is null unless the target is a classifier.
   /// </summary>
   public DataModelsClasses.IMyClassifier InformationItem => TargetElement as DataModelsClasses.IMyClassifier;
   /// <summary>
   /// The source is taken as the connector itself, and ConnectorSource is the element that owns it.
   /// Each property yields null when its cast fails.
   /// </summary>
   public DataModelsCommonalities.IConnection Connector => SourceElement as DataModelsCommonalities.IConnection;
   public DataModelsClasses.IMyNamedElement ConnectorSource => SourceElement?.Owner as DataModelsClasses.IMyNamedElement;
   public DataModelsClasses.IMyNamedElement ConnectorTarget => TargetElement;
}
