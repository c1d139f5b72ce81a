/*
 * Describes one violation for a branch: id, category, error message, description, element guid and
 * error code, all strings under camelCase wire names. Id carries the data annotations Key
 * attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    [DataContract]
    public class Violation
    {
        private string _id;
        private string _branch;
        private string _category;
        private string _errorMessage;
        private string _description;
        private string _elementGuid;
        private string _errorCode;

        [Key]
        [DataMember(Name = "id")]
        public string Id
        {
            get => _id;
            set => _id = value;
        }

        [DataMember(Name = "branch")]
        public string Branch
        {
            get => _branch;
            set => _branch = value;
        }

        [DataMember(Name = "category")]
        public string Category
        {
            get => _category;
            set => _category = value;
        }

        [DataMember(Name = "errorMessage")]
        public string ErrorMessage
        {
            get => _errorMessage;
            set => _errorMessage = value;
        }

        [DataMember(Name = "description")]
        public string Description
        {
            get => _description;
            set => _description = value;
        }

        [DataMember(Name = "elementGuid")]
        public string ElementGuid
        {
            get => _elementGuid;
            set => _elementGuid = value;
        }
        [DataMember(Name = "errorCode")]
        public string ErrorCode
        {
            get => _errorCode;
            set => _errorCode = value;
        }

        /// <summary>
        /// Joins five fields with commas and leaves out Id and ErrorMessage. Null fields print as
        /// empty text, so Branch "A" and Category "C" with the other fields null give "A, C, , , ".
        /// </summary>
        public override string ToString()
        {
            return $"{Branch}, {Category}, {ElementGuid}, {ErrorCode}, {Description}";
        }
    }
}
