using System;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MyUml.Uml2.StateMachines;

public partial interface IMyTransitionExt
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'GuardExpression'
        /// </summary>
        [Customize(null, null, Namespace = "MyUmlExt")]
        [DefaultValue("")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        public string GuardExpression { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'HasBehaviorAsEffect'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        [Customize(null, null, Namespace = "MyUmlExt")]
        [DefaultValue(false)]
        public bool HasBehaviorAsEffect { get; set; }
    #endregion
}
