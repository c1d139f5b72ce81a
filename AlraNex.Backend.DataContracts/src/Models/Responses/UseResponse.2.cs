using System.Collections.Generic;
using System.Runtime.Serialization;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    /// <summary>
    ///     UseResponse.
    /// </summary>
    [DataContract]
    public class UseResponse
    {
        #region Public Properties

        /// <summary>
        ///     The merge entries that were influenced in the merge. Only producable in merge sessions! Nil, when not in
        ///     merge session, or when not affecting entries. It is a subset between the two
        /// </summary>
        [DataMember(Name = "affectedEntries")]
        public IEnumerable<string> MergeEntriesAffected { get; set; }

        /// <summary>
        ///     branch.
        /// </summary>
        [DataMember(Name = "branch")]
        public Branch Branch { get; set; }

        #endregion
    }
}
