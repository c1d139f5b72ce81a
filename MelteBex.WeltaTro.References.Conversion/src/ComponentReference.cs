using System.Diagnostics.CodeAnalysis;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// Serves as a wrapper for composite diagram references from an UML Element to a DI Diagram object.
/// </summary>
[SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
[ReferenceName(DisplayName = "Composite Diagram Reference")]
internal class ComponentReference : ReferenceBase, ICompositeDiagramReference
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ComponentReference" /> class. 
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public ComponentReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
    }

    /// <summary>
    /// Gets the DI diagram of the composite UML element.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyDiagram CompositeDiagram => TargetElement as IMyDiagram;

    /// <summary>
    /// Gets the composite UML element.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement CompositeElement => SourceElement;
}
