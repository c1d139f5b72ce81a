/*
 * Describes one property that a filter can ignore: a name used in query expressions, a title, and
 * checked and hidden flags. Instances order by title.
 */
using System;

namespace AlraNex.Backend.Implementation.Models.CustomPropertyFilters
{
    public class CustomPropertyFilterProperty : IComparable<CustomPropertyFilterProperty>
    {
        private string _propertyName;
        private string _propertyTitle;
        /// <summary>
        /// New properties start checked.
        /// </summary>
        private bool _isChecked = true;
        private bool _isHidden;

        public string PropertyName
        {
            get => _propertyName;
            set => _propertyName = value;
        }

        public string PropertyTitle
        {
            get => _propertyTitle;
            set => _propertyTitle = value;
        }

        public bool IsChecked
        {
            get => _isChecked;
            set => _isChecked = value;
        }

        public bool IsHidden
        {
            get => _isHidden;
            set => _isHidden = value;
        }

        public CustomPropertyFilterProperty(string propertyName, string propertyTitle)
        {
            PropertyName = propertyName;
            PropertyTitle = propertyTitle;
        }

        /// <summary>
        /// Compares titles ordinally and case-sensitively. SortedSet uses this for both order and
        /// uniqueness, so two properties with the same title but different names count as one.
        /// </summary>
        public int CompareTo(CustomPropertyFilterProperty other)
        {
            return String.Compare(PropertyTitle, other.PropertyTitle, StringComparison.Ordinal);
        }
    }
}
