using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Uml2.Profiles;

public partial interface IMyExtension: IMyAssociation, IMyNamedConnectorBase, IMyClassifierPure
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'MetaClass'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        public MelteBex.DataModels.MyUml.Uml2.Classes.IMyClass MetaClass { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'OwnedEnd'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        public MelteBex.DataModels.MyUml.Uml2.Profiles.IMyExtensionEnd OwnedEnd { get; set; }
    #endregion
}
