/*
 * Keeps a user's saved filters in two lists, one for impacted elements and one for impacted
 * diagrams. SetFilter first requires a non-blank query and then checks the name. A filter with a
 * valid name is added to its target list after duplicate checks. A filter with an invalid name
 * goes into a static Invalid list for its target instead. Those static lists are shared by all
 * instances and reset whenever a new instance is constructed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AlraNex.Backend.DataContracts.Models.UserSavedFilters
{
    public class UserSavedFilters
    {
        private static readonly Regex WhitespacePattern = new Regex(@"\s+");

        public List<UserSavedFilter> ImpactedElements { get; set; }
        public List<UserSavedFilter> ImpactedDiagrams { get; set; }

        public static List<UserSavedFilter> InvalidElementFilters { get; private set; }
        public static List<UserSavedFilter> InvalidDiagramFilters { get; private set; }
        public static List<UserSavedFilter> InvalidOtherFilters { get; private set; }

        public UserSavedFilters()
        {
            ImpactedElements = new List<UserSavedFilter>();
            ImpactedDiagrams = new List<UserSavedFilter>();

            InvalidElementFilters = new List<UserSavedFilter>();
            InvalidDiagramFilters = new List<UserSavedFilter>();
            InvalidOtherFilters = new List<UserSavedFilter>();
        }

        public SaveFilterStatus SetFilter(UserSavedFilter.FilterTarget target, UserSavedFilter filter)
        {
            if (!IsValidFilterQuery(filter))
                return new SaveFilterStatus(SaveFilterStatus.Status.QueryIsEmpty);

            // The query check runs first, so a blank query reports QueryIsEmpty even when the name
            // is also invalid.
            if (IsValidFilterName(filter))
            {
                List<UserSavedFilter> filters = null;

                if (target == UserSavedFilter.FilterTarget.ImpactedElements)
                {
                    filters = this.ImpactedElements;
                }
                if (target == UserSavedFilter.FilterTarget.ImpactedDiagrams)
                {
                    filters = this.ImpactedDiagrams;
                }
                // Reached for FilterTarget.None or for any value other than the two list targets.
                if (filters == null)
                {
                    return new SaveFilterStatus(SaveFilterStatus.Status.WrongFilterTarget);
                }

                var status = SetFilterIfNameIsValid(filters, filter);
                if (status != null)
                    return status;

                filters.RemoveAll(x => x.Query == filter.Query);
                filters.Add(filter);

                return new SaveFilterStatus(SaveFilterStatus.Status.Successful);
            }

            // Filters with invalid names are recorded rather than discarded. None and unknown
            // targets go to InvalidOtherFilters.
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

        /// <summary>
        /// Returns null when the filter may be added. Query duplicates are checked before name
        /// duplicates, and both comparisons are ordinal and case-sensitive.
        /// </summary>
        private static SaveFilterStatus SetFilterIfNameIsValid(List<UserSavedFilter> userFilters, UserSavedFilter filter)
        {
            if (userFilters.Where(x => x.Query == filter.Query).Any())
                return new SaveFilterStatus(SaveFilterStatus.Status.QueryAlreadyExists);

            if (userFilters.Select(x => x.Name).Contains(filter.Name))
                return new SaveFilterStatus(SaveFilterStatus.Status.DuplicatedPrivateFilterName);

            return null;
        }

        /// <summary>
        /// List.Remove compares by reference, so only the stored instance itself is removed. The
        /// method returns true for either list target even if nothing was found.
        /// </summary>
        public bool Remove(UserSavedFilter.FilterTarget target, UserSavedFilter filter)
        {
            switch (target)
            {
                case UserSavedFilter.FilterTarget.ImpactedElements:

                    this.ImpactedElements.Remove(filter);

                    break;

                case UserSavedFilter.FilterTarget.ImpactedDiagrams:
                    this.ImpactedDiagrams.Remove(filter);

                    break;

                default:

                    return false;
            }

            return true;
        }

        /// <summary>
        /// For example, "#MyFilter" passes, while " #MyFilter" fails because the regex is matched
        /// against the untrimmed name.
        /// </summary>
        public static bool IsValidFilterName(UserSavedFilter filter)
        {
            return !string.IsNullOrWhiteSpace(filter.Name)
                && filter.Name.Trim().StartsWith('#')
                && filter.Name.Trim().Length <= 100
                && Regex.IsMatch(filter.Name, FilterName.NamePattern)
                && GetCountOfQueryTerms(filter.Name) <= 1;
        }

        public static bool IsValidFilterQuery(UserSavedFilter filter)
        {
            // A null, empty or whitespace-only query is invalid.
            return !string.IsNullOrEmpty(filter.Query?.Trim());
        }

        /// <summary>
        /// Splits the trimmed text on runs of whitespace, so "a  b c" gives 3 terms.
        /// </summary>
        private static int GetCountOfQueryTerms(string query)
        {
            return WhitespacePattern.Split(query.Trim()).Length;
        }

        /// <summary>
        /// Removes only repeated references, so two separate filters with equal name and query both
        /// appear.
        /// </summary>
        public IEnumerable<UserSavedFilter> GetAll()
        {
            return this.ImpactedElements.Union(this.ImpactedDiagrams);
        }

        /// <summary>
        /// Returns the live list, so changes made by the caller alter the stored filters. Passing
        /// false selects the diagram list.
        /// </summary>
        public List<UserSavedFilter> Get(bool getElements)
        {
            return getElements
                ? this.ImpactedElements
                : this.ImpactedDiagrams;
        }
    }
}
