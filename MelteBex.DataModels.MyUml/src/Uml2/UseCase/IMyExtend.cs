using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Uml2.UseCase;

public partial interface IMyExtend: IMyDirectedRelationship, IMyNamedConnectorBase, IDirectable
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'ExtensionLocations'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 0xffffffff, IsReadOnly = true)]
        [Implementation(ImplementationType.OppositeAttribute, "ExtensionLocation")]
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.UseCase.IMyExtensionPoint> ExtensionLocations { get; }

        /// <summary>
        /// provides access to the value of the stored attribute 'ExtendedCase'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Alias, "Target")]
        public MelteBex.DataModels.MyUml.Uml2.UseCase.IMyUseCase ExtendedCase { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'Extension'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Alias, "Source")]
        public MelteBex.DataModels.MyUml.Uml2.UseCase.IMyUseCase Extension { get; set; }
    #endregion
}
