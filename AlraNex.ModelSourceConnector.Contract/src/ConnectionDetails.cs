/*
 * Holds one model source's connection string, a sanitized copy of it, and flags describing the
 * source. IsValid, IsFile and IsDatabase are fixed by the constructor. Provider, cloud, file path,
 * file existence, archive and EA file type can be set later by whoever fills the details.
 */
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;

namespace AlraNex.ModelSourceConnector.Contract;

public class ConnectionDetails(
    string connectionString,
    bool isFile,
    bool isDatabase,
    bool isValid)
{
    private readonly bool _isValid = isValid;
    private readonly bool _isFile = isFile;
    private string _providerName = string.Empty;
    private readonly bool _isDatabase = isDatabase;
    private bool _isCloud;
    /// <summary>
    /// The sanitized copy is computed only here, from the constructor argument. Assigning
    /// ConnectionString later does not recompute it; only the internal setter changes it.
    /// </summary>
    private string _sanitizedConnectionString = StringExtensions.SanitizeConnectionStringIgnoreCase(connectionString);
    private string _connectionString = connectionString;
    private bool _fileExists;
    private string _archiveEntry = string.Empty;

    public ConnectionDetails() : this(string.Empty, false, false, false)
    { }

    public bool IsEmpty()
    {
        // Checks only the strings and the IsFile, IsDatabase, IsArchive and IsValid flags.
        // IsCloud, FileExists and EaFileType are ignored, so an instance with just those set still
        // counts as empty.
        return ConnectionString == string.Empty
               && SanitizedConnectionString == string.Empty
               && !IsFile
               && !IsDatabase
               && FilePath == string.Empty
               && ProviderName == string.Empty
               && !IsArchive
               && !IsValid
               && ArchiveEntry == string.Empty;
    }

    public bool IsValid => _isValid;

    public bool IsFile => _isFile;
    public string ProviderName
    {
        get => _providerName;
        set => _providerName = value;
    }

    public bool IsDatabase => _isDatabase;
    public bool IsCloud
    {
        get => _isCloud;
        set => _isCloud = value;
    }

    public string SanitizedConnectionString
    {
        get => _sanitizedConnectionString;
        internal set => _sanitizedConnectionString = value;
    }

    public string ConnectionString
    {
        get => _connectionString;
        set => _connectionString = value;
    }
    public bool FileExists
    {
        get => _fileExists;
        set => _fileExists = value;
    }

    public string FilePath { get; set; } = string.Empty;

    public bool IsArchive { get; set; } = false;

    public string ArchiveEntry
    {
        get => _archiveEntry;
        set => _archiveEntry = value;
    }

    public EaFileType EaFileType { get; set; }
}
