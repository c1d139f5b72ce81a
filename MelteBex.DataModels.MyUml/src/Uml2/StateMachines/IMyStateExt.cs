using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;

namespace MelteBex.DataModels.MyUml.Uml2.StateMachines;

public partial interface IMyStateExt
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'EntryOperations'
        /// </summary>
        [Implementation(ImplementationType.OppositeAttribute, "StateEntry")]
        [Constraint(LowerBound = 0, UpperBound = 0xffffffff, IsReadOnly = true)]
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation> EntryOperations { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'ExitOperations'
        /// </summary>
        [Implementation(ImplementationType.OppositeAttribute, "StateExit")]
        [Constraint(LowerBound = 0, UpperBound = 0xffffffff, IsReadOnly = true)]
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation> ExitOperations { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'DoOperations'
        /// </summary>
        [Implementation(ImplementationType.OppositeAttribute, "StateDo")]
        [Constraint(LowerBound = 0, UpperBound = 0xffffffff, IsReadOnly = true)]
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyOperation> DoOperations { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Type'
        /// </summary>
        [Implementation(ImplementationType.OppositeAttribute, "Type")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement Classifier { get; set; }
    #endregion
}
