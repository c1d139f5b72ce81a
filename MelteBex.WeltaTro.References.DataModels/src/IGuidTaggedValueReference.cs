/*
 * Read-only contract linking an owner element to another named element through one tagged value,
 * plus the grouping and endpoint elements IReference requires.
 */
using MelteBex.DataModels.MyUml.ProfilesApplication;

namespace MelteBex.WeltaTro.References.DataModels
{
    public interface IGuidTaggedValueReference : IReference
    {
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement Owner { get; }
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement ReferencedElement { get; }
        ITaggedValue TaggedValue { get; }
    }
}
