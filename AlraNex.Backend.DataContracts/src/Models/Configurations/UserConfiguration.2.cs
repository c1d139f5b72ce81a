/*
 * Holds per-user settings under data contract names; the only setting is the path of a CSV file
 * for public filters.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    /// <summary>
    ///     UserConfiguration.
    /// </summary>
    [DataContract]
    public class UserConfiguration
    {
        public UserConfiguration()
        {
            // Starts as an empty string rather than null, so code reading a newly built
            // configuration gets a string.
            this.PublicFiltersCsvFilePath = string.Empty;
        }
        #region Public Properties

        /// <summary>
        ///     publicFiltersCsvFilePath.
        /// </summary>
        [DataMember(Name = "publicFiltersCsvFilePath")]
        public string PublicFiltersCsvFilePath { get; set; }

        #endregion
    }
}
