/*
 * Links a visualized element, which is the reference target, to the diagram reached through the
 * source element's owner.
 */
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses= MelteBex.DataModels.MyUml.Uml2.Classes;
using DataModelsDiagramInterchange = MelteBex.DataModels.MyUml.DiagramInterchange;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Diagram Reference")]
internal class DiagramReference : ReferenceBase, IDiagramReference
{
   public DiagramReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
   }
   /// <summary>
   /// Looks the owner up again in the facade by its identifier instead of casting Owner directly,
   /// so the result is whatever the facade resolves for that identifier. Null when the source or
   /// its owner is missing, or when the lookup yields no diagram.
   /// </summary>
   public DataModelsDiagramInterchange.IMyDiagram Diagram => SourceElement?.Owner != null ? (Facade.GetModelObject(SourceElement.Owner.Identifier) as DataModelsDiagramInterchange.IMyDiagram) : null;
   public DataModelsClasses.IMyNamedElement VisualizedElement => TargetElement;
   public override string ToString() => $"{StringResources.GetString(6491)}{Diagram}{StringResources.GetString(6558)}{VisualizedElement}{StringResources.GetString(6426)}";
}
