/*
 * Declares deployment kinds: device and execution environment as nodes, communication path as
 * association, deployed artifact as named element.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Deployments
{
    using MelteBex.DataModels.MyUml.Uml2.Classes;

    public interface IMyDeployedArtifact : IMyNamedElement
    {
    }

    public interface IMyDevice : IMyNode
    {
    }

    public interface IMyExecutionEnvironment : IMyNode
    {
    }

    public interface IMyCommunicationPath : IMyAssociation
    {
    }
}
