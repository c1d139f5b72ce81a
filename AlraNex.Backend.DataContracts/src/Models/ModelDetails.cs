/*
 * Describes one model source, either a file or a database connection, and turns it into display
 * text. Connection string, kind and file path come from the connection details at construction,
 * while size, dates, commit data and extra notes are set afterwards through properties. FileName,
 * FileExtension and Tooltip choose their text from IsFile and IsDatabase; Tooltip, which ToString
 * also returns, can mask upload paths with FileUtils.HideUploadPath and shows the connection
 * string through SanitizeConnectionStringIgnoreCase.
 */
using System;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.ModelSourceConnector.Contract;

namespace AlraNex.Backend.DataContracts.Models
{
    /// <summary>
    /// Model data.
    /// </summary>
    [Serializable]
    public class ModelDetails
    {
        private readonly string _providerName;
        private readonly bool _hideFileUploadPaths;
        private long _fileSizeBytes;

        /// <summary>
        /// Default instance: an empty ConnectionDetails, an empty provider name and upload paths
        /// hidden.
        /// </summary>
        public ModelDetails() : this(new ConnectionDetails(), string.Empty, true)
        {
        }

        public ModelDetails(ConnectionDetails connectionDetails, string providerName, bool hideFileUploadPaths)
        {
            ConnectionString = connectionDetails.ConnectionString;
            _providerName = providerName;
            IsFile = connectionDetails.IsFile;
            IsDatabase = connectionDetails.IsDatabase;
            FilePath = connectionDetails.FilePath;
            _hideFileUploadPaths = hideFileUploadPaths;
        }

        /// <summary>
        /// Compares against string.Empty, so a null ConnectionString, ProviderName or FilePath
        /// makes this false. It also requires upload paths to be hidden, so a model built with
        /// hideFileUploadPaths false never counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return ConnectionString == string.Empty && ProviderName == string.Empty && !IsFile &&
                   !IsDatabase && FilePath == string.Empty && _hideFileUploadPaths == true;
        }

        public string ConnectionString { get; private set; }

        /// <summary>
        /// Recomputed from ConnectionString on every read rather than stored.
        /// </summary>
        public string DisplayedConnectionString => ConnectionString.SanitizeConnectionStringIgnoreCase();

        public string FileSize { get; set; }

        public string DateModified { get; set; }

        public string CommitRevision { get; set; }

        public string CommitAuthor { get; set; }

        public bool IsFile { get; private set; }

        public bool IsDatabase { get; private set; }

        public string AdditionalInformation { get; set; }

        public string FilePath { get; set; }

        public string FileName
        {
            get
            {
                // For a non-file model the connection string serves as the name.
                if (!IsFile)
                    return ConnectionString;

                try
                {
                    // Example: "models/a.eap" gives "a.eap"; if GetFileName throws, the whole
                    // FilePath is shown instead.
                    return System.IO.Path.GetFileName(FilePath);
                }
                catch
                {
                    return FilePath;
                }
            }
        }

        public bool IsFileInVcs => !string.IsNullOrEmpty(CommitRevision);

        public string FileExtension
        {
            get
            {
                if (!IsFile)
                    return "";

                try
                {
                    // Read from ConnectionString, not FilePath as FileName uses. Example:
                    // "model.xmi" gives ".xmi", then the leading dot is dropped to give "xmi"; a
                    // name with no extension gives an empty string, and any exception also gives
                    // an empty string.
                    var ext = System.IO.Path.GetExtension(ConnectionString);
                    // Remove the leading dot if present
                    if (!string.IsNullOrEmpty(ext) && ext.Length > 0)
                    {
                        ext = ext.Substring(1);
                    }
                    return ext;
                }
                catch
                {
                    return "";
                }
            }
        }

        public string Tooltip
        {
            get
            {
                // Three shapes: files list size, path and date, adding revision and author when a
                // commit revision exists; databases list the displayed connection string and
                // provider; anything else returns AdditionalInformation alone, which may be null.
                if (IsFile)
                {
                    if (IsFileInVcs)
                    {
                        // In this branch FilePath is printed as stored; upload-path hiding is
                        // applied only in the branch below.
                        return string.Format("Size: {0}\nPath: {1}\nModified: {2}\nRevision: {3}\nAuthor: {4}{5}",
                                            FileSize ?? "Unknown",
                                            FilePath,
                                            DateModified ?? "Unknown",
                                            CommitRevision ?? "Unknown",
                                            CommitAuthor ?? "Unknown",
                                            !string.IsNullOrEmpty(AdditionalInformation) ? "\n" + AdditionalInformation : "");
                    }
                    else
                    {
                        // Missing metadata prints as "Unknown", and AdditionalInformation, when
                        // present, is added on its own last line.
                        return string.Format("Size: {0}\nPath: {1}\nModified: {2}{3}",
                                            FileSize ?? "Unknown",
                                            _hideFileUploadPaths ? FileUtils.HideUploadPath(FilePath) : FilePath,
                                            DateModified ?? "Unknown",
                                            !string.IsNullOrEmpty(AdditionalInformation) ? "\n" + AdditionalInformation : "");
                    }
                }
                else if (IsDatabase)
                    return string.Format("{0}Connection String: {1}\nProvider: {2}",
                                        string.IsNullOrEmpty(AdditionalInformation) ? "" : AdditionalInformation + "\n",
                                        DisplayedConnectionString ?? "Unknown",
                                        ProviderName);
                else
                    return AdditionalInformation;
            }
        }

        public string ProviderName => _providerName;

        private bool _hideUploadPath => _hideFileUploadPaths;

        public long FileSizeBytes
        {
            get { return _fileSizeBytes; }
            set { _fileSizeBytes = value; }
        }

        /// <summary>
        /// Returns Tooltip, so the result is null for a model that is neither file nor database and
        /// has no AdditionalInformation.
        /// </summary>
        public override string ToString()
        {
            return Tooltip;
        }
    }
}
