/*
 * Holds one saved filter, a name and a query, under lowercase wire names. UserSavedFilters keys
 * stored filters by Query, so a query identifies a filter within its target.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.UserSavedFilters
{
    [DataContract]
    public class UserSavedFilter
    {
        /// <summary>
        /// Chooses which dictionary of UserSavedFilters is used. None picks neither, so Remove
        /// returns false, and SetFilter returns WrongFilterTarget for a valid name.
        /// </summary>
        public enum FilterTarget
        {
            None,
            ImpactedElements,
            ImpactedDiagrams
        }

        private string _name;
        private string _editName;
        private string _query;

        [DataMember(Name = "name")]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        [DataMember(Name = "editName")]
        public string EditName
        {
            get => _editName;
            set => _editName = value;
        }

        [DataMember(Name = "query")]
        public string Query
        {
            get => _query;
            set => _query = value;
        }

        /// <summary>
        /// EditName is left null here.
        /// </summary>
        public UserSavedFilter(string name, string query)
        {
            Name = name;
            Query = query;
        }
    }
}
