/*
 * Read-only contract pairing one behavior with one operation, on top of IReference's four
 * elements.
 */
namespace MelteBex.WeltaTro.References.DataModels
{
    public interface IOperationBehaviorReference : IReference
    {
        MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyBehavior Behavior { get; }
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation Operation { get; }
    }
}
