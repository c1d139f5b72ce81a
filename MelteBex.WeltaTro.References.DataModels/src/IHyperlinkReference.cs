/*
 * Read-only contract naming a diagram, the element that holds the hyperlink and the element it
 * links to, plus IReference's members.
 */
using MelteBex.DataModels.MyUml.DiagramInterchange;

namespace MelteBex.WeltaTro.References.DataModels
{
    public interface IHyperlinkReference : IReference
    {
        IMyDiagram Diagram { get; }
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement HyperlinkElement { get; }
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement LinkedElement { get; }
    }
}
