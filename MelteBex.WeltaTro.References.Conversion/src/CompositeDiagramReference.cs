/*
 * Pairs a composite element, taken directly from the source, with the diagram that is the
 * reference target. CompositeDiagram is null when the target is missing or not a diagram.
 */
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using DataModelsDiagramInterchange = MelteBex.DataModels.MyUml.DiagramInterchange;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Composite Diagram Reference")]
internal class CompositeDiagramReference : ReferenceBase, ICompositeDiagramReference
{
   public CompositeDiagramReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
   }
   public DataModelsDiagramInterchange.IMyDiagram CompositeDiagram => TargetElement as DataModelsDiagramInterchange.IMyDiagram;
   /// <summary>
   /// No cast is needed because SourceElement already has the named-element type.
   /// </summary>
   public DataModelsClasses.IMyNamedElement CompositeElement => SourceElement;
}
