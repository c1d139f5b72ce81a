using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;
using System.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.BuiltInQueries;

/// <summary>
/// Serves as a wrapper for references from an UML Element to a DI Diagram object.
/// </summary>
[ReferenceName(DisplayName = "Hyperlink Reference")]
internal class HyperlinkReference : ReferenceBase
{
    /// <summary>
    /// With the parameterless constructor none of these fields, nor the base source, target or
    /// factory, are assigned, so every getter returns null.
    /// </summary>
    private readonly IMyDiagram diagram;
    private readonly IMyNamedElement visualizedElement;
    private readonly IMyNamedElement hyperLinkElement;

    /// <summary>
    /// Initializes a new instance of the <see cref="HyperlinkReference" /> class. 
    /// </summary>
    public HyperlinkReference()
    {
    }

    /// <summary>
    /// Gets the referenced DI diagram.
    /// </summary>
    private IMyDiagram Diagram => this.diagram;

    /// <summary>
    /// Gets the UML element with the underlined hyperlink.
    /// </summary>
    private IMyNamedElement VisualizedElement => this.visualizedElement;

    /// <summary>
    /// Gets the owner of the hyperlink element
    /// </summary>
    private IMyNamedElement HyperLinkElement => this.hyperLinkElement;
}
