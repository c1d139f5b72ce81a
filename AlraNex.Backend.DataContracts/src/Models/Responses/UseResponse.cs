using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    /// <summary>
    /// Response of performing the use command from branches
    /// </summary>
    public class UseResponse
    {
        /// <summary>
        /// Changes Merged
        /// </summary>
        public IEnumerable<string> MergeEntriesAffected { get; set; }

        /// <summary>
        /// Branch where merge was done
        /// </summary>
        public Branch Branch { get; set; }
    }
}
