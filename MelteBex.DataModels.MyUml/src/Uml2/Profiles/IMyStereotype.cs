using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MyUml.Uml2.Profiles;

public partial interface IMyStereotype: MelteBex.DataModels.MyUml.Uml2.Classes.IMyClass, IMyStereotypeExt
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'Profile'
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.OppositeAttribute, "Profile")]
        public MelteBex.DataModels.MyUml.Uml2.Profiles.IMyProfile Profile { get; set; }
    #endregion
}
