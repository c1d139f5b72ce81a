/*
 * Describes an annotating element that carries source text: a required language and body, both
 * stored, plus exactly one represented element, which is derived.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyTextualRepresentation : IMyAnnotatingElement
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = false)]
        string Language { get; set; }
        
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMySysMLElement RepresentedElement { get; }
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = false)]
        string Body { get; set;}
    }
}
