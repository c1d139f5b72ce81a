using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Uml2.UseCase;

public partial interface IMyInclude: IMyDirectedRelationship, IMyNamedConnectorBase, IDirectable
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'Addition'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.Alias, "Target")]
        public MelteBex.DataModels.MyUml.Uml2.UseCase.IMyUseCase Addition { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'IncludingCase'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.Alias, "Source")]
        public MelteBex.DataModels.MyUml.Uml2.UseCase.IMyUseCase IncludingCase { get; set; }
    #endregion
}
