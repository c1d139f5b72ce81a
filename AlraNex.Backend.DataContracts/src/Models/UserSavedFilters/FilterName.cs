/*
 * Holds a filter name with validation attributes: it is required, may have at most 100 characters
 * and must match NamePattern.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraNex.Backend.DataContracts.Models.UserSavedFilters
{
    public class FilterName
    {
        public const string DefaultName = "#MyFilter";
        /// <summary>
        /// Anchored pattern: a '#' followed by one or more word characters or colons. For example
        /// "#Open:Items_2" matches, but "#", "Open" and "#a b" do not.
        /// </summary>
        public const string NamePattern = "^#[\\w:]+$";

        [Required(ErrorMessage = "Please enter a name for the filter")]
        [MaxLength(100, ErrorMessage = "The length of the filter name exceeds the maximum of 100 characters")]
        [RegularExpression(pattern: NamePattern,
            ErrorMessage = "The filter name has to start with \"#\" and has to be followed by these characters: <ul><li>upper- and lowercase letters</li><li>numbers</li><li>special characters: '_' and ':'</li></ul>")]
        public string Name { get; set; }

        public FilterName(string name)
        {
            Name = name;
        }
    }
}
