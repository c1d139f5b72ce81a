using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Uml2.StateMachines;

public partial interface IMyRegion: IVertexOwner
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'StateMachine'
        /// </summary>
        [Implementation(ImplementationType.Owner)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        public MelteBex.DataModels.MyUml.Uml2.StateMachines.IMyStateMachine StateMachine { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'State'
        /// </summary>
        [Implementation(ImplementationType.Owner)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        public MelteBex.DataModels.MyUml.Uml2.StateMachines.IMyState State { get; }
    #endregion
}
