/*
 * Treats the source as a connector and the target as an information flow that the connector
 * realizes. The flow is exposed both as a relationship and through its conveyed classifiers. The
 * connection is the source itself, and only one owner step is taken to reach the connector source.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using DataModelsCommonalities = MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using DataModelsInformationFlows = MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Connector with Realized Information Flows")]
internal class ConnectorWithRealizedInformationFlowsReference : ReferenceBase, IConnectorWithRealizedInformationFlows
{
   public ConnectorWithRealizedInformationFlowsReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
   }
   /// <summary>
   /// Null, not an empty sequence, when the target is not an information flow, so callers must
   /// check before enumerating.
   /// </summary>
   public IEnumerable<DataModelsClasses.IMyClassifier> InformationItems => (TargetElement as DataModelsInformationFlows.IMyInformationFlow)?.ConveyedClassifiers;
   public DataModelsClasses.IMyRelationship RealizedInformationFlow => TargetElement as DataModelsClasses.IMyRelationship;
   /// <summary>
   /// Here the source is the connector itself, and ConnectorSource is the element that owns it.
   /// Every property yields null when its cast fails.
   /// </summary>
   public DataModelsCommonalities.IConnection Connector => SourceElement as DataModelsCommonalities.IConnection;
   public DataModelsClasses.IMyNamedElement ConnectorSource => SourceElement?.Owner as DataModelsClasses.IMyNamedElement;
   /// <summary>
   /// This returns the same target object that RealizedInformationFlow casts to a relationship, and
   /// that InformationItems casts to an information flow.
   /// </summary>
   public DataModelsClasses.IMyNamedElement ConnectorTarget => TargetElement;
}
