/// <summary>
/// Immutable holder for a server name, database name and user name, each set once through the
/// constructor.
/// </summary>
internal class DbConnectionInfo
{
    public string Server { get; private set; }
    public string Database { get; private set; }
    public string UserName { get; private set; }

    public DbConnectionInfo(string server, string database, string userName)
    {
        Database = database;
        UserName = userName;
        Server = server;
    }
}
