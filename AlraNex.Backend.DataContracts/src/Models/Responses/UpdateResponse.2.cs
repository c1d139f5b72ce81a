using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    /// <summary>
    ///     UpdateResponse.
    /// </summary>
    [DataContract]
    public class UpdateResponse
    {
        #region Public Properties

        /// <summary>
        ///     updateAvailable.
        /// </summary>
        [DataMember(Name = "updateAvailable")]
        public bool UpdateAvailable { get; set; }

        /// <summary>
        ///     releaseNotesUrl.
        /// </summary>
        [DataMember(Name = "releaseNotesUrl")]
        public string ReleaseNotesUrl { get; set; }

        /// <summary>
        ///     installedVersion.
        /// </summary>
        [DataMember(Name = "installedVersion")]
        public string InstalledVersion { get; set; }

        /// <summary>
        ///     availableVersion.
        /// </summary>
        [DataMember(Name = "availableVersion")]
        public string AvailableVersion { get; set; }

        /// <summary>
        ///     downloadUrl.
        /// </summary>
        [DataMember(Name = "downloadUrl")]
        public string DownloadUrl { get; set; }

        #endregion
    }
}
