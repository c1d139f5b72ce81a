/*
 * Keeps the connection string exactly as given, next to connection info resolved from it once in
 * the constructor, and offers a sanitized form of it for display.
 */
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;

namespace AlraNex.EAAddin.Frontend.Pages.Models;

public class AddinContext
{
    private readonly string _connectionString;

    public bool InvalidatePackagesOnFirstRender { get; set; }

    public MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration.ConnectionInfo ConnectionInfo { get; }

    public string ConnectionString
    {
        get
        {
            return _connectionString;
        }
    }

    /// <summary>
    /// Nothing is cached here; each read goes through ConnectionInfo.Result from the constructor's
    /// resolution.
    /// </summary>
    public string DisplayedConnectionString => ConnectionInfo.Result.ConnectionStringSanitized;


    public AddinContext(string connectionString)
    {
        ConnectionInfo = MelteBex.WeltaTro.Adapter.ReadEaDB.EaDbConnectionProvider.ResolveConnectionString(connectionString, false);
        _connectionString = connectionString;
    }

}
