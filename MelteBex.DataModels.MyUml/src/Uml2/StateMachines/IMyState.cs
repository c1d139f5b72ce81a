using System;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Uml2.StateMachines;

public partial interface IMyState: IMyStateExt, IMyVertex, IVertexOwner, IRegionOwner, IDiagramOwner
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'Entry'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        [Implementation(ImplementationType.OppositeAttribute, "StateEntry")]
        public MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyBehavior Entry { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Exit'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        [Implementation(ImplementationType.OppositeAttribute, "StateExit")]
        public MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyBehavior Exit { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'DoActivity'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        [Implementation(ImplementationType.OppositeAttribute, "StateDo")]
        public MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyBehavior DoActivity { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'SubMachine'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        [Implementation(ImplementationType.Manual)]
        public MelteBex.DataModels.MyUml.Uml2.StateMachines.IMyStateMachine SubMachine { get; set; }
    #endregion
}
