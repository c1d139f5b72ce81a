/*
 * Holds saved filters in two dictionaries keyed by string, one for impacted elements and one for
 * impacted diagrams, and the constructor creates both empty. Unlike LegacyUserSavedFilters, it has
 * no data contract attributes, no static Invalid lists and no combined view.
 */
using System.Collections.Generic;

namespace AlraNex.Backend.DataContracts.Models.UserSavedFilters
{
    public class UserSavedFiltersOld
    {
        private Dictionary<string, UserSavedFilter> impactedElements;
        private Dictionary<string, UserSavedFilter> impactedDiagrams;

        public Dictionary<string, UserSavedFilter> ImpactedElements
        {
            get => this.impactedElements;
            set => this.impactedElements = value;
        }

        public Dictionary<string, UserSavedFilter> ImpactedDiagrams
        {
            get => this.impactedDiagrams;
            set => this.impactedDiagrams = value;
        }

        public UserSavedFiltersOld()
        {
            ImpactedElements = new Dictionary<string, UserSavedFilter>();
            ImpactedDiagrams = new Dictionary<string, UserSavedFilter>();
        }
    }
}
