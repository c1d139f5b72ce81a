using System;
using System.Diagnostics.CodeAnalysis;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;

/// <summary>
/// Serves as a wrapper for references from an UML Element to a DI Diagram object.
/// </summary>
[SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
[ReferenceName(DisplayName = "Diagram Reference")]
internal class GeneralReference : ReferenceBase, IDiagramReference
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GeneralReference" /> class. 
    /// </summary>
    /// <param name="intermediateReference">Specification of intermediate reference.</param>
    /// <param name="weltaTroFactory">WeltaTro Factory facade.</param>
    public GeneralReference(IntermediateReference intermediateReference, IWeltaTroFactory weltaTroFactory) : base(intermediateReference, weltaTroFactory)
    {
    }

    /// <summary>
    /// Gets the DI diagram of the UML element.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyDiagram Diagram
    {
        get
        {
            // Hyperlinks are different than other references in that they are not default referenced elements.
            // We are doing a hyperlink reference to the owner of the hyperlink (the diagram) because that is the specification.
            // In theory, all hyperlinks could be owned by the diagram but just in case, we need to make sure that the owner is not just a package/namespace or some other generic container
            IMyNamedElement diagramOwner = SourceElement?.Owner;
            // An unresolved source or an ownerless source falls through to null.
            if (diagramOwner != null)
            {
                // The owner is looked up again through the factory by its Guid. The cast yields
                // null when that object is not a diagram, for example a package.
                return Factory.GetModelObjectByGuid(SourceElement.Owner.Guid) as IMyDiagram;
            }

            // A null here means no owning diagram was found. It does not mean the reference itself
            // is invalid.
            return null;
        }
    }

    /// <summary>
    /// Gets the UML element that is visualized by the DI diagram.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
    public IMyNamedElement VisualizedElement => TargetElement;

    /// <summary>
    /// Provides a textual representation of this object.
    /// </summary>
    /// <returns>Textual representation of the reference.</returns>
    public override string ToString()
    {
        // Reading Diagram here triggers a factory lookup on every ToString call.
        return $"Diagram: {Diagram}, Visualized element: {VisualizedElement}.";
    }
}
