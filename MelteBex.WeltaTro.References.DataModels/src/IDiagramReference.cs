/*
 * Read-only contract pairing a diagram with one named element, on top of IReference's four
 * elements.
 */
using MelteBex.DataModels.MyUml.DiagramInterchange;

namespace MelteBex.WeltaTro.References.DataModels
{
    public interface IDiagramReference : IReference
    {
        IMyDiagram Diagram { get; }
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement VisualizedElement { get; }
    }
}
