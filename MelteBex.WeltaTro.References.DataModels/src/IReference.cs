/*
 * Base that each sibling reference interface extends: four read-only named elements, a source and
 * a target, each with a matching grouping element.
 */
using MelteBex.DataModels.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.References.DataModels
{
    public interface IReference
    {
        IMyNamedElement SourceGroupingElement { get; }
        IMyNamedElement TargetGroupingElement { get; }
        IMyNamedElement SourceElement { get; }
        IMyNamedElement TargetElement { get; }
    }
}
