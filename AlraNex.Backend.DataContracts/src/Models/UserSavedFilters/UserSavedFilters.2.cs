/*
 * Keeps saved filters in two dictionaries, one per target, each keyed by the filter's query, and
 * serializes only those two. SetFilter checks the query, then the name, then the target, then
 * duplicates in the chosen dictionary, and stores the filter only if every check passes. A filter
 * with a bad name goes instead into one of three in-memory lists on the instance. Get hands out
 * the live dictionary rather than a copy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace AlraNex.Backend.DataContracts.Models.UserSavedFilters
{
    [DataContract]
    public class UserSavedFilters
    {
        private static readonly Regex Whitespaces = new Regex(@"\s+");

        /// <summary>
        /// The filters with a bad name that SetFilter recorded on this instance, per target.
        /// </summary>
        public List<UserSavedFilter> InvalidElementFilters;
        /// <summary>
        /// Not data members, so these lists are not serialized; InvalidOtherFilters takes every
        /// target other than the two named ones.
        /// </summary>
        public List<UserSavedFilter> InvalidDiagramFilters;
        public List<UserSavedFilter> InvalidOtherFilters;

        [DataMember(Name = "impactedElements")]
        public Dictionary<string, UserSavedFilter> ImpactedElements { get; set; }

        [DataMember(Name = "impactedDiagrams")]
        public Dictionary<string, UserSavedFilter> ImpactedDiagrams { get; set; }

        /// <summary>
        /// Union removes duplicates by equality, and UserSavedFilter does not override Equals, so
        /// only the same instance held in both dictionaries is yielded once.
        /// </summary>
        public IEnumerable<UserSavedFilter> All => ImpactedElements.Values.Union(ImpactedDiagrams.Values);
       
        public UserSavedFilters()
        {
            ImpactedElements = new Dictionary<string, UserSavedFilter>();
            ImpactedDiagrams = new Dictionary<string, UserSavedFilter>();
            InvalidElementFilters = new List<UserSavedFilter>();
            InvalidDiagramFilters = new List<UserSavedFilter>();
            InvalidOtherFilters = new List<UserSavedFilter>();
        }
        
        /// <summary>
        /// Example: target ImpactedElements, name "#open" and query "state = open" end in
        /// ImpactedElements["state = open"] and Successful.
        /// </summary>
        public SaveFilterStatus SetFilter(UserSavedFilter.FilterTarget target, UserSavedFilter filter)
        {
            // Runs before the name check, so a filter with an empty query and a bad name is
            // reported as QueryIsEmpty and is not put in an invalid list.
            if (!IsValidFilterQuery(filter))
            {
                return new SaveFilterStatus(SaveFilterStatus.Status.QueryIsEmpty);
            }

            if (IsValidFilterName(filter))
            {
                Dictionary<string, UserSavedFilter> filters = null;
                if (target == UserSavedFilter.FilterTarget.ImpactedElements)
                {
                    filters = ImpactedElements;
                }

                if (target == UserSavedFilter.FilterTarget.ImpactedDiagrams)
                {
                    filters = ImpactedDiagrams;
                }

                if (filters == null)
                {
                    return new SaveFilterStatus(SaveFilterStatus.Status.WrongFilterTarget);
                }

                // Duplicates are sought only inside the chosen dictionary, so the same query may
                // be saved once per target.
                SaveFilterStatus status = ExistsDuplicates(filters, filter);
                if (status != null)
                {
                    return status;
                }

                filters[filter.Query] = filter;
                return new SaveFilterStatus(SaveFilterStatus.Status.Successful);
            }
         
            // Filters with a bad name are recorded by target before InvalidFilterName is returned.
            if (target == UserSavedFilter.FilterTarget.ImpactedElements)
            {
                InvalidElementFilters.Add(filter);
            }
            else if (target == UserSavedFilter.FilterTarget.ImpactedDiagrams)
            {
                InvalidDiagramFilters.Add(filter);
            }
            else
            {
                InvalidOtherFilters.Add(filter);
            }

            return new SaveFilterStatus(SaveFilterStatus.Status.InvalidFilterName);
        }

        private SaveFilterStatus ExistsDuplicates(Dictionary<string, UserSavedFilter> existingFilters, UserSavedFilter newFilter)
        {
            // The query is checked before the name, so a filter that repeats both gets
            // QueryAlreadyExists.
            if (existingFilters.ContainsKey(newFilter.Query))
            {
                return new SaveFilterStatus(SaveFilterStatus.Status.QueryAlreadyExists);
            }

            // Names are compared ordinally and case-sensitively, so "#Open" and "#open" may
            // coexist.
            if (existingFilters.Values.Select(f => f.Name).Contains(newFilter.Name))
            {
                return new SaveFilterStatus(SaveFilterStatus.Status.DuplicatedPrivateFilterName);
            }

            return null;
        }

        /// <summary>
        /// Removes by the query key and returns true for either known target even when no entry had
        /// that key. Only other targets give false.
        /// </summary>
        public bool Remove(UserSavedFilter.FilterTarget target, UserSavedFilter filter)
        {
            switch (target)
            {
                case UserSavedFilter.FilterTarget.ImpactedElements:
                    ImpactedElements.Remove(filter.Query);
                    break;
                case UserSavedFilter.FilterTarget.ImpactedDiagrams:
                    ImpactedDiagrams.Remove(filter.Query);
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Example: " #a" trims to "#a" and passes the start and length checks, but the regex runs
        /// on the untrimmed name and fails on the space. "#a:b_1" passes all five checks.
        /// </summary>
        public static bool IsValidFilterName(UserSavedFilter filter)
        {
            return !string.IsNullOrWhiteSpace(filter.Name)
                   && filter.Name.Trim().StartsWith("#")
                   && filter.Name.Trim().Length <= 100
                   && Regex.IsMatch(filter.Name, FilterName.NamePattern)
                   && GetNumberOfFilterTerms(filter.Name) <= 1;
        }

        public static bool IsValidFilterQuery(UserSavedFilter filter)
        {
            // The null-conditional operator makes a null query count as empty, and Trim makes a
            // whitespace-only query empty too.
            return !string.IsNullOrEmpty(filter.Query?.Trim());
        }

        private static int GetNumberOfFilterTerms(string name)
        {
            // Example: "#a  b" trims and splits on the run of spaces into two terms.
            return Whitespaces.Split(name.Trim()).Length;
        }

        /// <summary>
        /// true gives the element dictionary and false gives the diagram dictionary; changes made
        /// through the result change the stored filters.
        /// </summary>
        public Dictionary<string, UserSavedFilter> Get(bool getElements)
        {
            return getElements ? ImpactedElements : ImpactedDiagrams;
        }
    }
}
