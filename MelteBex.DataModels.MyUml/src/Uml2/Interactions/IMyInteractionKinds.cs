/*
 * Declares interaction kinds: fragments (Class(true)) refined by continuations, the interaction as
 * behavior, and message ends covering gates and message occurrence specifications, which
 * destruction occurrences refine.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Interactions
{
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.MyUml.Uml2.Classes;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

    [Class(true)]
    public interface IMyInteractionFragment : IMyNamedElement
    {
    }

    public interface IMyInteraction : IMyBehavior
    {
    }

    public interface IMyContinuation : IMyInteractionFragment
    {
    }

    public interface IMyMessageOccurrenceSpecification : IMyOccurrenceSpecification, IMyMessageEnd
    {
    }

    public interface IMyDestructionOccurrenceSpecification : IMyMessageOccurrenceSpecification
    {
    }

    public interface IMyGate : IMyMessageEnd
    {
    }
}
