using System;
using System.IO;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration
{
    /// <summary>
    /// Allows specification of details to open a connection to a database or an EA file.
    /// </summary>
    public class ConnectionInfo
    {
        /// <summary>
        /// New instances open read/write with no file type. Callers that must not change a
        /// repository have to set Mode explicitly.
        /// </summary>
        public ConnectionInfo()
        {
            Mode = ConnectionMode.ReadWrite;
            EaFileType = EaFileType.None;
        }

        private string _providerName;
        /// <summary>
        /// Provider name, as defined in machine.config for .Net and used by DbProviderFactories to get an actual
        /// database connection.
        /// </summary>
        public string ProviderName
        {
            get { return _providerName; }
            set { _providerName = value; }
        }

        private string _connectionString;
        /// <summary>
        /// Connection string for database connections to access the model
        /// </summary>
        /// <remarks>Only useful if <see cref="IsDatabase"/> is <value>true</value>.</remarks>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        private string _filePath;
        /// <summary>
        /// File path to access EA File models.
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        private bool _isFile;
        /// <summary>
        /// Is this an EA File Model?
        /// </summary>
        public bool IsFile
        {
            get { return _isFile; }
            set { _isFile = value; }
        }

        private bool _isShortcut;
        /// <summary>
        /// Is this a shortcut pointing to an EA File Model?
        /// </summary>
        public bool IsShortcut
        {
            get { return _isShortcut; }
            set { _isShortcut = value; }
        }

        private bool _isDatabase;
        /// <summary>
        /// Is this a database model?
        /// </summary>
        public bool IsDatabase
        {
            get { return _isDatabase; }
            set { _isDatabase = value; }
        }

        private bool _isCloud;
        /// <summary>
        /// Is the database a cloud based sql project?
        /// </summary>
        public bool IsCloud
        {
            get { return _isCloud; }
            set { _isCloud = value; }
        }

        private ConnectionMode _mode;
        /// <summary>
        /// Access mode with which we should open the connection.
        /// </summary>
        /// <remark>Defaults to read / write access.<br/>
        /// Note that accidental write access to a primary repository model might cause severe damage to that model.</remark>
        public ConnectionMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        private EaFileType _eaFileType;
        /// <summary>
        /// Type of EA File to open (only used for file access)
        /// </summary>
        public EaFileType EaFileType
        {
            get { return _eaFileType; }
            set { _eaFileType = value; }
        }

        public ValidationResult Result => _result;
        /// <summary>
        /// One result object is created per instance, so Result is never null even before any
        /// validation has run.
        /// </summary>
        private readonly ValidationResult _result = new ValidationResult();

        /// <summary>
        /// With a filepath that makes the whole connectionstring the filename as <see cref="System.Data.DataSet"/>. It also adds file path double quotes.
        /// </summary>
        /// <returns></returns>
        public string FileNameAsDataSource()
        {
            // The raw path comes back unquoted only for an existing file whose directory name
            // already contains a double quote. Every other case, including non-file connections,
            // gets quoted.
            if (IsFile && File.Exists(FilePath))
            {
                var directory = Path.GetDirectoryName(FilePath);
                if (directory.Contains("\""))
                {
                    return FilePath;
                }
            }

            // Inner quotes become %22 so the surrounding quotes stay balanced. For example,
            // C:\a"b.eap becomes "C:\a%22b.eap".
            return "\"" + FilePath.Replace("\"", "%22") + "\"";
        }
    }

    /// <summary>
    /// Outcome of a connection validation. The setters are internal, so only this assembly fills it
    /// in, while other code only reads it.
    /// </summary>
    public class ValidationResult
    {
        private bool _isValid;
        /// <summary>
        /// if the validation was successful
        /// </summary>
        public bool IsValid
        {
            get => _isValid;
            internal set => _isValid = value;
        }

        private Exceptions.InvalidConnectionException _error;
        public Exceptions.InvalidConnectionException Error
        {
            get => _error;
            internal set => _error = value;
        }

        /// <summary>
        /// Starts as an empty string rather than null, so readers get a string before any sanitized
        /// value is set.
        /// </summary>
        private string _connectionStringSanitized = String.Empty;
        /// <summary>
        /// the connectionstring for database connections with the inherent password removed.
        /// </summary>
        public string ConnectionStringSanitized
        {
            get => _connectionStringSanitized;
            internal set => _connectionStringSanitized = value;
        }
    }
}
