/*
 * Finds connector details by walking up from the source element. Its owner is taken as the
 * connection and the owner's owner as the connector source, while the target is used unchanged.
 */
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using DataModelsCommonalities = MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Connector Reference")]
internal class ConnectorReference : ReferenceBase, IConnectorReference
{
   public ConnectorReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
   }
   public DataModelsCommonalities.IConnection Connector => SourceElement?.Owner as DataModelsCommonalities.IConnection;
   /// <summary>
   /// The null-conditional chain returns null as soon as the source or either owner is missing. It
   /// also returns null when the final cast fails.
   /// </summary>
   public DataModelsClasses.IMyNamedElement ConnectorSource => SourceElement?.Owner?.Owner as DataModelsClasses.IMyNamedElement;
   public DataModelsClasses.IMyNamedElement ConnectorTarget => TargetElement;
}
