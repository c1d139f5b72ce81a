using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Uml2.StateMachines;

[Class(true)]
public partial interface IMyVertex: IMyNamedElement, IConnectable
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'StateMachine'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        [Implementation(ImplementationType.Derived)]
        public MelteBex.DataModels.MyUml.Uml2.StateMachines.IMyStateMachine StateMachine { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Outgoings'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 0xffffffff, IsReadOnly = true, IsDerived = true)]
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.StateMachines.IMyTransition> Outgoings { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Incomings'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 0xffffffff, IsReadOnly = true, IsDerived = true)]
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.StateMachines.IMyTransition> Incomings { get; }
    #endregion
}
