using System.Collections.Generic;
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    /// <summary>
    ///     TreePropertiesResponse.
    /// </summary>
    [DataContract]
    public class TreePropertiesResponse
    {
        #region Public Properties

        /// <summary>
        ///     TreeA.
        /// </summary>
        [DataMember(Name = "TreeA")]
        public List<PropertyDiffVm> TreeA { get; set; }

        /// <summary>
        ///     TreeATv.
        /// </summary>
        [DataMember(Name = "TreeATv")]
        public List<TaggedValueDiffVm> TreeATv { get; set; }

        /// <summary>
        ///     TreeB.
        /// </summary>
        [DataMember(Name = "TreeB")]
        public List<PropertyDiffVm> TreeB { get; set; }

        /// <summary>
        ///     TreeBTv.
        /// </summary>
        [DataMember(Name = "TreeBTv")]
        public List<TaggedValueDiffVm> TreeBTv { get; set; }

        /// <summary>
        ///     TreeMerged.
        /// </summary>
        [DataMember(Name = "TreeMerged")]
        public List<PropertyDiffVm> TreeMerged { get; set; }

        /// <summary>
        ///     TreeMergedTv.
        /// </summary>
        [DataMember(Name = "TreeMergedTv")]
        public List<TaggedValueDiffVm> TreeMergedTv { get; set; }

        /// <summary>
        ///     IdsToShowMergeHandFor.
        /// </summary>
        [DataMember(Name = "IdsToShowMergeHandFor")]
        public HashSet<string> IdsToShowMergeHandFor { get; set; }

        #endregion
    }
}
