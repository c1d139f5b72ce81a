using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.ProfilesApplication;

namespace MelteBex.DataModels.MyUml.Uml2.Profiles;

public partial interface IMyStereotypeExt
{
    #region Attribute Definition
        /// <summary>
        /// provides access to the value of the stored attribute 'AppliesTo'
        /// </summary>
        [Customize(null, null, Namespace = "MyUmlExt")]
        [DefaultValue("")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        public string AppliesTo { get; set; }

        /// <summary>
        /// provides access to the value of the stored attribute 'OwnedTags'
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 0xffffffff, IsReadOnly = true, IsDerived = true)]
        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyProperty> OwnedTags { get; }
    #endregion

    #region Derived Features
        /// <summary>
        /// Returns the tag properties whose name matches valueName under comparisonFlag; ordinal by
        /// default, so case must match unless a case-insensitive comparison is passed.
        /// </summary>
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyProperty> GetTagByName(String valueName, StringComparison comparisonFlag = StringComparison.Ordinal);
        
        /// <summary>
        /// Reports tag availability by name as a TaggedValueAvailabilityTypes value rather than a
        /// bool, using the same default ordinal comparison as GetTagByName.
        /// </summary>
        TaggedValueAvailabilityTypes HasTag(String valueName, StringComparison comparisonFlag = StringComparison.Ordinal);
    #endregion
}
