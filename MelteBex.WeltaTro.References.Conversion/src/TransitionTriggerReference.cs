/*
 * Presents a transition-trigger reference by casting the base class's target element to a trigger,
 * which yields null when the target is not an IMyTrigger.
 */
using MelteBex.WeltaTro.References.DataModels;


[ReferenceName(DisplayName = "Transition Trigger Reference")]
class TransitionTriggerReference : ReferenceBase, ITransitionTriggerReference
{
    public TransitionTriggerReference(MelteBex.WeltaTro.Contracts.IntermediateReference internalReference, MelteBex.WeltaTro.Facade.IWeltaTroFacade factory) : base(internalReference, factory)
    {
    }

    public MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyTrigger Trigger => this.TargetElement as MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyTrigger;
}
