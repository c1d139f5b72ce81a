/*
 * Adds only a trigger to IReference's four read-only elements.
 */
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

namespace MelteBex.WeltaTro.References.DataModels
{
    public interface ITransitionTriggerReference : IReference
    {
        IMyTrigger Trigger { get; }
    }
}
