using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Uml2.StateMachines;

public partial interface IMyTransition: IMyTransitionExt, IMyNamedElement, IDirectable, IConnection
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'Triggers'
        /// </summary>
        [Implementation(ImplementationType.OppositeAttribute, "TriggerReference")]
        [Constraint(LowerBound = 0, UpperBound = 0xffffffff, IsReadOnly = true)]
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyTrigger> Triggers { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Guard'
        /// </summary>
        [Implementation(ImplementationType.OppositeAttribute, "Guard")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyConstraint Guard { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Behavior'
        /// </summary>
        [Implementation(ImplementationType.OppositeAttribute, "EffectGuid")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement Behavior { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Kind'
        /// </summary>
        [DefaultValue("External")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        public MelteBex.DataModels.MyUml.Uml2.StateMachines.TransitionKind Kind { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Source'
        /// </summary>
        [Implementation(ImplementationType.OppositeAttribute, "Source")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        public MelteBex.DataModels.MyUml.Uml2.StateMachines.IMyVertex Source { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Target'
        /// </summary>
        [Implementation(ImplementationType.OppositeAttribute, "Target")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        public MelteBex.DataModels.MyUml.Uml2.StateMachines.IMyVertex Target { get; set; }
    #endregion
}
