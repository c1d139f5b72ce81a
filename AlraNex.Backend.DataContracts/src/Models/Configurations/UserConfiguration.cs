/*
 * User settings marked for data-contract serialization; only the two DataMember paths are written,
 * under the camel-case names given.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    [DataContract]
    public class UserConfiguration
    {
        /// <summary>
        /// Both paths default to empty strings rather than null.
        /// </summary>
        public UserConfiguration()
        {
            PublicFiltersCsvFilePath = string.Empty;
            CreateFilterPropertiesCsvFilePath = string.Empty;
        }

        [DataMember(Name = "publicFiltersCsvFilePath")]
        public string PublicFiltersCsvFilePath { get; set; }

        [DataMember(Name = "createFilterPropertiesCsvFilePath")]
        public string CreateFilterPropertiesCsvFilePath { get; set; }

    }
}
