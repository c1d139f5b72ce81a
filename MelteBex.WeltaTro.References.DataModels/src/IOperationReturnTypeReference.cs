/*
 * Pairs an operation with its return type, which is typed as a general named element rather than a
 * classifier.
 */
namespace MelteBex.WeltaTro.References.DataModels
{
    public interface IOperationReturnTypeReference : IReference
    {
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation Operation { get; }
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement ReturnType { get; }
    }
}
