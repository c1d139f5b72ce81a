/*
 * Read-only contract pairing an operation with a trigger, extending IReference like its siblings.
 */
namespace MelteBex.WeltaTro.References.DataModels
{
    public interface ITriggerOperationReference : IReference
    {
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation Operation { get; }
        MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyTrigger Trigger { get; }
    }
}
