/*
 * Gives an association-style view of a resolved reference. The association and the connector
 * source both come from the source element's owner. The connected element and the connector target
 * are the target itself.
 */
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using DataModelsCommonalities = MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Association Reference")]
internal class AssociationReference : ReferenceBase, IAssociationReference
{
   public AssociationReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
   }
   public DataModels.ICommonalities.IConnectable ConnectedElement => TargetElement;
   /// <summary>
   /// Null when the source is null or its owner is not an association. The same owner object also
   /// feeds ConnectorSource, cast to a named element instead.
   /// </summary>
   public DataModels.Classes.IMyAssociation Association => SourceElement?.Owner as DataModels.Classes.IMyAssociation;
   public DataModels.Classes.IMyNamedElement ConnectorSource => SourceElement?.Owner as DataModels.Classes.IMyNamedElement;
   public DataModels.Classes.IMyNamedElement ConnectorTarget => TargetElement;
}
