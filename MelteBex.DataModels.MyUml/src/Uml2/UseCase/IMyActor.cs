/*
 * Declares the actor as a behaviored classifier, adding no members.
 */
namespace MelteBex.DataModels.MyUml.Uml2.UseCase
{
    using MelteBex.DataModels.MyUml.Uml2.Classes;

    public interface IMyActor : IMyBehavioredClassifier
    {
    }
}
