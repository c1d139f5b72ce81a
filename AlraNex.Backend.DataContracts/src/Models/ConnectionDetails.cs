/*
 * Holds the result of examining a connection. Validity, error, file or database kind and provider
 * name are fixed by the constructor and read-only. The remaining values can be filled in later
 * through property setters.
 */
using System;

namespace AlraNex.Backend.DataContracts.Models
{
    public class ConnectionDetails
    {
        private readonly bool _isValid;
        private readonly Exception _error;
        private readonly bool _isFile;
        private readonly bool _isDatabase;

        /// <summary>
        /// These fields can change after construction. IsCloud, FileExists, ArchiveEntry and
        /// SpecificType are not set by the constructor, so they read as false or null until
        /// assigned.
        /// </summary>
        private bool _isCloud;
        private readonly string _providerName;
        private string _connectionString;
        private bool _fileExists;
        private string _filePath;
        private bool _isArchive;
        private string _archiveEntry;
        private string _specificType;

        public bool IsValid => _isValid;
        public Exception Error => _error;

        public bool IsFile => _isFile;
        public bool IsDatabase => _isDatabase;
        public bool IsCloud { get => _isCloud; set => _isCloud = value; }
        public string ProviderName => _providerName;
        public string ConnectionString { get => _connectionString; set => _connectionString = value; }
        public bool FileExists { get => _fileExists; set => _fileExists = value; }
        public string FilePath { get => _filePath; set => _filePath = value; }
        public bool IsArchive { get => _isArchive; set => _isArchive = value; }
        public string ArchiveEntry { get => _archiveEntry; set => _archiveEntry = value; }
        public string SpecificType { get => _specificType; set => _specificType = value; }

        public ConnectionDetails(string connectionString, string providerName, bool isFile, bool isDatabase, bool isValid, Exception error)
        {
            ConnectionString = connectionString;
            _providerName = providerName;
            _isFile = isFile;
            _isDatabase = isDatabase;
            // FilePath starts as an empty string rather than null.
            FilePath = "";
            IsArchive = false;
            _isValid = isValid;
            _error = error;
        }
    }
}
