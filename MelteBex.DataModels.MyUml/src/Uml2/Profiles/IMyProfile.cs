using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Uml2.Profiles;

public partial interface IMyProfile: IMyPackage, IDiagramOwner
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'OwnedStereotypes'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 0xffffffff, IsReadOnly = true, IsDerived = true)]
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.Profiles.IMyStereotype> OwnedStereotypes { get; }
    #endregion
}
