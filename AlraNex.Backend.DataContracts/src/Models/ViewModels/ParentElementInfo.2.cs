/*
 * Holds a merge state and a user override as plain strings under camelCase wire names;
 * PropertyMergeEntryVm carries one as its parent element info.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    [DataContract()]
    public class ParentElementInfo
    {
        private string _mergeState;
        private string _userOverride;

        [DataMember(Name = "mergeState")]
        public string MergeState
        {
            set => _mergeState = value;
            get => _mergeState;
        }

        [DataMember(Name = "userOverride")]
        public string UserOverride
        {
            set => _userOverride = value;
            get => _userOverride;
        }
    }
}
