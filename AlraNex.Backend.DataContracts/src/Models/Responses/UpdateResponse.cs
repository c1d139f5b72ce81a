/*
 * Result of an update check: whether an update exists, installed and available versions, and
 * release-notes and download links.
 */
namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class UpdateResponse
    {
        public bool UpdateAvailable { get; set; }
        public string ReleaseNotesUrl { get; set; }
        public string InstalledVersion { get; set; }
        public string AvailableVersion { get; set; }
        public string DownloadUrl { get; set; }
    }
}
