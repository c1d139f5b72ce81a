using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;

namespace MelteBex.DataModels.MyUml.Uml2.UseCase;

public partial interface IMyExtensionPoint: IMyNamedElement
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'UseCase'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Owner)]
        public MelteBex.DataModels.MyUml.Uml2.UseCase.IMyUseCase UseCase { get; set; }
    #endregion
}
