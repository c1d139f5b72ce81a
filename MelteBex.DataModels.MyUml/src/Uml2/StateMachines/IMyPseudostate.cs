using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MyUml.Uml2.StateMachines;

public partial interface IMyPseudostate: IMyVertex
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'Kind'
        /// </summary>
        [DefaultValue("None")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        public MelteBex.DataModels.MyUml.Uml2.StateMachines.PseudoStateKinds Kind { get; set; }
    #endregion
}
