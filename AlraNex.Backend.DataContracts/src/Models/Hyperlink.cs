/*
 * Hyperlink model checked by data annotations: Text and Url are required, Url must match
 * URL_PATTERN, and Title has no checks.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraNex.Backend.DataContracts.Models
{
    public class Hyperlink
    {
        public const string URL_PATTERN = @"^https?://.*$";

        [Required(ErrorMessage = "Please enter a description for the hyperlink")]
        public string Text { get; set; } = "";

        public string Title { get; set; } = "";

        [Required(ErrorMessage = "Please enter a valid URL for the hyperlink")]
        [RegularExpression(Hyperlink.URL_PATTERN, ErrorMessage = "The web address has to start with either 'http://' or 'https://'.")]
        public string Url { get; set; } = "https://";
    }
}
