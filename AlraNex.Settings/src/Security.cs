// ReSharper disable once CheckNamespace so that we do not need to mess around with the assembly config

namespace AlraNex.Settings
{
    /// <summary>
    /// Security section of AlraNexAppSettings. By default uploads are off and limited to HTTPS when
    /// enabled, no hosts are allowed, the upload directory is empty, and downloaded files are
    /// auto-deleted.
    /// </summary>
    public class Security
    {
        /// <summary>
        /// An empty array rather than null, so callers can enumerate it without a null check.
        /// </summary>
        private string[] _AllowedHosts = new string[0];
        private bool _AllowUploads = false;
        private bool _OnlyAllowUploadsOverHTTPS = true;
        private string _FileUploadDirectory = "";
        private bool _AutoDeleteDownloadedFiles = true;

        public bool AllowUploads { get => _AllowUploads; set => _AllowUploads = value; }
        public string[] AllowedHosts { get => _AllowedHosts; set => _AllowedHosts = value; }
        /// <summary>
        /// The property spells Https while the field spells HTTPS; serializers use the property
        /// name.
        /// </summary>
        public bool OnlyAllowUploadsOverHttps { get => _OnlyAllowUploadsOverHTTPS; set => _OnlyAllowUploadsOverHTTPS = value; }
        public string FileUploadDirectory { get => _FileUploadDirectory; set => _FileUploadDirectory = value; }
        public bool AutoDeleteDownloadedFiles { get => _AutoDeleteDownloadedFiles; set => _AutoDeleteDownloadedFiles = value; }
    }
}
