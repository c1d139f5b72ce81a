/*
 * Turns a model file path, a shortcut file or a database connection string into a ConnectionInfo,
 * and opens ADO.NET connections for it. ResolveConnectionString passes cloud-style strings, and
 * file strings given with an explicit provider, through unchanged. Every other string goes to
 * ResolveFileConnection, which reads file headers, follows shortcut files while recording visited
 * targets to stop cycles, and sends non-file strings to ResolveDatabaseConnection and
 * TranslateDataSource to choose a provider and rewrite the string. ValidateConnection then checks
 * file paths. OpenNewDbConnection maps the provider name to a concrete connection class in
 * CreateDbConnection and waits until the connection is open. The static constructor sets the
 * logger, keyword and regex fields that the later calls read.
 */
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using MySqlConnector;
using Oracle.ManagedDataAccess.Client;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    /// <summary>
    /// All members are static; the non-readonly fields are assigned only in the static constructor,
    /// so every method sees the same logger and regexes.
    /// </summary>
    public static class EaDbConnectionProvider
    {
        /// <summary>
        /// Created in the static constructor. Every debug, information and warning message in this
        /// class goes through it.
        /// </summary>
        private static readonly ILogger Logger;

        /// <summary>
        /// Holds "File Name" once the static constructor has run. ResolveDatabaseConnection
        /// searches for it with an ordinal, case-sensitive Contains.
        /// </summary>
        private static string FileNameKeyword;

        /// <summary>
        /// These names are the cases CreateDbConnection switches on; ResolveFileConnection and
        /// TranslateDataSource write them into ConnectionInfo.ProviderName.
        /// </summary>
        public const string PROVIDERNAME_OLEDB = "System.Data.OleDb";
        public const string PROVIDERNAME_NATIVE_MARIADB = "Native.MariaDB";
        public const string PROVIDERNAME_NATIVE_ORACLE = "Native.Oracle";
        public const string PROVIDERNAME_NATIVE_MYSQL = "Native.MySql";
        public const string PROVIDERNAME_NATIVE_MSSQL = "Native.MsSql";
        public const string PROVIDERNAME_ODBC = "System.Data.Odbc";
        public const string PROVIDERNAME_SQLITE = "System.Data.Sqlite";

        /// <summary>
        /// ResolveEaShortcut reads this many leading bytes. EapHeader and QeaHeader are compared
        /// against the same count, while ShortcutHeader is compared over its own 15 bytes, so byte
        /// 15 is not checked for shortcuts.
        /// </summary>
        private const int HeaderLength = 16;
        private const int ShortHeaderLength = 8;
        /// <summary>
        /// ValidateConnection rejects a path if any single segment between separators is longer
        /// than this, for example a file name of 261 characters.
        /// </summary>
        private const int MaxPathSegmentLength = 260;

        /// <summary>
        /// Compared with the first 16 bytes read from an existing file in ResolveFileConnection; a
        /// match marks the file as eap even without the extension.
        /// </summary>
        private static readonly byte[] EapHeader = new byte[]{0x00, 0x01, 0x00, 0x00, 0x53, 0x74, 0x61, 0x6E, 0x64, 0x61, 0x72, 0x64,
            0x20, 0x4A, 0x65, 0x74};

        /// <summary>
        /// Compared with all 24 bytes read in ResolveFileConnection. Its first 16 bytes equal
        /// EapHeader, so a matching file also sets isEap, and the later isEapx check clears that
        /// flag.
        /// </summary>
        private static readonly byte[] EapxHeader = new byte[]{0x00, 0x01, 0x00, 0x00, 0x53, 0x74, 0x61, 0x6E, 0x64, 0x61, 0x72, 0x64,
            0x20, 0x4A, 0x65, 0x74, 0x20, 0x44, 0x42, 0x00, 0x01, 0x00, 0x00, 0x00};

        /// <summary>
        /// Compared with the first 16 bytes of an existing file; a match marks it as qea and sends
        /// it to the SQLite provider.
        /// </summary>
        private static readonly byte[] QeaHeader = new byte[]{0x53, 0x51, 0x4C, 0x69, 0x74, 0x65, 0x20, 0x66, 0x6F, 0x72, 0x6D, 0x61,
            0x74, 0x20, 0x33, 0x00};

        /// <summary>
        /// ReadShortcutTarget compares these 15 bytes with the start of the header buffer; a match
        /// means the text after byte 16 is a target path.
        /// </summary>
        private static readonly byte[] ShortcutHeader = new byte[]{0x00, 0x00, 0xb6, 0x00, 0x80, 0x00, 0x00, 0x00, 0x40, 0x00, 0x20, 0x00,
            0x00, 0x00, 0x00};

        /// <summary>
        /// Matches "File Name" or "Data Source", an '=', then a double-quoted value ending in one
        /// of the listed extensions, for example Data Source="C:\m\a.qea". A match with a provider
        /// keeps the string whole; without a provider, the match is passed on as
        /// matchedFileDataSource.
        /// </summary>
        private static readonly Regex FileConnectionRegex = new Regex(@"^(.*)(File Name|Data Source)[\s]*=[\s]*("")(.+)(.qea|.qeax|.eap|.eapx|.feap|.lqea)("")");

        /// <summary>
        /// Requires the string to start with Provider=value followed by at least one further ';'
        /// segment before "Data Source=". "Provider=X;A=1;Data Source=h" matches, but
        /// "Provider=X;Data Source=h" does not, because nothing sits between the two keys.
        /// </summary>
        private static readonly Regex CloudConnectionRegex = new Regex(@"^\s*(Provider\s*=\s*[^;=]+(;[^;]*)+;)Data Source=");

        /// <summary>
        /// Built in the static constructor from the platform's directory, alternate directory,
        /// path-list and volume separator characters, escaped for use inside a regex character
        /// class.
        /// </summary>
        private static string EscapedPathSeparators;
        private static Regex PathSeparatorRegex;
        private static Regex FileTypeRegex;

        /// <summary>
        /// Validates the inputs, logs the process bitness and culture, then picks a connection
        /// class from the provider name. The returned connection is not opened; OpenNewDbConnection
        /// and OpenNewDbConnectionAsync open it. OLE DB strings that name a Jet engine type 5 or 6
        /// go to CreateQodbcConnection, which always throws, so they never produce an
        /// OleDbConnection.
        /// </summary>
        [SecurityCritical]
        private static DbConnection CreateDbConnection(ConnectionInfo connectionInfo)
        {
            string providerName = connectionInfo.ProviderName;
            string connectionString = connectionInfo.ConnectionString;

            if (string.IsNullOrEmpty(providerName))
            {
                throw new ArgumentException("Parameter can't be null or empty.", "providerName");
            }

            if (string.IsNullOrEmpty(connectionString))
            {
                throw new ArgumentException("Parameter can't be null or empty.", "providerName");
            }

            // An 8-byte IntPtr means a 64-bit process. The flag feeds the bitness log entry and
            // the engine type 6 check below.
            bool is64BitProcess = IntPtr.Size == 8;

            if (is64BitProcess)
            {
                Logger.LogDebug("Process starting as x64 process");
            }
            else
            {
                Logger.LogDebug("Process starting as x86 process");
            }

            Logger.LogDebug("Current CultureInfo is " + CultureInfo.CurrentCulture.DisplayName);

            Logger.LogInformation("Using provider '{providerName}' to open database.", providerName);

            // Engine type 6 counts only in a 64-bit process, while type 5 counts at either
            // bitness. A 32-bit process with type 6 therefore falls through to the switch and
            // receives a plain OleDbConnection.
            bool isEngineType6 = connectionString.Contains("Jet OLEDB:Engine Type=6") && is64BitProcess;
            bool isEngineType5 = connectionString.Contains("Jet OLEDB:Engine Type=5");

            if (providerName.Equals(PROVIDERNAME_OLEDB) && (isEngineType6 || isEngineType5))
            {
                // Type 5 is rewritten to type 6 before the dll path is worked out; both values go
                // only to CreateQodbcConnection.
                connectionString = connectionString.Replace("Jet OLEDB:Engine Type=5", "Jet OLEDB:Engine Type=6");

                // The setting takes precedence. Without it, the default dll is looked for under
                // the application base directory, or under its LegacyAssemblies subfolder when
                // that folder exists. If the file is not there, the bare file name is used, for
                // example base "C:\app\" with LegacyAssemblies present gives
                // "C:\app\LegacyAssemblies\" plus the dll name.
                string odbcFactoryDll = WeltaTroSettingsManager.GetSetting("WIN_X64_ODBC_REGISTRY_FACTORY");
                if (string.IsNullOrEmpty(odbcFactoryDll))
                {
                    string defaultDll = "QODBC.x64.v1.dll";

                    // BaseDirectory normally ends with a separator, so GetDirectoryName returns
                    // the directory itself. A null result becomes "", which makes the combined
                    // paths relative.
                    string directory = Path.GetDirectoryName(AppContext.BaseDirectory);
                    if (directory == null)
                    {
                        directory = "";
                    }

                    string legacyDirectory = Path.Combine(directory, "LegacyAssemblies");
                    if (Directory.Exists(legacyDirectory))
                    {
                        directory = legacyDirectory;
                    }

                    odbcFactoryDll = Path.Combine(directory, defaultDll);
                    if (!File.Exists(odbcFactoryDll))
                    {
                        odbcFactoryDll = defaultDll;
                    }
                }

                Logger.LogDebug("Using ODBC factory dll located at {odbcRegistryDll}", odbcFactoryDll);

                // CreateQodbcConnection always throws NotSupportedException, so this branch never
                // returns a connection.
                return CreateQodbcConnection(connectionString, odbcFactoryDll);
            }

            DbConnection connection;

            switch (providerName)
            {
                case PROVIDERNAME_NATIVE_MARIADB:
                case PROVIDERNAME_NATIVE_MYSQL:
                    connection = new MySqlConnection(connectionString);
                    break;
                case PROVIDERNAME_NATIVE_MSSQL:
                    connection = new SqlConnection(connectionString);
                    break;
                case PROVIDERNAME_NATIVE_ORACLE:
                    connection = new OracleConnection(connectionString);
                    break;
                case PROVIDERNAME_OLEDB:
                    connection = new OleDbConnection(connectionString);
                    break;
                case PROVIDERNAME_ODBC:
                    // Strings naming the PostgreSQL Unicode driver go through
                    // NormalizeOdbcConnectionString. ResolveDatabaseConnection applies the same
                    // two steps, in the same order, when it resolves an ODBC provider.
                    if (connectionString.Contains("Driver={PostgreSQL Unicode}"))
                    {
                        connectionString = NormalizeOdbcConnectionString(connectionString);
                    }

                    connectionString = PostProcessOdbcConnectionString(connectionString);

                    connection = new OdbcConnection(connectionString);
                    break;
                case PROVIDERNAME_SQLITE:
                    // SQLite connections are built with pooling disabled and wrapped in
                    // DbConnectionProxy.
                    connection = CreateSqliteConnection(connectionString);
                    break;
                default:
                    // Any provider name not listed above ends here with ArgumentException, after
                    // the logging above has already run.
                    throw new ArgumentException("Unsupported provider", "providerName");
            }

            return connection;
        }

        /// <summary>
        /// A failure to set up SQLite logging is only logged as a warning, so the connection is
        /// still created. The upper-case key spelling "JOURNAL MODE" is rewritten to "JOURNAL_MODE"
        /// with an ordinal Replace before parsing. Pooling is forced off whatever the input string
        /// says.
        /// </summary>
        private static DbConnectionProxy CreateSqliteConnection(string connectionString)
        {
            try
            {
                SQLiteLog.Initialize();
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex, "Cannot initialize ADO.NET SQLite logging");
            }

            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(connectionString.Replace("JOURNAL MODE", "JOURNAL_MODE"));
            builder.Pooling = false;
            return new DbConnectionProxy(new SQLiteConnection(builder.ToString()));
        }

        /// <summary>
        /// Always throws NotSupportedException, whatever its arguments; CreateDbConnection returns
        /// its result directly, so that branch ends here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DbConnection CreateQodbcConnection(string connectionString, string odbcFactoryDll)
        {
            throw new NotSupportedException("Support for QODBC connections has been discontinued with Enterprise Architect Version 17 for better security. Please contact MelteBex's Support to request enabling ODBC access to Enterprise Architect models via WeltaTro for use with Enterprise Architect versions 17 and higher.");
        }

        /// <summary>
        /// The caller receives an open connection and owns it. DisconnectDbConnection closes it
        /// without disposing it.
        /// </summary>
        public static DbConnection OpenNewDbConnection(ConnectionInfo connectionInfo)
        {
            DbConnection dbConnection = CreateDbConnection(connectionInfo);
            WaitForOpen(dbConnection);
            return dbConnection;
        }

        /// <summary>
        /// Exceptions from CreateDbConnection, such as an unsupported provider, surface when the
        /// returned task is awaited.
        /// </summary>
        public static async Task<DbConnection> OpenNewDbConnectionAsync(ConnectionInfo connectionInfo)
        {
            DbConnection dbConnection = CreateDbConnection(connectionInfo);
            await WaitForOpenAsync(dbConnection).ConfigureAwait(continueOnCapturedContext: false);
            return dbConnection;
        }

        /// <summary>
        /// Throws when providerName is missing from the registered factory table. A null
        /// connectionString returns null without creating an adapter, and any other value is used
        /// only for that null check. Factory failures are logged at debug level and rethrown.
        /// </summary>
        public static DbDataAdapter CreateNewDataAdapter(string providerName, string connectionString)
        {
            DbDataAdapter result = null;

            DataTable factoryClasses = DbProviderFactories.GetFactoryClasses();

            if (!factoryClasses.Rows.Contains(providerName))
            {
                throw new Exception($"Could not find DataBase driver for '{providerName}'. Did you install the appropriate provider?");
            }

            if (connectionString != null)
            {
                try
                {
                    result = GetProviderFactory(providerName).CreateDataAdapter();
                }
                catch (Exception ex)
                {
                    Logger.LogDebug(ex, "CreateNewDataAdapter() - {exceptionMessage}");
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same checks as CreateNewDataAdapter but returns a command builder; a null
        /// connectionString again yields null.
        /// </summary>
        public static DbCommandBuilder CreateNewCommandBuilder(string providerName, string connectionString)
        {
            DbCommandBuilder result = null;

            DataTable factoryClasses = DbProviderFactories.GetFactoryClasses();
            
            if (!factoryClasses.Rows.Contains(providerName))
            {
                throw new Exception("Could not find DataBase driver for '" + providerName + "'. Did you install the appropriate provider?");
            }

            if (connectionString != null)
            {
                try
                {
                    result = GetProviderFactory(providerName).CreateCommandBuilder();
                }
                catch (Exception ex)
                {
                    Logger.LogDebug(ex, "CreateNewCommandBuilder() - {exceptionMessage}");
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Looks up the registered factory by its invariant name; an unregistered name throws from
        /// DbProviderFactories.
        /// </summary>
        private static DbProviderFactory GetProviderFactory(string providerName)
        {
            return DbProviderFactories.GetFactory(providerName);
        }

        /// <summary>
        /// Resolves the string with validation exceptions enabled, so an invalid target throws
        /// InvalidConnectionException before any connection exists. It then opens the connection
        /// and runs "SELECT 1" through ExecuteScalar to show that the connection answers a query.
        /// </summary>
        public static DbConnection OpenNewDbConnection(string connectionString)
        {
            // The named argument binds to the three-parameter overload, with
            // suppressValidationException left false.
            ConnectionInfo connectionInfo = ResolveConnectionString(providerName: null, connectionString);
            DbConnection dbConnection = OpenNewDbConnection(connectionInfo);
            // The connection is already Open here, so this call neither reopens it nor waits.
            WaitForOpen(dbConnection);
            DbCommand dbCommand = dbConnection.CreateCommand();
            dbCommand.CommandText = "SELECT 1";
            dbCommand.ExecuteScalar();
            return dbConnection;
        }

        /// <summary>
        /// Async counterpart of the string overload, with the same resolution, open and "SELECT 1"
        /// check.
        /// </summary>
        public static async Task<DbConnection> OpenNewDbConnectionAsync(string connectionString)
        {
            ConnectionInfo connectionInfo = ResolveConnectionString(providerName: null, connectionString);
            DbConnection dbConnection = await OpenNewDbConnectionAsync(connectionInfo).ConfigureAwait(continueOnCapturedContext: false);
            await WaitForOpenAsync(dbConnection).ConfigureAwait(continueOnCapturedContext: false);
            DbCommand dbCommand = dbConnection.CreateCommand();
            dbCommand.CommandText = "SELECT 1";
            await dbCommand.ExecuteScalarAsync().ConfigureAwait(continueOnCapturedContext: false);
            return dbConnection;
        }

        /// <summary>
        /// Calls Open only from Closed or Broken. A connection in any other state, such as
        /// Connecting, is left to reach Open on its own. The poll has no upper bound and returns
        /// only once State reads Open.
        /// </summary>
        private static void WaitForOpen(DbConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentException("Parameter can not be null.", "con");
            }

            if (connection.State == ConnectionState.Broken || connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }

            while (connection.State != ConnectionState.Open)
            {
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Same states and polling as WaitForOpen, but OpenAsync and Task.Delay keep the wait from
        /// blocking the calling thread.
        /// </summary>
        private static async Task WaitForOpenAsync(DbConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentException("Parameter can not be null.", "con");
            }

            if (connection.State == ConnectionState.Broken || connection.State == ConnectionState.Closed)
            {
                await connection.OpenAsync().ConfigureAwait(continueOnCapturedContext: false);
            }

            while (connection.State != ConnectionState.Open)
            {
                await Task.Delay(10).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// A null connection is a no-op. Exceptions from Close are logged at debug level and
        /// swallowed, so teardown never throws. The connection is closed, not disposed.
        /// </summary>
        public static void DisconnectDbConnection(DbConnection dbConnection)
        {
            try
            {
                dbConnection?.Close();
            }
            catch (Exception ex)
            {
                Logger.LogDebug(ex, "DisconnectDbConnection() - {exceptionMessage}");
            }
        }

        /// <summary>
        /// Async counterpart of DisconnectDbConnection, with the same null handling and swallowed
        /// exceptions.
        /// </summary>
        public static async Task DisconnectDbConnectionAsync(DbConnection dbConnection)
        {
            try
            {
                if (dbConnection != null)
                {
                    await dbConnection.CloseAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.LogDebug(ex, "DisconnectDbConnectionAsync() - {exceptionMessage}");
            }
        }

        /// <summary>
        /// Returns the shortcut's target when the argument is an existing file with the shortcut
        /// header and a non-empty first line. In every other case, including a path that does not
        /// exist and a plain connection string, it returns the argument unchanged.
        /// </summary>
        public static string ResolveEaShortcut(string eaConnectionString)
        {
            bool fileExists = File.Exists(eaConnectionString);

            if (fileExists)
            {
                try
                {
                    byte[] header = new byte[HeaderLength];

                    FileStream stream = File.Open(eaConnectionString, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    try
                    {
                        // The byte count returned is not checked. A file shorter than 16 bytes
                        // leaves the unread header bytes zero, and the stream stays just past
                        // whatever was read.
                        stream.Read(header, 0, HeaderLength);

                        // The reader starts at the current stream position, which is byte 16 for
                        // any file of at least 16 bytes, so the target text must follow the
                        // header.
                        string target = ReadShortcutTarget(eaConnectionString, stream, header);

                        if (target != null)
                        {
                            return target;
                        }
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Dispose();
                        }
                    }
                }
                catch (InvalidConnectionException)
                {
                    // InvalidConnectionException passes through as is. Any other failure,
                    // including I/O errors, is wrapped in ResolveShortcutException together with
                    // the path.
                    throw;
                }
                catch (Exception ex)
                {
                    throw new ResolveShortcutException(ex, eaConnectionString);
                }
            }

            return eaConnectionString;
        }

        /// <summary>
        /// Returns null unless the header starts with ShortcutHeader and the first line is
        /// non-empty. A target missing as given is tried relative to the shortcut's own folder.
        /// Example: shortcut C:\m\s.eap names "a.qea", which does not exist from the working
        /// directory; if C:\m\a.qea exists, that path is returned, otherwise "a.qea" is returned as
        /// written. Path.Combine returns a rooted target unchanged.
        /// </summary>
        private static string ReadShortcutTarget(string filePath, Stream stream, byte[] header)
        {
            if (header.Take(ShortcutHeader.Length).SequenceEqual(ShortcutHeader))
            {
                StreamReader reader = new StreamReader(stream);

                string target = reader.ReadLine();
                string resolvedTarget = target;

                if (string.IsNullOrEmpty(target))
                {
                    return null;
                }

                if (!File.Exists(target))
                {
                    try
                    {
                        // Exceptions from GetDirectoryName or Combine are ignored, so the raw
                        // target is kept.
                        string directory = Path.GetDirectoryName(filePath);
                        if (!string.IsNullOrEmpty(directory))
                        {
                            resolvedTarget = Path.Combine(directory, target);
                        }
                    }
                    catch
                    {
                    }
                }

                if (!File.Exists(resolvedTarget))
                {
                    return target;
                }

                return resolvedTarget;
            }

            return null;
        }

        /// <summary>
        /// Extracts a "File Name=" value, then classifies the string by file existence, extension,
        /// header bytes and shortcut content. Shortcuts are resolved recursively. Eap and eapx
        /// become Jet OLE DB connections, qea and qeax become SQLite connections, and anything else
        /// goes to ResolveDatabaseConnection. EaFileType is set last from the flags.
        /// </summary>
        private static ConnectionInfo ResolveFileConnection(string connectionString, HashSet<string> visitedShortcuts, bool matchedFileDataSource = false)
        {
            string fileName;
            if (TryGetFileName(connectionString, out fileName))
            {
                connectionString = fileName;
            }

            bool fileExists = File.Exists(connectionString);
            // Extension tests ignore case through ToLowerInvariant. The is* flags start true only
            // for files that exist.
            bool hasEapExtension = connectionString.ToLowerInvariant().EndsWith(".eap");
            bool hasEapxExtension = connectionString.ToLowerInvariant().EndsWith(".eapx");
            bool hasQeaExtension = connectionString.ToLowerInvariant().EndsWith(".qea");
            bool hasQeaxExtension = connectionString.ToLowerInvariant().EndsWith(".qeax");
            bool isEap = fileExists && hasEapExtension;
            bool isEapx = fileExists && hasEapxExtension;
            bool isQea = fileExists && hasQeaExtension;
            bool isQeax = fileExists && hasQeaxExtension;

            if (fileExists)
            {
                try
                {
                    // 24 bytes are needed for the full EapxHeader comparison; the 16-byte headers
                    // use a prefix of this buffer.
                    byte[] header = new byte[24];

                    FileStream stream = File.Open(connectionString, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    try
                    {
                        stream.Read(header, 0, 24);
                        // Moves back to byte 16 so the shortcut target line is read from the same
                        // offset that ResolveEaShortcut uses.
                        stream.Seek(16L, SeekOrigin.Begin);
                        string shortcutTarget = ReadShortcutTarget(connectionString, stream, header);

                        if (shortcutTarget != null)
                        {
                            // Targets are recorded with the set's default, case-sensitive string
                            // comparison; the starting file itself is not recorded. For A to B to
                            // A: A adds B, B adds A, and the second A finds B already present and
                            // throws.
                            if (visitedShortcuts.Contains(shortcutTarget))
                            {
                                // Thrown inside the try, so the catch below wraps it in
                                // ResolveShortcutException.
                                throw new ArgumentException("Circular reference detected in EA file shortcut.", "connectionString");
                            }

                            visitedShortcuts.Add(shortcutTarget);

                            // The recursive call always passes suppressValidationException false.
                            // An invalid target throws InvalidConnectionException, which the catch
                            // below rethrows unwrapped, even when the outer call asked for
                            // suppression.
                            ConnectionInfo shortcutInfo = ResolveConnectionStringInternal(null, shortcutTarget, visitedShortcuts, false);
                            // The returned info describes the target, with IsShortcut marking that
                            // it was reached through a shortcut.
                            shortcutInfo.IsShortcut = true;
                            return shortcutInfo;
                        }
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Dispose();
                        }
                    }

                    // Header checks run after the stream is disposed and only add flags; a
                    // matching extension stays set even if the header differs.
                    isEap = isEap || header.Take(HeaderLength).SequenceEqual(EapHeader);
                    isQea = isQea || header.Take(HeaderLength).SequenceEqual(QeaHeader);
                    isEapx = isEapx || header.SequenceEqual(EapxHeader);
                }
                catch (InvalidConnectionException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw new ResolveShortcutException(ex, connectionString);
                }
            }
            else if (!matchedFileDataSource && !connectionString.Contains('='))
            {
                try
                {
                    // Only whether GetFullPath throws matters here: a rejected path leaves every
                    // flag false, so the string falls through to ResolveDatabaseConnection.
                    string fullPath = Path.GetFullPath(connectionString);

                    if (hasEapExtension)
                    {
                        isEap = true;
                    }
                    else
                    {
                        if (hasEapxExtension)
                        {
                            isEapx = true;
                        }
                        else
                        {
                            if (hasQeaExtension)
                            {
                                isQea = true;
                            }
                            else
                            {
                                if (hasQeaxExtension)
                                {
                                    isQeax = true;
                                }
                                else
                                {
                                    // A missing file with any other extension, for example
                                    // "model.txt", is treated as eap.
                                    isEap = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (!string.IsNullOrEmpty(connectionString))
                    {
                        Logger.LogDebug(ex, "Could not convert EA file path '{eaFile}' to full path", connectionString.SanitizeConnectionString());
                    }
                }
            }

            ConnectionInfo connectionInfotmp = new ConnectionInfo();

            // The x variants take precedence, so an eapx file matched by both headers ends up as
            // eapx only.
            if (isEapx)
            {
                isEap = false;
            }

            if (isQeax)
            {
                isQea = false;
            }

            // An existing file with no recognised extension or header becomes eap.
            // ValidateConnection's extension check then decides whether it is accepted.
            if (fileExists && (!isEap && !isEapx && !isQea && !isQeax))
            {
                isEap = true;
            }

            if (isEap || isEapx)
            {
                // FileNameAsDataSource supplies the Data Source value for the Jet 4.0 OLE DB
                // string, which is used for both eap and eapx.
                connectionInfotmp = TranslateFilepath(connectionInfotmp, connectionString);
                connectionInfotmp.ProviderName = "System.Data.OleDb";
                connectionInfotmp.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connectionInfotmp.FileNameAsDataSource();
            }
            else if (isQea || isQeax)
            {
                connectionInfotmp = TranslateFilepath(connectionInfotmp, connectionString);
                // qea and qeax are SQLite files, opened with System.Data.SQLite (CreateSqliteConnection).
                connectionInfotmp.ProviderName = PROVIDERNAME_SQLITE;
                connectionInfotmp.ConnectionString = "Data Source=" + connectionInfotmp.FileNameAsDataSource();
            }
            else
            {
                // Reached for strings that are neither an existing file nor classified by
                // extension, which covers database connection strings.
                connectionInfotmp = ResolveDatabaseConnection(connectionInfotmp, connectionString);
            }

            {
                // The order gives eapx precedence over eap. Qea and qeax cannot both be set here
                // because of the clearing above.
                connectionInfotmp.EaFileType = EaFileType.None;
                if (isEapx)
                {
                    connectionInfotmp.EaFileType = EaFileType.Eapx;
                }
                else if (isEap)
                {
                    connectionInfotmp.EaFileType = EaFileType.Default;
                }
                else if (isQea)
                {
                    connectionInfotmp.EaFileType = EaFileType.Qea;
                }
                else if (isQeax)
                {
                    connectionInfotmp.EaFileType = EaFileType.Qeax;
                }
            }

            return connectionInfotmp;
        }

        /// <summary>
        /// Only existing files are made absolute; a missing path is kept as given. IsFile makes
        /// ValidateConnection check this path.
        /// </summary>
        private static ConnectionInfo TranslateFilepath(ConnectionInfo connectionInfo, string filePath)
        {
            if (File.Exists(filePath))
            {
                filePath = Path.GetFullPath(filePath);
            }

            connectionInfo.FilePath = filePath;
            connectionInfo.IsFile = true;
            return connectionInfo;
        }

        /// <summary>
        /// Produces "name=value;" only when the key exists with a non-empty value. Example: key
        /// "port" holding "3306" gives "Port=3306;", while a null port, as produced by a Data
        /// Source without a comma, gives "".
        /// </summary>
        private static string FormatConnectionPart(Dictionary<string, string> parts, string key, string name, string assignment = "=", string terminator = ";")
        {
            if (parts.ContainsKey(key))
            {
                if (!string.IsNullOrEmpty(parts[key]))
                {
                    return name + assignment + parts[key] + terminator;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Splits on ';' and cuts each segment at its first '=', so values may contain further '='.
        /// A segment without '=' is appended to the previous key's value after ':', so "Data
        /// Source=a;b" gives "a:b". Keys are case-sensitive and untrimmed. A leading segment
        /// without '=' throws KeyNotFoundException, and a repeated key throws ArgumentException
        /// from Add.
        /// </summary>
        private static Dictionary<string, string> ParseConnectionString(string connectionString)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            string currentKey = "";
            string[] parts = connectionString.Split(';');

            foreach (string part in parts)
            {
                if (string.IsNullOrEmpty(part))
                {
                    continue;
                }

                int separatorIndex = part.IndexOf("=");
                if (separatorIndex <= -1)
                {
                    dictionary[currentKey] = dictionary[currentKey] + ":" + part;
                }
                else
                {
                    currentKey = part.Substring(0, separatorIndex);
                    string value = part.Substring(separatorIndex + 1, part.Length - (separatorIndex + 1));
                    dictionary.Add(currentKey, value);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Parses the already provider-trimmed ConnectionString but matches the provider in the raw
        /// connectionString argument. Example: Provider=MariaDB.Data with Data Source "db1,3306/ea"
        /// and UID "u" yields "Port=3306;Server=db1;Database=ea;User Id=u;" plus a Password part
        /// when PWD is set.
        /// </summary>
        private static ConnectionInfo TranslateDataSource(ConnectionInfo connectionInfo, string connectionString)
        {
            // The regex takes the first "Provider=" occurrence up to the next ';', so the
            // comparisons below need an exact, case-sensitive value with no spaces.
            Regex regex = new Regex("Provider=[^;]+");

            Dictionary<string, string> dictionary = ParseConnectionString(connectionInfo.ConnectionString);

            // Without a "Data Source" key, the info is returned exactly as
            // ResolveDatabaseConnection set it.
            if (!dictionary.ContainsKey("Data Source"))
            {
                return connectionInfo;
            }

            string dataSource = dictionary["Data Source"];
            // Data Source "a,b/db" gives server "a,b", database "db", hostname "a" and port "b".
            // Without a comma, port is null and FormatConnectionPart skips it.
            int separatorIndex = dataSource.IndexOf("/");

            if (separatorIndex > -1)
            {
                // Add throws if the parsed string already contained a key spelled exactly
                // "server", "database", "hostname" or "port".
                dictionary.Add("server", dataSource.Substring(0, separatorIndex));
                string[] serverParts = dictionary["server"].Split(',');
                dictionary.Add("database", dataSource.Substring(separatorIndex + 1));
                dictionary.Add("hostname", serverParts.First());
                dictionary.Add("port", serverParts.Skip(1).FirstOrDefault());
            }

            // The connection is rewritten only when the Provider value matches one below exactly.
            // Otherwise the string passes through unchanged.
            Match match = regex.Match(connectionString);
            if (match.Success)
            {
                string providerSetting = match.Value;

                if (providerSetting == "Provider=MariaDB.Data")
                {
                    connectionInfo.ProviderName = PROVIDERNAME_NATIVE_MARIADB;
                    connectionInfo.ConnectionString = FormatConnectionPart(dictionary, "port", "Port") +
                                                      FormatConnectionPart(dictionary, "hostname", "Server") +
                                                      FormatConnectionPart(dictionary, "database", "Database") +
                                                      FormatConnectionPart(dictionary, "UID", "User Id") +
                                                      FormatConnectionPart(dictionary, "PWD", "Password");
                }
                else if (providerSetting == "Provider=SQLOLEDB")
                {
                    // The whole server part, comma included, becomes Server; for example
                    // "a,1433/db" gives "Server=a,1433;Database=db;".
                    connectionInfo.ProviderName = "System.Data.SqlClient";
                    connectionInfo.ConnectionString = FormatConnectionPart(dictionary, "server", "Server") +
                                                      FormatConnectionPart(dictionary, "database", "Database") +
                                                      FormatConnectionPart(dictionary, "UID", "User Id") +
                                                      FormatConnectionPart(dictionary, "PWD", "Password");
                }
                else if (providerSetting == "Provider=Npgsql")
                {
                    connectionInfo.ProviderName = "Npgsql";

                    // Every comma in the full Data Source becomes ':', and the database part stays
                    // attached; for example "h,5432/db" gives "Server=h:5432/db;".
                    dictionary["Data Source"] = dataSource.Replace(',', ':');

                    connectionInfo.ConnectionString = FormatConnectionPart(dictionary, "Data Source", "Server") +
                                                      FormatConnectionPart(dictionary, "UID", "User Id") +
                                                      FormatConnectionPart(dictionary, "PWD", "Password");
                }
                else if (providerSetting == "Provider=MySql.Data.MySqlClient")
                {
                    connectionInfo.ProviderName = PROVIDERNAME_NATIVE_MYSQL;
                    connectionInfo.ConnectionString = FormatConnectionPart(dictionary, "port", "Port") +
                                                      FormatConnectionPart(dictionary, "hostname", "Server") +
                                                      FormatConnectionPart(dictionary, "database", "Database") +
                                                      FormatConnectionPart(dictionary, "UID", "User Id") +
                                                      FormatConnectionPart(dictionary, "PWD", "Password");
                }
            }

            return connectionInfo;
        }

        private static ConnectionInfo ResolveDatabaseConnection(ConnectionInfo connectionInfo, string connectionString)
        {
            string providerPrefix = "Provider=";

            int prefixIndex = connectionString.IndexOf(providerPrefix, StringComparison.OrdinalIgnoreCase);
            // Everything before the first "Provider=", in any case, is dropped.
            // Example: "x;Provider=SQLOLEDB;..." becomes "Provider=SQLOLEDB;...". Without "Provider=", the
            // string is kept whole.
            connectionInfo.ConnectionString = prefixIndex >= 0 ? connectionString.Substring(prefixIndex) : connectionString;
            // ResolveProviderName returns "" only for an empty string, so any non-empty string is
            // flagged as a database and ProviderName is never null below.
            connectionInfo.ProviderName = ResolveProviderName(connectionInfo.ConnectionString);
            if (!string.IsNullOrEmpty(connectionInfo.ProviderName))
            {
                connectionInfo.IsDatabase = true;
            }

            // A string naming a file ("File Name", ordinal and case-sensitive) keeps its form; the
            // Data Source of any other is translated.
            if (!connectionInfo.ConnectionString.Contains(FileNameKeyword))
            {
                connectionInfo = TranslateDataSource(connectionInfo, connectionString);
            }

            // ODBC strings receive the same normalisation and post-processing as in
            // CreateDbConnection.
            if (connectionInfo.ProviderName.Equals("System.Data.Odbc"))
            {
                if (connectionInfo.ConnectionString.Contains("Driver={PostgreSQL Unicode}"))
                {
                    connectionInfo.ConnectionString = NormalizeOdbcConnectionString(connectionInfo.ConnectionString);
                }

                connectionInfo.ConnectionString = PostProcessOdbcConnectionString(connectionInfo.ConnectionString);
            }

            return connectionInfo;
        }

        /// <summary>
        /// The quick test is ordinal and case-sensitive. It also passes ".eapx" and ".qeax", but a
        /// string naming only ".feap" or ".lqea" returns false. The first trimmed segment starting
        /// with "File Name=" supplies the value verbatim, with any quotes kept: " File
        /// Name=C:\m\a.eap ; x=1" gives "C:\m\a.eap".
        /// </summary>
        private static bool TryGetFileName(string connectionString, out string fileName)
        {
            if (!connectionString.Contains(".eap") && !connectionString.Contains(".qea"))
            {
                fileName = "";
                return false;
            }

            foreach (string part in connectionString.Split(';').Select(q => q.Trim()))
            {
                if (part.StartsWith("File Name=", StringComparison.Ordinal))
                {
                    fileName = part.Substring("File Name=".Length);
                    return true;
                }
            }

            fileName = "";
            return false;
        }

        /// <summary>
        /// Calls the provider overload with a null provider, so a quoted file string is resolved
        /// through ResolveFileConnection rather than kept whole.
        /// </summary>
        public static ConnectionInfo ResolveConnectionString(string connectionString, bool suppressValidationException = false)
            => ResolveConnectionString(null, connectionString, suppressValidationException);

        /// <summary>
        /// A cloud match takes precedence over a file match. The sanitised input is always
        /// recorded. Validation errors are either thrown or stored in Result depending on
        /// suppressValidationException, but exceptions raised while resolving, such as
        /// ResolveShortcutException, propagate regardless.
        /// </summary>
        private static ConnectionInfo ResolveConnectionStringInternal(string providerName, string connectionString, HashSet<string> visitedShortcuts, bool suppressValidationException = false)
        {
            ConnectionInfo connectionInfo = new ConnectionInfo();

            Match fileMatch = FileConnectionRegex.Match(connectionString);
            Match cloudMatch = CloudConnectionRegex.Match(connectionString);

            if (cloudMatch.Success)
            {
                connectionInfo.ConnectionString = connectionString;
                connectionInfo.ProviderName = providerName;
                connectionInfo.IsCloud = true;
            }
            else if (!string.IsNullOrEmpty(providerName) && fileMatch.Success)
            {
                // The string naming the model file is kept whole for the given provider.
                connectionInfo.ConnectionString = connectionString;
                connectionInfo.ProviderName = providerName;
                connectionInfo.IsDatabase = true;
            }
            else
            {
                connectionInfo = ResolveFileConnection(connectionString, visitedShortcuts, fileMatch.Success);
            }

            // Sanitised from the caller's original string, not from the resolved connection
            // string.
            connectionInfo.Result.ConnectionStringSanitized = connectionString.SanitizeConnectionString();
            
            try
            {
                ValidateConnection(connectionInfo);
                connectionInfo.Result.IsValid = true;
            }
            catch (Exception ex)
            {
                if (!suppressValidationException)
                {
                    throw new InvalidConnectionException(ex, connectionInfo);
                }

                connectionInfo.Result.Error = new InvalidConnectionException(ex, connectionInfo);
                connectionInfo.Result.IsValid = false;
            }

            return connectionInfo;
        }

        /// <summary>
        /// Checks file connections only; cloud and database connections pass untouched. The order
        /// is segment length, invalid characters, extension, existence, a minimum size of 16 bytes,
        /// then readability. Any exception is turned into InvalidConnectionException by the caller.
        /// </summary>
        private static void ValidateConnection(ConnectionInfo connectionInfo)
        {
            if (connectionInfo.IsFile)
            {
                // Splits on each platform separator character, so a volume prefix such as "C"
                // counts as its own segment.
                string[] pathSegments = PathSeparatorRegex.Split(connectionInfo.FilePath);
                if (pathSegments.Where(q => q.Length > MaxPathSegmentLength).Any())
                {
                    throw new ArgumentException($"Path must be shorter than {MaxPathSegmentLength} characters");
                }

                FileInfo fileInfo = new FileInfo(connectionInfo.FilePath);

                CheckForInvalidCharacters(fileInfo.DirectoryName, Path.GetInvalidPathChars(), "Path");
                CheckForInvalidCharacters(fileInfo.Name, Path.GetInvalidFileNameChars(), "File name");

                // FileTypeRegex is case-sensitive, so "A.EAP" fails here even though
                // ResolveFileConnection accepted it by lower-casing the extension.
                if (!FileTypeRegex.IsMatch(fileInfo.FullName))
                {
                    throw new NotSupportedException("Unsupported file. Currently supported filetypes are: 'eap', 'eapx', 'qea', 'qeax', 'feap', and 'lqea'.");
                }

                if (!fileInfo.Exists)
                {
                    throw new FileNotFoundException(fileInfo.FullName);
                }

                if (fileInfo.Length < 16L)
                {
                    throw new FormatException("The file " + fileInfo.FullName + " is too small to be a valid EA file.");
                }

                // Opening with FileShare.ReadWrite lets the check succeed while another process
                // has the file open for writing; a denied open throws from File.Open.
                FileStream stream = File.Open(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                try
                {
                    if (!stream.CanRead)
                    {
                        throw new UnauthorizedAccessException("The file " + fileInfo.FullName + " can not be opened or read by the current user.");
                    }

                    stream.Close();
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// A null value, such as the DirectoryName of a root path, is skipped. Otherwise each
        /// invalid character found contributes the index of its first occurrence: "a|b" with '|'
        /// invalid reports position 1.
        /// </summary>
        private static void CheckForInvalidCharacters(string value, char[] invalidChars, string description)
        {
            if (value == null)
            {
                return;
            }

            IEnumerable<int> positions = invalidChars.Select(q => value.IndexOf(q));
            IEnumerable<int> foundPositions = positions.Where(c => c > -1);
            if (!foundPositions.Any())
            {
                return;
            }

            throw new ArgumentException($"{description} contains unallowed characters: \"{value}\" (positions: {string.Join(",", foundPositions)}");
        }

        /// <summary>
        /// Each public call starts with an empty visited set, so cycle detection covers only one
        /// resolution chain.
        /// </summary>
        public static ConnectionInfo ResolveConnectionString(string providerName, string connectionString, bool suppressValidationException = false)
            => ResolveConnectionStringInternal(providerName, connectionString, new HashSet<string>(), suppressValidationException);

        /// <summary>
        /// Returns the input unchanged when a Driver key is present; DbConnectionStringBuilder keys
        /// ignore case. When a Server key is present, only its value is returned. Otherwise it
        /// rebuilds the string in the order Database, Server, Port, UID, PWD, skipping empty
        /// values: "Database=ea;Port=5432;UID=u" gives "Database=ea;Port=5432;UID=u;".
        /// </summary>
        private static string NormalizeOdbcConnectionString(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };

            if (builder.ContainsKey("Driver"))
            {
                return connectionString;
            }

            if (builder.ContainsKey("Server"))
            {
                return builder["Server"].ToInvariantString();
            }

            string server = builder.ContainsKey("Server") ? builder["Server"].ToInvariantString() : "";
            string port = builder.ContainsKey("Port") ? builder["Port"].ToInvariantString() : "";
            string database = builder.ContainsKey("Database") ? builder["Database"].ToInvariantString() : "";
            string user = builder.ContainsKey("UID") ? builder["UID"].ToInvariantString() : "";
            string password = builder.ContainsKey("PWD") ? builder["PWD"].ToInvariantString() : "";
            StringBuilder result = new StringBuilder();
            if (!string.IsNullOrEmpty(database))
            {
                result.Append("Database=" + database + ";");
            }

            if (!string.IsNullOrEmpty(server))
            {
                result.Append("Server=" + server + ";");
            }

            if (!string.IsNullOrEmpty(port))
            {
                result.Append("Port=" + port + ";");
            }

            if (!string.IsNullOrEmpty(user))
            {
                result.Append("UID=" + user + ";");
            }

            if (!string.IsNullOrEmpty(password))
            {
                result.Append("PWD=" + password + ";");
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns its argument as is. Both ODBC paths call it after any PostgreSQL normalisation.
        /// </summary>
        private static string PostProcessOdbcConnectionString(string connectionString)
        {
            return connectionString;
        }

        /// <summary>
        /// An empty string gives "". A string that cannot be parsed is logged and treated as having
        /// no provider. A missing provider, a string starting with "File Name=", or Jet 4.0 gives
        /// OLE DB, and any other provider gives "System.Data.SqlClient": "Provider=MSDASQL;..."
        /// resolves to SqlClient before TranslateDataSource may override it.
        /// </summary>
        public static string ResolveProviderName(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return "";
            }

            Logger.LogDebug("ResolveProviderName('{connectionString}')", connectionString.SanitizeConnectionString());

            object provider = null;
            try
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                builder.TryGetValue("Provider", out provider);
            }
            catch (Exception ex)
            {
                Logger.LogDebug(ex, "Cannot parse potential connection string '{connectionString}'", connectionString.SanitizeConnectionString());
            }

            if (provider == null || connectionString.StartsWith("File Name=", StringComparison.Ordinal))
            {
                return "System.Data.OleDb";
            }

            if (provider.ToInvariantString() == "Microsoft.Jet.OLEDB.4.0")
            {
                return "System.Data.OleDb";
            }

            return "System.Data.SqlClient";
        }

        public static string SanitizeConnectionString(this string connectionString)
        {
            connectionString = Regex.Replace(connectionString, "([:@=])([^/\\\\])*(?=@)", "$1#####");
            connectionString = Regex.Replace(connectionString, "(PWD|Password)=([^;])*", "$1=#####", RegexOptions.IgnoreCase);
            // UID is masked only when it starts the string. PWD and Password keys are masked
            // anywhere, in any letter case.
            connectionString = Regex.Replace(connectionString, "^UID=([^;])*", "UID=#####");
            // This key is matched case-sensitively, unlike the PWD and Password pattern above.
            connectionString = Regex.Replace(connectionString, "(JET OLEDB:Database Password)=([^;])*", "$1=#####");
            return connectionString;
        }

        /// <summary>
        /// Field initialisers run before this body, so the header arrays and the file and cloud
        /// regexes already exist; this body fills the logger and the remaining regex fields that
        /// the resolution and validation methods read.
        /// </summary>
        static EaDbConnectionProvider()
        {
            Logger = LogManager.CreateLogger(typeof(EaDbConnectionProvider));
            FileNameKeyword = "File Name";
            // Escaping keeps characters such as '\' literal inside the character class built on
            // the next line.
            EscapedPathSeparators = Regex.Escape(string.Join("", Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, Path.PathSeparator, Path.VolumeSeparatorChar));
            PathSeparatorRegex = new Regex("[" + EscapedPathSeparators + "]");
            // Requires the whole path to end in one of the six lower-case extensions; the lazy
            // prefix leaves the end anchor to decide the match.
            FileTypeRegex = new Regex("^(.)*?(\\.eap|\\.eapx|\\.qea|\\.qeax|\\.feap|\\.lqea)$");
        }
    }
}
