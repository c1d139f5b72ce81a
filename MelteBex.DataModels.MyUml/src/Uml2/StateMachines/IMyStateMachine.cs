namespace MelteBex.DataModels.MyUml.Uml2.StateMachines
{
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
    using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

    /// <summary>
    /// Behavior made of regions and the vertices they hold.
    /// </summary>
    public interface IMyStateMachine : IMyBehavior, IRegionOwner, IVertexOwner
    {
    }

    public interface IMyFinalState : IMyState
    {
    }
}
