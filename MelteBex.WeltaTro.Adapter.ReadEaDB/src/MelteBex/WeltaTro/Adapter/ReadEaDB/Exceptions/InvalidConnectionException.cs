using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;

/// <summary>
/// Exception that indicates an error on connection to the target which has been given as connection string
/// </summary>
public class InvalidConnectionException : Exception
{
    private readonly string _connectionStringSanitized;
    private readonly ConnectionInfo _connectionInfo;

    /// <summary>
    /// The connection string used to open the connection - it will be sanitized to prevent showing passwords.
    /// </summary>
    public string ConnectionStringSanitized => _connectionStringSanitized;

    public ConnectionInfo ConnectionInfo => _connectionInfo;

    internal InvalidConnectionException(string msg, Exception inner, ConnectionInfo info, string connectionString)
        : base(msg, inner)
    {
        _connectionInfo = info;
        // A null connection string stays null instead of being passed to the sanitizer.
        _connectionStringSanitized = connectionString != null ? EaDbConnectionProvider.SanitizeConnectionString(connectionString) : null;

        if (ConnectionInfo != null)
        {
            // This rewrites the caller's ConnectionInfo in place, so the object passed in no
            // longer holds the password once this exception exists.
            ConnectionInfo.ConnectionString = EaDbConnectionProvider.SanitizeConnectionString(ConnectionInfo.ConnectionString);
            // When only info was given, the sanitized string is taken from it, so both properties
            // show the same password-free value.
            if (string.IsNullOrEmpty(ConnectionStringSanitized))
                _connectionStringSanitized = ConnectionInfo.ConnectionString;
        }
    }

    /// <summary>
    /// Created when an exception is raised for connection validation
    /// </summary>
    /// <param name="inner">Exception to embed</param>
    /// <param name="info">Relevant connection information</param>
    public InvalidConnectionException(Exception inner, ConnectionInfo info)
        : this("Database Connection Failed", inner, info, null) { }

    /// <inheritdoc />
    public InvalidConnectionException(Exception inner, string connectionString)
        : this("Database Connection Failed", inner, null, connectionString) { }
}
