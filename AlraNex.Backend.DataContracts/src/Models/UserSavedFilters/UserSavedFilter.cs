/*
 * Serializable pair of a filter name and its query under the member names "name" and "query".
 * FilterTarget selects which list of UserSavedFilters a filter goes to.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.UserSavedFilters
{
    [DataContract]
    public class UserSavedFilter
    {
        public enum FilterTarget
        {
            None,
            ImpactedElements,
            ImpactedDiagrams
        }

        [DataMember(Name = "name")] public string Name { get; set; }
        [DataMember(Name = "query")] public string Query { get; set; }

        public UserSavedFilter(string name, string query)
        {
            Name = name;
            Query = query;
        }
    }
}
