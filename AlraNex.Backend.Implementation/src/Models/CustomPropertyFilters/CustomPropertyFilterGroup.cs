/*
 * Groups a set of filter properties under a section and group label for display, with an expanded
 * flag, and narrows the set by each property's IsHidden and IsChecked flags.
 */
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.Backend.Implementation.Models.CustomPropertyFilters
{
    public class CustomPropertyFilterGroup
    {
        private string _section;
        private string _group;
        /// <summary>
        /// Holds the set passed to the constructor, not a copy, so flag changes made to those
        /// property objects elsewhere show up in this group's results.
        /// </summary>
        private SortedSet<CustomPropertyFilterProperty> _properties;
        private bool _isExpanded;

        public string Section
        {
            get => _section;
            set => _section = value;
        }

        public string Group
        {
            get => _group;
            set => _group = value;
        }

        public SortedSet<CustomPropertyFilterProperty> Properties
        {
            get => _properties;
            set => _properties = value;
        }

        /// <summary>
        /// True when at least one property is not hidden, whatever its IsChecked state.
        /// </summary>
        public bool HasFilteredProperties => GetShownProperties().Any((_) => true);

        public bool IsExpanded
        {
            get => _isExpanded;
            set => _isExpanded = value;
        }

        public CustomPropertyFilterGroup(string section, string group, SortedSet<CustomPropertyFilterProperty> properties)
        {
            Section = section;
            Group = group;
            Properties = properties;
        }

        public IEnumerable<CustomPropertyFilterProperty> GetShownProperties()
        {
            return Properties.Where(x => !x.IsHidden);
        }

        public IEnumerable<CustomPropertyFilterProperty> GetShownCheckedProperties()
        {
            return GetShownProperties().Where(x => x.IsChecked);
        }
    }
}
