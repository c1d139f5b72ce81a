/*
 * Describes one model violation and marks Id as its key through the Key attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    public class Violation
    {
        [Key]
        public string Id { get; set; }

        public string Branch { get; set; }
        public string Category { get; set; }
        public string ErrorMessage { get; set; }
        public string Description { get; set; }
        public string ElementGuid { get; set; }
        public string ErrorCode { get; set; }

        /// <summary>
        /// Joins branch, category, element GUID, error code and description with commas. Id and
        /// ErrorMessage are left out.
        /// </summary>
        public override string ToString()
        {
            return $"{this.Branch}, {this.Category}, {this.ElementGuid}, {this.ErrorCode}, {this.Description}";
        }
    }
}
