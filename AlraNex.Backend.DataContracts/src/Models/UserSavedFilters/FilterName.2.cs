/*
 * Validates a filter name by data annotations: a name is required, has at most 100 characters and
 * may hold only the characters NamePattern allows. These rules apply only when a validator runs
 * over the object.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraNex.Backend.DataContracts.Models.UserSavedFilters
{
    public class FilterName
    {
        /// <summary>
        /// Public so that UserSavedFilters.IsValidFilterName reuses it. Whitespace is not allowed,
        /// so "#open:bug_1" matches and "#open bug" does not.
        /// </summary>
        public const string NamePattern = @"^[\w\d_:#]+$";
        private const string InvalidNamePatternMessage = "Please use the following characters for the name: <ul><li>upper- and lowercase letters</li><li>numbers</li><li>special characters: '#', ':' and '_'</li></ul>";
        private string _name;

        [Required(ErrorMessage = "Please enter a name for the filter")]
        [MaxLength(100, ErrorMessage = "The length of the filter name exceeds the maximum of 100 characters")]
        [RegularExpression(NamePattern, ErrorMessage = InvalidNamePatternMessage)]
        public string Name
        {
            set => _name = value;
            get => _name;
        }
    }
}
