/*
 * Holds a server name, an optional port and a database name, and joins them into one source
 * string.
 */
namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    public class DatabaseServer
    {
        private readonly string _ServerName;
        private readonly ushort? _port;
        private readonly string _DbName;

        public DatabaseServer(string serverName, ushort? port, string dbName)
        {
            _ServerName = serverName;
            _port = port;
            _DbName = dbName;
        }

        public string ServerName => _ServerName;

        public ushort? Port => _port;

        public string DbName => _DbName;

        /// <summary>
        /// Both separators come from resource strings. The port separator appears only when Port is
        /// non-null, and the database separator only when DbName is non-empty, so a null port with
        /// an empty name yields just the server name.
        /// </summary>
        public string ToSourceString() => $"{ServerName}{(Port != null ? ResourceStrings.GetString(34055) : "")}{Port}{(string.IsNullOrEmpty(DbName) ? "" : ResourceStrings.GetString(34053))}{DbName}";
    }
}
